/*
 * Holds an integer position type key and an optional name for dropdown lists.
 */
namespace MemberManager.Blazor.Shared.Models;

public class JobPositionTypeDropdownListItem
{
    public int JobPositionTypeId { get; set; }
    public string? PositionName { get; set; }
}
