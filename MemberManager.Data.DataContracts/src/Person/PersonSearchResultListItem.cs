/*
 * Slim person row for search results, exposing business-card fields plus two display-name
 * builders.
 */
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

public class PersonSearchResultListItem : IPersonBusinessCard
{
	public Guid PersonId { get; set; }
	public string? RegistrationNumber { get; set; }
	public string? FirstName { get; set; }
	public string? LastName { get; set; }
	public string? EmailAddress { get; set; }
	public MemberManager.Common.PhoneNumberDto? Phone { get; set; }
	public string? MiddleName { get; set; }
	public string? PreferredName { get; set; }

	public int? PrimaryTradeClassificationTypeId { get; set; }
	public string? PrimaryTradeClassificationName { get; set; }

	/// <summary>
	/// Trim removes the gap left by a missing part: a null FirstName with LastName Smith gives "
	/// Smith", returned as Smith.
	/// </summary>
	public string FirstAndLastName => $"{this.FirstName} {this.LastName}".Trim();

	/// <summary>
	/// The middle name is included only when it has non-whitespace text; unlike FirstAndLastName,
	/// the result is not trimmed.
	/// </summary>
	public string FullName
	{
		get
		{
			if (!string.IsNullOrWhiteSpace(this.MiddleName))
			{
				return $"{this.FirstName} {this.MiddleName} {this.LastName}";
			}

			return $"{this.FirstName} {this.LastName}";
		}
	}
}
