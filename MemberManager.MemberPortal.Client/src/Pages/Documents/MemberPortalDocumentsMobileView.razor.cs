/*
 * Renders the documents page as a phone-friendly list built from the documents and
 * documentCategories fields that the base class fills during initialization; this class only reads
 * that state and never loads or changes it. When there are documents, it builds one expansion
 * panel for each category that has at least one document. The panel's title is the category
 * description, and its body stacks that category's documents sorted by description. Each row shows
 * a link and a Download button to StorageProviderUrl, the file type, a readable size and a
 * last-updated date. With no documents, a single card with a no-documents message is shown
 * instead.
 */
using MemberManager.MemberPortal.Client.Shared;

namespace MemberManager.MemberPortal.Client.Pages.Documents;

/// <summary>
/// Because it inherits the view base, any change to how documents or documentCategories are loaded
/// or sorted there also changes what this layout shows.
/// </summary>
public class MemberPortalDocumentsMobileView : MemberPortalDocumentsViewBase
{
    /// <summary>
    /// Blazor calls this on each render and diffs the result against the previous tree. The integer
    /// first argument of every builder call is a sequence number tied to that call site, and the
    /// diff matches nodes by these numbers. They must stay unique and in source order, and an
    /// existing number must not be reused for a different element when editing. Each nested
    /// RenderFragment lambda gets its own builder and runs when its parent component renders its
    /// ChildContent or TitleContent.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The outer MudGrid holds one full-width item (xs 12 of MudBlazor's 12 columns). That item
        // contains either the panel list or the empty-state card.
        __builder.OpenComponent<MudBlazor.MudGrid>(0);
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<MudBlazor.MudItem>(2);
            __builder2.AddComponentParameter(3, "xs", 12);
            __builder2.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) =>
            {
                // documents starts as an empty list in the base class. So a render before
                // LoadDocumentsAsync assigns it takes this else branch, and so does a load that
                // returns nothing.
                if (documents.Any())
                {
                    __builder3.OpenComponent<MudBlazor.MudExpansionPanels>(5);
                    // MultiExpansion lets several category panels stay open together, so opening
                    // one does not close another. Elevation 6 sets the shadow depth and matches
                    // the empty-state card below.
                    __builder3.AddComponentParameter(6, "MultiExpansion", true);
                    __builder3.AddComponentParameter(7, "Elevation", 6);
                    __builder3.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                    {
                        // Panels follow the order of documentCategories, which the base class
                        // sorts by category name. A document whose category id matches no entry in
                        // documentCategories is never reached by this loop, so it appears in no
                        // panel. Each iteration's documentCategory is a fresh variable, so every
                        // lambda below captures its own category.
                        foreach (var documentCategory in documentCategories)
                        {
                            // Categories with no documents are skipped, so no empty panel is
                            // drawn. Example: categories A, B and C with documents only in A and C
                            // produce two panels, A then C.
                            if (documents.Any(x => x.MemberPortalDocumentCategoryId == documentCategory.MemberPortalDocumentCategoryId))
                            {
                                __builder4.OpenComponent<MudBlazor.MudExpansionPanel>(9);
                                // TitleContent is the panel header: the category description in h6
                                // text.
                                __builder4.AddAttribute(10, "TitleContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) =>
                                {
                                    __builder5.OpenComponent<MudBlazor.MudText>(11);
                                    __builder5.AddComponentParameter(12, "Typo", MudBlazor.Typo.h6);
                                    __builder5.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder6) =>
                                    {
                                        // AddContent writes the description as encoded text, so
                                        // any markup inside it is shown literally rather than
                                        // interpreted.
                                        __builder6.AddContent(14, documentCategory.Description);
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                                ));
                                __builder4.AddAttribute(15, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) =>
                                {
                                    // The mt-3 class adds a top margin so the first row clears the
                                    // panel header.
                                    __builder5.OpenComponent<MudBlazor.MudGrid>(16);
                                    __builder5.AddComponentParameter(17, "Class", "mt-3");
                                    __builder5.AddAttribute(18, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder6) =>
                                    {
                                        // This takes the documents of this category sorted by
                                        // DocumentDescription. OrderBy on a string key uses the
                                        // default comparer, which is culture-sensitive, so the
                                        // order follows the current culture's rules.
                                        foreach (var document in documents.Where(x => x.MemberPortalDocumentCategoryId == documentCategory.MemberPortalDocumentCategoryId).OrderBy(x => x.DocumentDescription))
                                        {
                                            // A full-width MudDivider goes before every document
                                            // except the first in the sorted category list, so
                                            // dividers fall only between rows. The check re-runs
                                            // the same filter and sort, then compares the current
                                            // item with First() using the != operator on the same
                                            // instances held in documents. First() cannot throw
                                            // here, because the Any check above guarantees at
                                            // least one match. Example: documents B, A, C sort to
                                            // A, B, C. A equals First() and gets no divider, while
                                            // B and C each get one, giving two dividers for three
                                            // rows.
                                            if (document != documents.Where(x => x.MemberPortalDocumentCategoryId == documentCategory.MemberPortalDocumentCategoryId).OrderBy(x => x.DocumentDescription).First())
                                            {
                                                __builder6.OpenComponent<MudBlazor.MudItem>(19);
                                                __builder6.AddComponentParameter(20, "xs", 12);
                                                __builder6.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder7) =>
                                                {
                                                    __builder7.OpenComponent<MudBlazor.MudDivider>(22);
                                                    __builder7.CloseComponent();
                                                }
                                                ));
                                                __builder6.CloseComponent();
                                            }
                                            // Each document row is an item with no breakpoint
                                            // sizes that holds a nested MudGrid. The nested items'
                                            // widths add up to 12 per line. On small screens and
                                            // wider, the link (8) and Download (4) fill the first
                                            // line, and File Type, File Size and Last Updated (4
                                            // each) fill the second. On extra-small screens, the
                                            // link and Download each take a full line, File Type
                                            // and File Size sit side by side at 6 each, and Last
                                            // Updated takes a full line.
                                            __builder6.OpenComponent<MudBlazor.MudItem>(23);
                                            __builder6.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder7) =>
                                            {
                                                __builder7.OpenComponent<MudBlazor.MudGrid>(25);
                                                __builder7.AddAttribute(26, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder8) =>
                                                {
                                                    __builder8.OpenComponent<MudBlazor.MudItem>(27);
                                                    __builder8.AddComponentParameter(28, "xs", 12);
                                                    __builder8.AddComponentParameter(29, "sm", 8);
                                                    __builder8.AddAttribute(30, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder9) =>
                                                    {
                                                        __builder9.OpenComponent<MudBlazor.MudLink>(31);
                                                        // The description link opens StorageProviderUrl in a
                                                        // new browser tab because Target is _blank.
                                                        __builder9.AddComponentParameter(32, "Href", document.StorageProviderUrl);
                                                        __builder9.AddComponentParameter(33, "Target", "_blank");
                                                        __builder9.AddAttribute(34, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            __builder10.OpenElement(35, "strong");
                                                            // The description is encoded as text inside a strong
                                                            // element, so it appears in bold.
                                                            __builder10.AddContent(36, document.DocumentDescription);
                                                            __builder10.CloseElement();
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                    // These whitespace-only text nodes sit between the
                                                    // items; they carry no content and only keep the
                                                    // spacing of the layout markup.
                                                    __builder8.AddMarkupContent(37, "\r\n                                                ");
                                                    __builder8.OpenComponent<MudBlazor.MudItem>(38);
                                                    __builder8.AddComponentParameter(39, "xs", 12);
                                                    __builder8.AddComponentParameter(40, "sm", 4);
                                                    __builder8.AddAttribute(41, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder9) =>
                                                    {
                                                        __builder9.OpenComponent<MudBlazor.MudButton>(42);
                                                        // The Download button uses the same
                                                        // StorageProviderUrl as the link but sets no Target,
                                                        // so it follows the URL in the current tab.
                                                        // FullWidth stretches it across its column, so on
                                                        // extra-small screens it spans the full line under
                                                        // the link.
                                                        __builder9.AddComponentParameter(43, "Href", document.StorageProviderUrl);
                                                        __builder9.AddComponentParameter(44, "Variant", MudBlazor.Variant.Filled);
                                                        __builder9.AddComponentParameter(45, "Color", MudBlazor.Color.Secondary);
                                                        __builder9.AddComponentParameter(46, "FullWidth", true);
                                                        __builder9.AddAttribute(47, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            __builder10.AddMarkupContent(48, "\r\n                                                        Download\r\n                                                    ");
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                    __builder8.AddMarkupContent(49, "\r\n                                                ");
                                                    __builder8.OpenComponent<MudBlazor.MudItem>(50);
                                                    __builder8.AddComponentParameter(51, "xs", 6);
                                                    __builder8.AddComponentParameter(52, "sm", 4);
                                                    __builder8.AddAttribute(53, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder9) =>
                                                    {
                                                        __builder9.OpenComponent<MudBlazor.MudText>(54);
                                                        __builder9.AddComponentParameter(55, "Typo", MudBlazor.Typo.body1);
                                                        __builder9.AddAttribute(56, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            // Each metadata cell stacks a fixed bold label above
                                                            // its value. The label is constant markup, so it is
                                                            // inserted as raw HTML without encoding.
                                                            __builder10.AddMarkupContent(57, "<strong>File Type</strong>");
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                        __builder9.AddMarkupContent(58, "\r\n                                                    ");
                                                        __builder9.OpenComponent<MudBlazor.MudText>(59);
                                                        __builder9.AddComponentParameter(60, "Typo", MudBlazor.Typo.body1);
                                                        __builder9.AddAttribute(61, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            // DocumentType is shown exactly as stored, with no
                                                            // mapping or formatting.
                                                            __builder10.AddContent(62, document.DocumentType);
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                    __builder8.AddMarkupContent(63, "\r\n                                                ");
                                                    __builder8.OpenComponent<MudBlazor.MudItem>(64);
                                                    __builder8.AddComponentParameter(65, "xs", 6);
                                                    __builder8.AddComponentParameter(66, "sm", 4);
                                                    __builder8.AddAttribute(67, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder9) =>
                                                    {
                                                        __builder9.OpenComponent<MudBlazor.MudText>(68);
                                                        __builder9.AddComponentParameter(69, "Typo", MudBlazor.Typo.body1);
                                                        __builder9.AddAttribute(70, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            __builder10.AddMarkupContent(71, "<strong>File Size</strong>");
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                        __builder9.AddMarkupContent(72, "\r\n                                                    ");
                                                        __builder9.OpenComponent<MudBlazor.MudText>(73);
                                                        __builder9.AddComponentParameter(74, "Typo", MudBlazor.Typo.body1);
                                                        __builder9.AddAttribute(75, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            // FileUtils.ConvertFileSizeToHumanReadable turns the
                                                            // byte count into display text; unit choice and
                                                            // rounding are decided inside that helper.
                                                            __builder10.AddContent(76, FileUtils.ConvertFileSizeToHumanReadable(document.DocumentSizeInBytes));
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                    __builder8.AddMarkupContent(77, "\r\n                                                ");
                                                    __builder8.OpenComponent<MudBlazor.MudItem>(78);
                                                    __builder8.AddComponentParameter(79, "xs", 12);
                                                    __builder8.AddComponentParameter(80, "sm", 4);
                                                    __builder8.AddAttribute(81, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder9) =>
                                                    {
                                                        __builder9.OpenComponent<MudBlazor.MudText>(82);
                                                        __builder9.AddComponentParameter(83, "Typo", MudBlazor.Typo.body1);
                                                        __builder9.AddAttribute(84, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder10) =>
                                                        {
                                                            __builder10.AddMarkupContent(85, "<strong>Last Updated</strong>");
                                                        }
                                                        ));
                                                        __builder9.CloseComponent();
                                                        __builder9.AddMarkupContent(86, "\r\n                                                    ");
                                                        __builder9.OpenComponent<MemberManager.Blazor.Shared.Components.DisplayComponents.NullableTextDisplay>(87);
                                                        // UpdatedOn is nullable, so the null-conditional
                                                        // operator makes Text null when it has no value.
                                                        // CreatedOn is not nullable here; it is always
                                                        // formatted and passed as NullText. Both use the MMM
                                                        // d, yyyy pattern: an abbreviated month name from
                                                        // the current culture, the day without a leading
                                                        // zero, and a four-digit year.
                                                        __builder9.AddComponentParameter(88, "Text", document.UpdatedOn?.ToString("MMM d, yyyy"));
                                                        __builder9.AddComponentParameter(89, "NullText", document.CreatedOn.ToString("MMM d, yyyy"));
                                                        __builder9.CloseComponent();
                                                    }
                                                    ));
                                                    __builder8.CloseComponent();
                                                }
                                                ));
                                                __builder7.CloseComponent();
                                            }
                                            ));
                                            __builder6.CloseComponent();
                                        }
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                        }
                    }
                    ));
                    __builder3.CloseComponent();
                }
                else
                {
                    // The empty-state card uses the same elevation as the panel list, so the page
                    // keeps its look when there is nothing to list.
                    __builder3.OpenComponent<MudBlazor.MudCard>(90);
                    __builder3.AddComponentParameter(91, "Elevation", 6);
                    __builder3.AddAttribute(92, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) =>
                    {
                        __builder4.OpenComponent<MudBlazor.MudCardContent>(93);
                        __builder4.AddAttribute(94, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) =>
                        {
                            __builder5.OpenComponent<MudBlazor.MudText>(95);
                            __builder5.AddComponentParameter(96, "Typo", MudBlazor.Typo.body1);
                            __builder5.AddAttribute(97, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder6) =>
                            {
                                __builder6.AddMarkupContent(98, "<strong>No documents to display.</strong>");
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();
    }
}
