/*
 * Remittance status type IDs with derived lists of statuses closed to change; the derived lists
 * carry JsonIgnore, so Newtonsoft.Json writes only the IDs and the validity flag.
 */
using Newtonsoft.Json;

namespace MemberManager.Common.Configuration;

public class RemittanceStatusTypeConfiguration
{
    [JsonIgnore]
    public List<int> AllValues => [
        NewTypeId,
        SubmittedTypeId,
        ApprovedTypeId,
        RejectedTypeId
        ];

    /// <summary>
    /// With defaults: [2, 3]; the list for anyone below holds only 3, so approved is closed in
    /// both.
    /// </summary>
    [JsonIgnore]
    public List<int> ClosedToChangesByEmployerStatus => [
        SubmittedTypeId,
        ApprovedTypeId
        ];

    [JsonIgnore]
    public List<int> ClosedToChangesByAnyoneStatus => [
        ApprovedTypeId
        ];

    public int NewTypeId { get; set; } = 1;
    public int SubmittedTypeId { get; set; } = 2;
    public int ApprovedTypeId { get; set; } = 3;
    public int RejectedTypeId { get; set; } = 4;

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
