/*
 * Pairs an employer's Guid key with its display name for dropdown lists.
 */
using System;

namespace MemberManager.Blazor.Shared.Models;

public class EmployerDropdownListItem
{
    public Guid EmployerId { get; init; }
	public string EmployerName { get; init; }
}
