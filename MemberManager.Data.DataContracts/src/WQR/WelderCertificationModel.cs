/*
 * Groups a welder's active certificates with a highest skill level. Empty() returns an empty list
 * and a null level, which IsEmpty reports as true. IsEmpty also accepts a null list.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.WQR;

public class WelderCertificationModel
{
    public List<WqrActiveCertificateDto> ActiveCertifications { get; set; }
    public string HighestSkillLevel { get; set; }

    public static WelderCertificationModel Empty()
    {
        return new WelderCertificationModel()
        {
            ActiveCertifications = new List<WqrActiveCertificateDto>(),
            HighestSkillLevel = null
        };
    }

    /// <summary>
    /// A model that has no certificates but does have a skill level such as "A" is not empty.
    /// </summary>
    public bool IsEmpty => (ActiveCertifications is null || !ActiveCertifications.Any()) && string.IsNullOrWhiteSpace(HighestSkillLevel);
}

public class WqrActiveCertificateDto
{
    public int WqrPersonId { get; set; }

    [StringLength(50)] public string TemplateName { get; set; }
    public DateOnly? TestDate { get; set; }
    public DateOnly? ExpiryDate { get; set; }
    public DateTimeOffset CreatedOn { get; set; }
}
