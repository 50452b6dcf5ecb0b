/*
 * Edits a nullable DateTimeOffset with a MudBlazor date picker, time picker or both, laid out in a
 * grid. Internally it works on a DateTime with no offset. OnParametersSet copies the clock time of
 * Value and MinDate into private fields, and the pickers read and write the dateTime field. Each
 * change merges the new date or time part with the part already held, then DateTimeChanged
 * rebuilds a DateTimeOffset with the local zone's offset and raises ValueChanged. Clearing either
 * picker clears the whole value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class MudDateTimeOffsetPicker : ComponentBase
{
    /// <summary>
    /// One random GUID per component instance, passed as the autocomplete attribute of both
    /// pickers' inputs. It is created once, so it stays the same across renders of the same
    /// instance.
    /// </summary>
    private readonly Dictionary<string, object> chromeAutoCompleteOffAttributeDictionary = new Dictionary<string, object>()
    {
        {"autocomplete", Guid.NewGuid().ToString()},
    };
    
    #region Parameters
    
    [Parameter]
    public DateTimeOffset? Value { get; set; }
    
    [Parameter]
    public EventCallback<DateTimeOffset?> ValueChanged { get; set; }
    
    [Parameter]
    public DateTimeOffset? MinDate { get; set; }

    [Parameter]
    [EditorRequired]
    public string Label { get; set; }
    
    [Parameter]
    public string TimeLabel { get; set; }
    
    [Parameter]
    public bool ShowDatePicker { get; set; } = true;
    
    [Parameter]
    public bool ShowTimePicker { get; set; }
    
    [Parameter]
    public bool Required { get; set; }
    
    [Parameter]
    public bool Disabled { get; set; }
    
    #endregion Parameters
    
    #region Properties 
    
    private DateTime? dateTime;
    
    private DateTime? minDateTime;
    
    /// <summary>
    /// Both properties read the current culture each time they are evaluated. TimeAmPm is true when
    /// the short time pattern ends in the AM/PM designator "tt", which puts the time picker in
    /// 12-hour mode.
    /// </summary>
    private static string DatePattern => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

    private static bool TimeAmPm => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.EndsWith("tt");
    #endregion Properties 
    
    #region Lifecycle Methods

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        if (Value.HasValue == false)
        {
            this.dateTime = null;
        }
        else
        {
            // DateTime keeps the clock time and drops the offset, so 10:00 at +02:00 is shown as
            // 10:00 whatever the local zone is. On output, the local offset is attached instead.
            this.dateTime = Value.Value.DateTime;      
        }

        if (MinDate.HasValue == false)
        {
            this.minDateTime = null;
        }
        else
        {
            this.minDateTime = MinDate.Value.DateTime;   
        }
    }
    #endregion Lifecycle Methods

    #region Rendering

    /// <summary>
    /// On MudGrid's 12-column layout, 6 lets both pickers share a row at md and wider, while a
    /// single picker takes the full 12. At xs every item is 12, so the pickers stack.
    /// </summary>
    private int CalculateItemWidth()
    {
        if (this.ShowDatePicker && this.ShowTimePicker)
        {
            return 6;
        }

        return 12;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudGrid>(0);
        builder.AddComponentParameter(1, "Justify", Justify.SpaceBetween);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            // Each conditional block has its own fixed sequence numbers. Hiding one picker
            // therefore does not shift the other's numbers, and the diff still matches its frames.
            if (this.ShowDatePicker)
            {
                gridBuilder.OpenComponent<MudItem>(3);
                gridBuilder.AddComponentParameter(4, "md", this.CalculateItemWidth());
                gridBuilder.AddComponentParameter(5, "xs", 12);
                gridBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(itemBuilder =>
                {
                    itemBuilder.OpenComponent<MudDatePicker>(7);
                    itemBuilder.AddComponentParameter(8, "Date", this.dateTime);
                    itemBuilder.AddComponentParameter(9, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, this.DateChanged));
                    itemBuilder.AddComponentParameter(10, "DateFormat", DatePattern);
                    itemBuilder.AddComponentParameter(11, "TitleDateFormat", "MMM d, yyyy");
                    itemBuilder.AddComponentParameter(12, "Disabled", this.Disabled);
                    itemBuilder.AddComponentParameter(13, "Editable", true);
                    itemBuilder.AddComponentParameter(14, "Label", this.Label);
                    itemBuilder.AddComponentParameter(15, "Required", this.Required);
                    itemBuilder.AddComponentParameter(16, "MinDate", this.minDateTime);
                    itemBuilder.AddComponentParameter(17, "Placeholder", "mm/dd/yyyy");
                    itemBuilder.AddComponentParameter(18, "UserAttributes", this.chromeAutoCompleteOffAttributeDictionary);
                    itemBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();
            }

            if (this.ShowTimePicker)
            {
                gridBuilder.OpenComponent<MudItem>(19);
                gridBuilder.AddComponentParameter(20, "md", this.CalculateItemWidth());
                gridBuilder.AddComponentParameter(21, "xs", 12);
                gridBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(itemBuilder =>
                {
                    itemBuilder.OpenComponent<MudTimePicker>(23);
                    itemBuilder.AddComponentParameter(24, "Time", this.dateTime?.TimeOfDay);
                    itemBuilder.AddComponentParameter(25, "Disabled", this.Disabled);
                    // Falls back to the date Label when TimeLabel is null.
                    itemBuilder.AddComponentParameter(26, "Label", this.TimeLabel ?? this.Label);
                    itemBuilder.AddComponentParameter(27, "TimeChanged", EventCallback.Factory.Create<TimeSpan?>(this, this.TimeChanged));
                    itemBuilder.AddComponentParameter(28, "AmPm", TimeAmPm);
                    itemBuilder.AddComponentParameter(29, "Editable", true);
                    itemBuilder.AddComponentParameter(30, "Required", this.Required);
                    itemBuilder.AddComponentParameter(31, "UserAttributes", this.chromeAutoCompleteOffAttributeDictionary);
                    itemBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    #endregion Rendering

    #region Event Handlers
    private async Task DateChanged(DateTime? dt)
    {
        if (dt.HasValue)
        {
            // Keeps the hour and minute already held and zeroes the seconds. With 14:30 held,
            // picking a new day yields that day at 14:30:00; with nothing held, the time is
            // midnight.
            this.dateTime = new DateTime(dt.Value.Year, dt.Value.Month, dt.Value.Day, dateTime?.Hour ?? 0, dateTime?.Minute ?? 0, 0);
            await this.DateTimeChanged();
        }
        else
        {
            this.dateTime = null;
            // Clearing the date nulls the whole value, including any time that was set.
            await this.ValueChanged.InvokeAsync(null);
        }
    }
    
    private async Task TimeChanged(TimeSpan? ts)
    {
        if (ts.HasValue)
        {
            // Hours and minutes come from the picked time, and seconds are zeroed.
            this.dateTime = new DateTime(dateTime?.Year ?? DateTime.Now.Year, // if there is no date provided yet, use today's date to start with
                dateTime?.Month ?? DateTime.Now.Month, // if there is no date provided yet, use today's date to start with
                dateTime?.Day ?? DateTime.Now.Day, // if there is no date provided yet, use today's date to start with
                ts.Value.Hours, 
                ts.Value.Minutes, 
                0);
            await this.DateTimeChanged();
        }
        else
        {
            this.dateTime = null;
            await this.ValueChanged.InvokeAsync(null); 
        }
    }

    private async Task DateTimeChanged()
    {
        // A null dateTime is reported to the parent as a null Value.
        if (this.dateTime is null)
        {
            await this.ValueChanged.InvokeAsync(null);
        }
        else
        {
            // The offset is the local zone's offset at that clock time, so daylight saving is
            // applied: 10:00 on a summer day gets the summer offset. Local is whatever zone
            // TimeZoneInfo.Local reports where this code runs.
            TimeZoneInfo local = TimeZoneInfo.Local;
            var offset = new DateTimeOffset(dateTime!.Value.Year, dateTime!.Value.Month, dateTime!.Value.Day, dateTime!.Value.Hour, dateTime!.Value.Minute, 0, local.GetUtcOffset(dateTime!.Value));
        
            await this.ValueChanged.InvokeAsync(offset);
        }
    }

    #endregion Event Handlers
}
