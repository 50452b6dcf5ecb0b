/*
 * Holds a worksite's integer key and name for dropdown lists.
 */
namespace MemberManager.Blazor.Shared.Models;

public class WorksiteDropdownListItem
{
	public int WorksiteId { get; set; }
	public string WorksiteName { get; set; }
}
