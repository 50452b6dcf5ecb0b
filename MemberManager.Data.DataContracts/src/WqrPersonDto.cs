/*
 * Welder qualification record for a person. It holds an optional welder id, an ABSA number as text
 * and as a number, a Grade C certificate number and expiry date, the highest skill level and a
 * creation time.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts;

public class WqrPersonDto
{
    public int WqrPersonId { get; set; }
    public int? WqrWelderId { get; set; }

    [StringLength(20)] public string? AbsaNumber { get; set; }
    public int? AbsaNumeric { get; set; }

    [StringLength(35)] public string? GradeCCertificateNumber { get; set; }
    public DateTimeOffset? GradeCCertificateExpiryDate { get; set; }
    [StringLength(200)] public string? HighestSkillLevel { get; set; }
    public DateTimeOffset CreatedOn { get; set; }
}
