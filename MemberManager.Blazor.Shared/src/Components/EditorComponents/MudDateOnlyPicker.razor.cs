/*
 * Wraps MudDatePicker, which works with DateTime?, so callers can bind a DateOnly? value and
 * DateOnly? limits. OnParametersSet turns Value, MinDate and MaxDate into midnight DateTime values
 * held in private fields, which BuildRenderTree passes to the picker. When the picker reports a
 * change, DateChanged stores it and raises ValueChanged with only the date part, or with null when
 * the picker is cleared.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;
using System.Globalization;

namespace MemberManager.Blazor.Shared.Components.EditorComponents
{
    public class MudDateOnlyPicker : ComponentBase
    {
        [Parameter]
        public DateOnly? Value { get; set; }

        [Parameter]
        public EventCallback<DateOnly?> ValueChanged { get; set; }

        [Parameter]
        public DateOnly? MinDate { get; set; }

        [Parameter]
        public DateOnly? MaxDate { get; set; }

        [Parameter]
        [EditorRequired]
        public string Label { get; set; } = default!;

        [Parameter]
        public bool Required { get; set; } = false;

        [Parameter]
        public bool Disabled { get; set; }

        [Parameter]
        public string? HelperText { get; set; }

        /// <summary>
        /// Read from the current culture on every render, so the display format follows whatever
        /// culture is in effect at render time.
        /// </summary>
        private static string DatePattern => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

        /// <summary>
        /// DateTime forms of the bound values, each at midnight, rebuilt on every parameter update.
        /// </summary>
        private DateTime? minDateTime;
        private DateTime? maxDateTime;
        private DateTime? dateTime;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDatePicker>(0);
            builder.AddComponentParameter(1, "Date", dateTime);
            builder.AddComponentParameter(2, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, DateChanged));
            builder.AddComponentParameter(3, "DateFormat", DatePattern);
            builder.AddComponentParameter(4, "TitleDateFormat", "MMM d, yyyy");
            builder.AddComponentParameter(5, "Disabled", Disabled);
            // Lets the user type a date into the text field as well as pick one from the calendar.
            builder.AddComponentParameter(6, "Editable", true);
            builder.AddComponentParameter(7, "Label", Label);
            builder.AddComponentParameter(8, "Required", Required);
            builder.AddComponentParameter(9, "MinDate", minDateTime);
            builder.AddComponentParameter(10, "MaxDate", maxDateTime);
            builder.AddComponentParameter(11, "HelperText", HelperText);
            builder.AddComponentParameter(12, "Placeholder", "mm/dd/yyyy");
            builder.AddComponentParameter(13, "autocomplete", "no-chrome-go-away");
            builder.CloseComponent();
        }

        /// <summary>
        /// Conversion uses TimeOnly.MinValue, so a DateOnly for a given day becomes that day at
        /// 00:00. A null MinDate or MaxDate leaves the picker without that limit.
        /// </summary>
        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            dateTime = Value?.ToDateTime(TimeOnly.MinValue);
            if (MinDate == null)
            {
                minDateTime = null;
            }
            else
            {
                minDateTime = MinDate.Value.ToDateTime(TimeOnly.MinValue);
            }
            if (MaxDate == null)
            {
                maxDateTime = null;
            }
            else
            {
                maxDateTime = MaxDate.Value.ToDateTime(TimeOnly.MinValue);
            }
        }

        /// <summary>
        /// Stores the picker's value first so the next render shows it, then reports it: a non-null
        /// value goes through DateTimeChanged, and a null one is passed on as null.
        /// </summary>
        private async Task DateChanged(DateTime? dt)
        {
            dateTime = dt;
            if (dt != null)
            {
                await DateTimeChanged();
            }
            else
            {
                dateTime = null;
                await ValueChanged.InvokeAsync(null);
            }
        }

        private async Task DateTimeChanged()
        {
            if (dateTime == null)
            {
                await ValueChanged.InvokeAsync(null);
                return;
            }
            // DateOnly.FromDateTime keeps only the calendar date, dropping any time of day the
            // picker supplied.
            await ValueChanged.InvokeAsync(DateOnly.FromDateTime(dateTime.Value));
        }
    }
}
