/*
 * Describes an area or location that pays a living onsite allowance. Its dated amounts are held as
 * settings snapshots through the shared base.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class LivingOnsiteAllowanceTypeDto : LookupDtoWithSettingSnapshotsBase<LivingOnsiteAllowanceSettingsSnapshotDto>
{
    public int LivingOnsiteAllowanceTypeId { get; set; }

    [Required(AllowEmptyStrings = false), StringLength(200), Display(Name = "Area / Location Name")]
    public string? AreaOrLocationName { get; set; }

    public bool IsActive { get; set; }
}
