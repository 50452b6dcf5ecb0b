/*
 * Converts between a nullable TimeOnly parameter and a nullable DateTime field used for time
 * picking. OnParametersSet builds that field from today's date plus Value's time. TimeChanged
 * rebuilds it from a picked TimeSpan, and DateTimeChanged passes only its time of day back through
 * ValueChanged.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using System;
using System.Globalization;

namespace MemberManager.Blazor.Shared.Components.EditorComponents
{
    public partial class MudTimeOnlyPicker
    {
        [Parameter]
        public TimeOnly? Value { get; set; }
        [Parameter]
        public EventCallback<TimeOnly?> ValueChanged { get; set; }
        [Parameter,EditorRequired]
        public string Label { get; set; }
        [Parameter]
        public bool Disabled { get; set; }

        private DateTime? dateTime;
        private static string TimePattern => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
        /// <summary>
        /// True when the short time pattern ends in the AM/PM designator, e.g. "h:mm tt" gives true
        /// and "HH:mm" gives false.
        /// </summary>
        private static bool TimeAmPm => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.EndsWith("tt");

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            DateTime today = DateTime.Now;
            // A null Value clears the field. Otherwise seconds are kept but milliseconds are
            // dropped.
            this.dateTime = Value != null ? new DateTime(today.Year, today.Month, today.Day, Value.Value.Hour, Value.Value.Minute, Value.Value.Second) : null;
        }

        private async Task TimeChanged(TimeSpan? ts)
        {
            // Keeps the field's existing date, or today's date if the field is null. Seconds are
            // forced to 0, so a TimeSpan of 09:30:45 becomes 09:30:00.
            if (ts != null)
                this.dateTime = new DateTime(this.dateTime?.Year ?? DateTime.Now.Year, this.dateTime?.Month ?? DateTime.Now.Month, this.dateTime?.Day ?? DateTime.Now.Day, ts.Value.Hours, ts.Value.Minutes, 0);
            else
                this.dateTime = null;

            await DateTimeChanged();
        }

        private async Task DateTimeChanged()
        {
            if (dateTime == null)
                await ValueChanged.InvokeAsync(null);
            else 
                await ValueChanged.InvokeAsync(TimeOnly.FromDateTime(dateTime.Value));
        }
    }
}
