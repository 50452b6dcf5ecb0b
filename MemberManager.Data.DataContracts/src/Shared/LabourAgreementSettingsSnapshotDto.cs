/*
 * Represents one dated version of a labour agreement's settings: a required start, an optional end
 * that must fall after the start, and an attached stored document.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MemberManager.Common;
using MemberManager.Common.Annotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.Shared;

public class LabourAgreementSettingsSnapshotDto : ILookupSettingSnapshot<LabourAgreementSettingsSnapshotDto>
{
    public int LabourAgreementSettingsSnapshotId { get; set; }

    public int LabourAgreementId { get; set; }

    [Required, Display(Name = "Effective Start")]
    public DateTimeOffset? EffectiveStartDate { get; set; }

    [DateTimeLaterThanOtherDateTime(nameof(EffectiveStartDate), ErrorMessage = "Effective End Date must be later than the Effective Start Date")]
    [Display(Name = "Effective End")]
    public DateTimeOffset? EffectiveEndDate { get; set; }

    public Guid? StoredDocumentId { get; set; }

    [ValidateComplexType]
    [Display(Name = "Document")]
    [RequiredIf(nameof(LabourAgreementSettingsSnapshotId), 0, ErrorMessage = "The Labour Agreement document is required")]
    public StoredDocumentDto? StoredDocument { get; set; }

    /// <summary>
    /// Any id of zero or below counts as unsaved.
    /// </summary>
    public bool IsNewRecord => this.LabourAgreementSettingsSnapshotId <= 0;

    public int RecordId => LabourAgreementSettingsSnapshotId;

    /// <summary>
    /// Copies the snapshot through a JSON round trip, so the nested StoredDocument becomes a
    /// separate object too. Only serialized members carry over.
    /// </summary>
    public LabourAgreementSettingsSnapshotDto Clone()
    {
        return JsonConvert.DeserializeObject<LabourAgreementSettingsSnapshotDto>(JsonConvert.SerializeObject(this));
    }
}
