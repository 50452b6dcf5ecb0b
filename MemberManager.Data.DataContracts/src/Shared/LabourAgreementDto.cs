/*
 * Describes a labour agreement lookup with its dated settings snapshots from the shared snapshot
 * base, and changes how the latest effective date is found.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class LabourAgreementDto : LookupDtoWithSettingSnapshotsBase<LabourAgreementSettingsSnapshotDto>
{
    public int LabourAgreementId { get; set; }

    [Required(AllowEmptyStrings = false), StringLength(200), Display(Name = "Agreement Name")]
    public string? Description { get; set; }

    [StringLength(5)]
    public string? FieldOrShop { get; set; }

    public bool IsUsedOnGrievances { get; set; }

    public bool IsUsedOnJobRequests { get; set; }

    public bool IsActive { get; set; }

    public Guid? CompanyId { get; set; }

    public override DateTimeOffset? MaxEffectiveStartDate
    {
        get
        {
            if (!HasSettingSnapshots)
            {
                return null;
            }

            // When every snapshot is closed, this returns the latest end date. For example, ends
            // on the 10th and 20th give the 20th. Otherwise it falls back to the base, which takes
            // the latest start among open snapshots.
            return SettingSnapshots!.All(ss => ss.EffectiveEndDate.HasValue)
                ? SettingSnapshots!.Max(ss => ss.EffectiveEndDate!.Value)
                : base.MaxEffectiveStartDate;
        }
    }
}
