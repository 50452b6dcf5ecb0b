namespace MemberManager.Common.Configuration;

/// <summary>
/// Dynamic configuration for JobRequestTypes database records.
/// </summary>
public class JobRequestTypeConfiguration
{
    /// <summary>
    /// No defaults, so all four IDs must be set in configuration or validation fails.
    /// </summary>
    public int DispatchTypeId { get; set; }
    
    public int RecallTypeId { get; set; }

    public int TransferTypeId { get; set; }

    public int AdditionalTrainingTypeId { get; set; }

    /// <summary>
    /// Dispatch is included here for validation but is left out of the name-hire list below.
    /// </summary>
    public List<int> AllValues => [DispatchTypeId, RecallTypeId, TransferTypeId, AdditionalTrainingTypeId];

    
    /// <summary>
    /// List of request types always allowing name hires
    /// </summary>
    public List<int> TypesAlwaysAllowingNameHires => [RecallTypeId, TransferTypeId, AdditionalTrainingTypeId];

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
