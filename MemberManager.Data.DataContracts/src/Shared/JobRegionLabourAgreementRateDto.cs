using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Enums;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// Represents a data transfer object for a job region/labour agreement rate.
/// </summary>
public class JobRegionLabourAgreementRateDto
{
	/// <summary>
	/// The primary key for the labour agreement rate.
	/// </summary>
	public int JobRegionLabourAgreementRateId { get; set; }
	/// <summary>
	/// The region name to which this rate applies.
	/// </summary>
	public string RegionName { get; set; }
	/// <summary>
	/// The primary key for the <see cref="LabourAgreementDto"/> to which this rate applies.
	/// </summary>
	[Required]
	[Display(Name = "Labour Agreement")]
	public int? LabourAgreementId { get; set; }
	/// <summary>
	/// The primary key for the <see cref="WorkRegionDto"/> to which this rate applies.
	/// </summary>
	[Required]
	[Display(Name = "Region")]
	public int? WorkRegionId { get; set; }
	/// <summary>
	/// The rate code specifying which rate this is.
	/// The possibilities indicate the relevant rate (as in the first, second or third provided rate).
	/// </summary>
	[Display(Name = "Rate Code")]
	[Range(1, 3)]
	[Required]
	public JobRequestRateCode? RateCode { get; set; }
}
