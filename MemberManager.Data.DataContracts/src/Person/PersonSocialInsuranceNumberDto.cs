/*
 * Carries a person's Social Insurance Number for viewing or changing, with a masked form that
 * shows only the last four digits.
 */
using MemberManager.Common.Annotations;
using MemberManager.Common.Extensions;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

public class PersonSocialInsuranceNumberDto
{
	[Required]
	public Guid? PersonId { get; set; }

	public string? FirstName { get; set; }

	public string? MiddleName { get; set; }

	public string? LastName { get; set; }

	[StringLength(11)]
	[Required(AllowEmptyStrings = false)]
	[SocialInsuranceNumber]
	[Display(Name = "Social Insurance #")]
	public string? SocialInsuranceNumber { get; set; }

	public string? SocialInsuranceNumberMasked { get; set; }

	[StringLength(400)]
	public string? Justification { get; set; }

	/// <summary>
	/// Returns null for blank input; otherwise, if ToDigitsOnly yields 123456789, Substring(5)
	/// keeps 6789 and PadLeft gives *******6789. A digit string under four characters makes
	/// Substring throw.
	/// </summary>
	public string? MaskSocialInsuranceNumber()
	{
		if (string.IsNullOrWhiteSpace(this.SocialInsuranceNumber))
		{
			return null;
		}

		var digitsOnlySocialInsuranceNumber = this.SocialInsuranceNumber.ToDigitsOnly();

		return digitsOnlySocialInsuranceNumber.Substring(digitsOnlySocialInsuranceNumber.Length - 4).PadLeft(11, '*');
	}

	/// <summary>
	/// Same rule as the search result item: the middle name appears only when it is not blank.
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
