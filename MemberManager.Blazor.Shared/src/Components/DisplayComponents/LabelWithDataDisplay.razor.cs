/*
 * Renders a label with its data value beside or below it, or placeholder skeletons in the same
 * arrangement while the inherited IsLoading flag is true. BuildRenderTree chooses one of four
 * layouts: loading or loaded, each as either an even two-column MudGrid (when Horizontal and
 * HorizontalEvenSpacing are both set) or a MudStack. The data value and its null-text, link, color
 * and warning settings are handed to NullableTextDisplay. Skeleton heights come from
 * CalculateSkeletonHeight, which reads the inherited Theme's font size and line height for the
 * chosen Typo. Skeleton widths are random percentages fixed once per component instance.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using MudBlazor;
 namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    public class LabelWithDataDisplay : MemberManagerComponentBase
    {
        #region parameters
        [Parameter] public bool Horizontal { get; set; }
        /// <summary>
        /// Defaults to true, so setting Horizontal alone gives the equal-width grid; setting this
        /// false makes Horizontal use a row MudStack instead.
        /// </summary>
        [Parameter] public bool HorizontalEvenSpacing { get; set; } = true;
        /// <summary>
        /// Used only when Horizontal is false; HorizontalSpacing serves both the grid and the row
        /// stack.
        /// </summary>
        [Parameter] public int VerticalSpacing { get; set; }
        [Parameter] public bool BoldLabel { get; set; } = true;
        [Parameter] public int HorizontalSpacing { get; set; } = 2;
        [Parameter] public string? LabelText { get; set; }
        [Parameter, EditorRequired] public string? DataText { get; set; }
        [Parameter] public string? DataTextHref { get; set; }
        [Parameter] public bool DataTextHrefDisabled { get; set; }
        [Parameter] public string? DataTextHrefTarget { get; set; }
        [Parameter] public Color DataTextColor { get; set; } = Color.Inherit;
        [Parameter] public Typo LabelTextTypo { get; set; } = Typo.body1;
        [Parameter] public Typo DataTextTypo { get; set; } = Typo.body1;
        /// <summary>
        /// The default comes from NullableTextDisplay, so both components show the same placeholder
        /// unless a caller overrides it here.
        /// </summary>
        [Parameter] public string NullDataText { get; set; } = NullableTextDisplay.DefaultNullText;
        [Parameter] public bool ShowWarningColorWhenNull { get; set; }
        [Parameter] public Color WarningColor { get; set; } = Color.Warning;

        [Inject] public ILogger<LabelWithDataDisplay> Logger { get; set; } = null!;
        #endregion parameters

        #region rendering
        /// <summary>
        /// Each branch uses its own fixed sequence numbers, so Blazor's diffing can match frames
        /// across re-renders even when the branch changes; new frames need new unique literals.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The loading branch always returns early, so skeletons and real content are never
            // rendered together.
            if (IsLoading)
            {
                // Two MudItems with md=6 split the grid into equal halves from the medium
                // breakpoint up.
                if (Horizontal && HorizontalEvenSpacing)
                {
                    builder.OpenComponent<MudGrid>(0);
                    builder.AddComponentParameter(1, "Spacing", HorizontalSpacing);
                    builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
                    {
                        gridBuilder.OpenComponent<MudItem>(3);
                        gridBuilder.AddComponentParameter(4, "md", 6);
                        gridBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            // The label item is opened even when LabelText is blank, so the left
                            // column stays as an empty cell and the data skeleton keeps the right
                            // half.
                            if (!string.IsNullOrWhiteSpace(LabelText))
                            {
                                itemBuilder.OpenComponent<MudSkeleton>(6);
                                itemBuilder.AddComponentParameter(7, "Animation", Animation.Wave);
                                // The height is derived from the same Typo the real label will
                                // use, so the placeholder roughly matches the line it stands in
                                // for.
                                itemBuilder.AddComponentParameter(8, "Height", CalculateSkeletonHeight(LabelTextTypo));
                                // The width was picked once when the instance was created, so
                                // skeletons keep their size across re-renders.
                                itemBuilder.AddComponentParameter(9, "Width", labelWaveWidth);
                                itemBuilder.CloseComponent();
                            }
                        }));
                        gridBuilder.CloseComponent();

                        gridBuilder.OpenComponent<MudItem>(11);
                        gridBuilder.AddComponentParameter(12, "md", 6);
                        gridBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudSkeleton>(14);
                            itemBuilder.AddComponentParameter(15, "Animation", Animation.Wave);
                            itemBuilder.AddComponentParameter(16, "Height", CalculateSkeletonHeight(DataTextTypo));
                            itemBuilder.AddComponentParameter(17, "Width", dataWaveWidth);
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();
                    }));
                    builder.CloseComponent();
                    return;
                }

                // Only this loading stack sets a 100px minimum width; Row follows Horizontal, and
                // Spacing picks the horizontal or vertical value to match the loaded stack.
                builder.OpenComponent<MudStack>(18);
                builder.AddComponentParameter(19, "Spacing", Horizontal ? HorizontalSpacing : VerticalSpacing);
                builder.AddComponentParameter(20, "Row", Horizontal);
                builder.AddComponentParameter(21, "Style", "min-width: 100px");
                builder.AddAttribute(22, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    if (!string.IsNullOrWhiteSpace(LabelText))
                    {
                        stackBuilder.OpenComponent<MudSkeleton>(23);
                        stackBuilder.AddComponentParameter(24, "Animation", Animation.Wave);
                        stackBuilder.AddComponentParameter(25, "Height", CalculateSkeletonHeight(LabelTextTypo));
                        stackBuilder.AddComponentParameter(26, "Width", labelWaveWidth);
                        stackBuilder.CloseComponent();
                    }

                    stackBuilder.OpenComponent<MudSkeleton>(27);
                    stackBuilder.AddComponentParameter(28, "Animation", Animation.Wave);
                    stackBuilder.AddComponentParameter(29, "Height", CalculateSkeletonHeight(DataTextTypo));
                    stackBuilder.AddComponentParameter(30, "Width", dataWaveWidth);
                    stackBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                return;
            }

            // Unlike the loading grid, this grid omits the label item entirely when LabelText is
            // blank, leaving the data item as the only md=6 column.
            if (Horizontal && HorizontalEvenSpacing)
            {
                builder.OpenComponent<MudGrid>(31);
                builder.AddComponentParameter(32, "Spacing", HorizontalSpacing);
                builder.AddAttribute(33, "ChildContent", (RenderFragment)(gridBuilder =>
                {
                    if (!string.IsNullOrWhiteSpace(LabelText))
                    {
                        gridBuilder.OpenComponent<MudItem>(34);
                        gridBuilder.AddComponentParameter(35, "md", 6);
                        gridBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(itemBuilder =>
                        {
                            itemBuilder.OpenComponent<MudText>(37);
                            itemBuilder.AddComponentParameter(38, "Typo", LabelTextTypo);
                            itemBuilder.AddComponentParameter(39, "GutterBottom", false);
                            itemBuilder.AddAttribute(40, "ChildContent", (RenderFragment)(textBuilder =>
                            {
                                // BoldLabel wraps the text in a strong element; otherwise the text
                                // goes straight into the MudText.
                                if (BoldLabel)
                                {
                                    textBuilder.OpenElement(41, "strong");
                                    textBuilder.AddContent(42, LabelText);
                                    textBuilder.CloseElement();
                                }
                                else
                                {
                                    textBuilder.AddContent(43, LabelText);
                                }
                            }));
                            itemBuilder.CloseComponent();
                        }));
                        gridBuilder.CloseComponent();
                    }

                    gridBuilder.OpenComponent<MudItem>(44);
                    gridBuilder.AddComponentParameter(45, "md", 6);
                    gridBuilder.AddAttribute(46, "ChildContent", (RenderFragment)(itemBuilder =>
                    {
                        // GutterBottom is forced off here and in the stack layout so the value
                        // sits directly against the label.
                        itemBuilder.OpenComponent<NullableTextDisplay>(47);
                        itemBuilder.AddComponentParameter(48, "Text", DataText);
                        itemBuilder.AddComponentParameter(49, "NullText", NullDataText);
                        itemBuilder.AddComponentParameter(50, "Typo", DataTextTypo);
                        itemBuilder.AddComponentParameter(51, "TextHref", DataTextHref);
                        itemBuilder.AddComponentParameter(52, "TextHrefTarget", DataTextHrefTarget);
                        itemBuilder.AddComponentParameter(53, "TextHrefDisabled", DataTextHrefDisabled);
                        itemBuilder.AddComponentParameter(54, "GutterBottom", false);
                        itemBuilder.AddComponentParameter(55, "Color", DataTextColor);
                        itemBuilder.AddComponentParameter(56, "ShowWarningColorWhenNull", ShowWarningColorWhenNull);
                        itemBuilder.AddComponentParameter(57, "WarningColor", WarningColor);
                        itemBuilder.CloseComponent();
                    }));
                    gridBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                return;
            }

            // Reached when Horizontal is false, or when it is true but HorizontalEvenSpacing is
            // false; the label and value then take only the room they need.
            builder.OpenComponent<MudStack>(58);
            builder.AddComponentParameter(59, "Spacing", Horizontal ? HorizontalSpacing : VerticalSpacing);
            builder.AddComponentParameter(60, "Row", Horizontal);
            builder.AddAttribute(61, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                if (!string.IsNullOrWhiteSpace(LabelText))
                {
                    stackBuilder.OpenComponent<MudText>(62);
                    stackBuilder.AddComponentParameter(63, "Typo", LabelTextTypo);
                    stackBuilder.AddComponentParameter(64, "GutterBottom", false);
                    stackBuilder.AddAttribute(65, "ChildContent", (RenderFragment)(textBuilder =>
                    {
                        if (BoldLabel)
                        {
                            textBuilder.OpenElement(66, "strong");
                            textBuilder.AddContent(67, LabelText);
                            textBuilder.CloseElement();
                        }
                        else
                        {
                            textBuilder.AddContent(68, LabelText);
                        }
                    }));
                    stackBuilder.CloseComponent();
                }

                stackBuilder.OpenComponent<NullableTextDisplay>(69);
                stackBuilder.AddComponentParameter(70, "Text", DataText);
                stackBuilder.AddComponentParameter(71, "NullText", NullDataText);
                stackBuilder.AddComponentParameter(72, "Typo", DataTextTypo);
                stackBuilder.AddComponentParameter(73, "TextHref", DataTextHref);
                stackBuilder.AddComponentParameter(74, "TextHrefTarget", DataTextHrefTarget);
                stackBuilder.AddComponentParameter(75, "TextHrefDisabled", DataTextHrefDisabled);
                stackBuilder.AddComponentParameter(76, "GutterBottom", false);
                stackBuilder.AddComponentParameter(77, "Color", DataTextColor);
                stackBuilder.AddComponentParameter(78, "ShowWarningColorWhenNull", ShowWarningColorWhenNull);
                stackBuilder.AddComponentParameter(79, "WarningColor", WarningColor);
                stackBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
        #endregion rendering

        #region private methods
        /// <summary>
        /// Without a theme it returns a fixed 24px. Otherwise it multiplies the rem font size
        /// (converted to pixels) by the line height of the matching typography entry; Typo values
        /// not listed, such as h1 to h3, use the Default entry. Example: a font size of "1rem" and
        /// a line height of 1.5 give 16 × 1.5 = 24, returned as "24px".
        /// </summary>
        private string CalculateSkeletonHeight(Typo typo)
        {
            if (Theme == null) { return "24px"; }

            double lineHeight =	typo switch
            {
                Typo.inherit => Theme.Typography.Default.LineHeight,
                Typo.body1 => Theme.Typography.Body1.LineHeight,
                Typo.body2 => Theme.Typography.Body2.LineHeight,
                Typo.caption => Theme.Typography.Caption.LineHeight,
                Typo.subtitle1 => Theme.Typography.Subtitle1.LineHeight,
                Typo.subtitle2 => Theme.Typography.Subtitle2.LineHeight,
                Typo.h4 => Theme.Typography.H4.LineHeight,
                Typo.h5 => Theme.Typography.H5.LineHeight,
                Typo.h6 => Theme.Typography.H6.LineHeight,
                _ => Theme.Typography.Default.LineHeight
            };


            // FontSize is a CSS string, so it is read separately from the numeric line height and
            // converted below.
            string fontSize = typo switch
            {
                Typo.inherit => Theme.Typography.Default.FontSize,
                Typo.body1 => Theme.Typography.Body1.FontSize,
                Typo.body2 => Theme.Typography.Body2.FontSize,
                Typo.caption => Theme.Typography.Caption.FontSize,
                Typo.subtitle1 => Theme.Typography.Subtitle1.FontSize,
                Typo.subtitle2 => Theme.Typography.Subtitle2.FontSize,
                Typo.h4 => Theme.Typography.H4.FontSize,
                Typo.h5 => Theme.Typography.H5.FontSize,
                Typo.h6 => Theme.Typography.H6.FontSize,
                _ => Theme.Typography.Default.FontSize
            };
            
            var finalSizePx = (ConvertRemToPixels(fontSize) * lineHeight);            
            return $"{finalSizePx}px";
        }
        /// <summary>
        /// Treats the input as a rem value at 16px per rem; a null or blank size yields 0, which
        /// makes the skeleton height "0px". Example: ".875rem" becomes ".875", then "0.875", parsed
        /// as 0.875 and returned as 14. A value that is not a plain number once "rem" is removed
        /// makes double.Parse throw a FormatException during rendering.
        /// </summary>
        private double ConvertRemToPixels(string remSize)
        {
            if (string.IsNullOrWhiteSpace(remSize))
            {
                return 0;
            }

            // Remove 'rem' from the string and parse the number
            string cleanedRem = remSize.ToLower().Replace("rem", string.Empty);

            if (cleanedRem.StartsWith("."))
            {
                cleanedRem = "0" + cleanedRem;
            }                        

            // The invariant culture makes "." the decimal separator whatever the current culture
            // is.
            double remValue = double.Parse(cleanedRem, CultureInfo.InvariantCulture);

            // Convert rem to pixels (assuming 1 rem = 16px)
            return remValue * 16;
        }

        /// <summary>
        /// Next's upper bound is exclusive, so each width is between 25% and 74%. The field
        /// initializers run once per instance, so the two widths differ between instances but stay
        /// the same across re-renders.
        /// </summary>
        private string labelWaveWidth = $"{Random.Shared.Next(minValue: 25, maxValue: 75)}%";
        private string dataWaveWidth = $"{Random.Shared.Next(minValue: 25, maxValue: 75)}%";
        #endregion private methods
    }
}
