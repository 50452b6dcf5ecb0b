/*
 * Lets a user pick a month and a year from two drop-downs and reports the pair to the parent as a
 * DateOnly on the first of that month, or as null when the clear button is pressed.
 * OnParametersSet splits the incoming Value into private month and year selections.
 * BuildRenderTree draws a grid with a month select, a year select and a clear button, all bound to
 * those selections. The change handlers write each pick back and raise ValueChanged only once both
 * parts are set, so a partial pick lives only inside this component until then.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Blazor.Shared.Components.EditorComponents
{
    public class MonthAndYearPicker : ComponentBase
    {
        /// <summary>
        /// Raw SVG markup handed to the clear button as its Icon parameter.
        /// </summary>
        private const string ClearIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 6.41L17.59 5 12 10.59 6.41 5 5 6.41 10.59 12 5 17.59 6.41 19 12 13.41 17.59 19 19 17.59 13.41 12z\"/>";

        /// <summary>
        /// Display text for the month select; index i holds the name shown for month number i + 1.
        /// </summary>
        private static readonly string[] MonthNames =
        {
            "January", "February", "March", "April", "May", "June",
            "July", "August", "September", "October", "November", "December"
        };

        [Parameter]
        public DateOnly? Value { get; set; }

        [Parameter]
        public EventCallback<DateOnly?> ValueChanged { get; set; }

        [Parameter]
        [EditorRequired]
        public string Label { get; set; } = default!;

        [Parameter]
        public bool Required { get; set; } = false;

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public bool Dense { get; set; }

        [Parameter]
        public Typo Typo { get; set; } = Typo.body1;

        /// <summary>
        /// Years offered in the year select, in list order. By default these are the previous,
        /// current and next calendar year, taken when the component is constructed, so for current
        /// year Y the list is Y-1, Y, Y+1.
        /// </summary>
        [Parameter]
        public List<int> YearRange { get; set; } = Enumerable.Range(DateTime.Now.Year - 1, 3).ToList();

        /// <summary>
        /// Working copies of the chosen year and month that the selects display instead of Value
        /// itself; either can be null while the user has picked only one part.
        /// </summary>
        private int? selectedYear;
        private int? selectedMonth;

        /// <summary>
        /// The item widths 8, 3 and 1 fill one 12-column MudGrid row. The sequence numbers are
        /// fixed literals so Blazor's diffing can match each frame to its source position across
        /// renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddComponentParameter(1, "Spacing", 1);
            builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(3);
                grid.AddComponentParameter(4, "xs", 8);
                grid.AddComponentParameter(5, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudSelect<int?>>(6);
                    item.AddComponentParameter(7, "Value", selectedMonth);
                    // The callback is created with this component as receiver, so the component
                    // re-renders after the handler finishes and the select shows the new
                    // selectedMonth.
                    item.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<int?>(this, HandleMonthChanged));
                    item.AddComponentParameter(9, "Label", Label);
                    item.AddComponentParameter(10, "FullWidth", true);
                    item.AddComponentParameter(11, "Dense", Dense);
                    item.AddComponentParameter(12, "Required", Required);
                    item.AddComponentParameter(13, "Disabled", Disabled);
                    item.AddComponentParameter(14, "Immediate", true);
                    item.AddComponentParameter(15, "ChildContent", (RenderFragment)(select =>
                    {
                        // Counting from 1 to 12 makes the option value the month number that
                        // DateOnly expects, not the array index.
                        for (var month = 1; month <= MonthNames.Length; month++)
                        {
                            var monthName = MonthNames[month - 1];
                            // Every loop pass reuses sequence 16 because a sequence number marks a
                            // position in the source, not an individual item.
                            select.OpenComponent<MudSelectItem<int?>>(16);
                            select.AddComponentParameter(17, "Value", (int?)month);
                            select.AddComponentParameter(18, "ChildContent", (RenderFragment)(text => text.AddContent(19, monthName)));
                            select.CloseComponent();
                        }
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(20);
                grid.AddComponentParameter(21, "xs", 3);
                grid.AddComponentParameter(22, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudSelect<int?>>(23);
                    item.AddComponentParameter(24, "Value", selectedYear);
                    item.AddComponentParameter(25, "ValueChanged", EventCallback.Factory.Create<int?>(this, HandleYearChanged));
                    item.AddComponentParameter(26, "FullWidth", true);
                    item.AddComponentParameter(27, "Dense", Dense);
                    item.AddComponentParameter(28, "Required", Required);
                    item.AddComponentParameter(29, "Disabled", Disabled);
                    item.AddComponentParameter(30, "Immediate", true);
                    item.AddComponentParameter(31, "ChildContent", (RenderFragment)(select =>
                    {
                        // An empty YearRange leaves the year select with no options.
                        foreach (var year in YearRange)
                        {
                            select.OpenComponent<MudSelectItem<int?>>(32);
                            select.AddComponentParameter(33, "Value", (int?)year);
                            select.AddComponentParameter(34, "ChildContent", (RenderFragment)(text => text.AddContent(35, year)));
                            select.CloseComponent();
                        }
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(36);
                grid.AddComponentParameter(37, "xs", 1);
                grid.AddComponentParameter(38, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudIconButton>(39);
                    item.AddComponentParameter(40, "Icon", ClearIcon);
                    item.AddComponentParameter(41, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearValueAsync));
                    item.AddComponentParameter(42, "Disabled", Disabled);
                    item.AddComponentParameter(43, "Class", "mt-4");
                    item.AddComponentParameter(44, "Size", Size.Small);
                    // ButtonType.Button keeps a click from submitting an enclosing form.
                    item.AddComponentParameter(45, "ButtonType", ButtonType.Button);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs whenever the parent supplies parameters, so any partial selection is replaced by
        /// the parts of Value, and a null Value clears both selects.
        /// </summary>
        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            selectedMonth = Value?.Month;
            selectedYear = Value?.Year;
        }

        /// <summary>
        /// Clears both parts locally before reporting null, so the selects are empty even if the
        /// parent sends no new Value back.
        /// </summary>
        private async Task ClearValueAsync()
        {
            selectedMonth = null;
            selectedYear = null;
            await ValueChanged.InvokeAsync(null);
        }

        /// <summary>
        /// Stores the month and raises ValueChanged only when a year is also chosen: month 3 with
        /// year Y selected emits DateOnly(Y, 3, 1). If either part is null the parent is not told,
        /// so its Value keeps its previous date while the month select shows blank.
        /// </summary>
        private async Task HandleMonthChanged(int? newMonthValue)
        {
            selectedMonth = newMonthValue;
            if (selectedYear != null && newMonthValue != null)
            {
                await ValueChanged.InvokeAsync(new DateOnly(selectedYear.Value, newMonthValue.Value, 1));
            }
        }

        /// <summary>
        /// Same rule as HandleMonthChanged, applied to the year; the day is always 1, so any other
        /// day in the incoming Value is dropped once the user changes either part.
        /// </summary>
        private async Task HandleYearChanged(int? newYearValue)
        {
            selectedYear = newYearValue;
            if (selectedMonth != null && newYearValue != null)
            {
                await ValueChanged.InvokeAsync(new DateOnly(newYearValue.Value, selectedMonth.Value, 1));
            }
        }
    }
}
