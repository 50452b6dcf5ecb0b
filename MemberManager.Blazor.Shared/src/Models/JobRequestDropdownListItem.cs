/*
 * Holds a job request's Guid key and the text to display for it.
 */
using System;

namespace MemberManager.Blazor.Shared.Models;

public class JobRequestDropdownListItem
{
    public Guid JobRequestId { get; set; }
    public string DisplayText { get; set; }
}
