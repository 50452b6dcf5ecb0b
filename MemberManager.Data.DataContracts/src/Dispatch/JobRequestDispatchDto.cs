/*
 * Records one dispatch of a person to a position on a job request. It has optional links to a
 * related dispatch, a name hire and a termination, plus suspension-override details. IsNameHire
 * reads the name-hire id, IsGateHire reads the loaded name-hire object, and HasJobTermination
 * reads Termination. CanBeDeleted and the filename helper both read the local clock.
 */
using MemberManager.Common;
using MemberManager.Data.DataContracts.Person;
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestDispatchDto : AuditInformationDtoBase
{
    public Guid JobRequestDispatchId { get; set; }

    [Required]
    [Display(Name = "Job Request")]
    public Guid? JobRequestId { get; set; }

    public Guid? RelatedJobRequestDispatchId { get; set; }

    [Required]
    [Display(Name = "Dispatch Date")]
    public DateTimeOffset? DispatchDate { get; set; }

    [StringLength(200)]
    [Required(AllowEmptyStrings = false)]
    [Display(Name = "Dispatched By")]
    public string DispatchedBy { get; set; }

    [Required]
    [Display(Name = "Job Request Position")]
    public Guid? JobRequestPositionId { get; set; }

    public JobRequestPositionDto JobRequestPosition { get; set; }

    [Required]
    [Display(Name = "Person")]
    public Guid? PersonId { get; set; }

    public PersonDto Person { get; set; }

    public Guid? JobRequestNameHireId { get; set; }

    public JobRequestNameHireDto JobRequestNameHire { get; set; }

    public JobDispatchTerminationDto Termination { get; set; }

    public bool IsTestingRequired { get; set; }

    public decimal? StartingRate { get; set; }

    [StringLength(400)]
    public string SuspensionOverrideReason { get; set; }

    public DateOnly? SuspensionOverrideDate { get; set; }

    [StringLength(50)]
    public string SuspensionOverriddenBy { get; set; }

    /// <summary>
    /// Treats Guid.Empty like null, so a default id does not count as a name hire.
    /// </summary>
    public bool IsNameHire => JobRequestNameHireId.HasValue && JobRequestNameHireId.Value != Guid.Empty;

    /// <summary>
    /// Depends on JobRequestNameHire being loaded. With only the id set, this stays false.
    /// </summary>
    public bool IsGateHire => JobRequestNameHire != null && JobRequestNameHire.IsGateHire;

    public bool HasJobTermination => Termination != null;

    public bool CanBeDeleted()
    {
        // Deletion is allowed only within 15 minutes of creation. A record created 10 minutes ago
        // gives true, and one created 20 minutes ago gives false.
        var cutOffDate = DateTimeOffset.Now.AddMinutes(-15);

        return CreatedOn > cutOffDate;
    }

    public string GetFriendlyDispatchSlipReportFilename()
    {
        // Person must be loaded or this throws. The name ends with the current local time, written
        // with hyphens instead of colons, and a .pdf extension.
        var filename = $"Job Request Dispatch Slip_{Person.FullName}_" +
                       DateTime.Now.ToString("MM-dd-yyyy_h-mm-tt") + ".pdf";

        return filename;
    }
}
