namespace MemberManager.Common.Configuration;

/// <summary>
/// Configuration for company types defined in the db
/// </summary>
public class CompanyTypeConfiguration
{
    /// <summary>
    /// Each ID must be positive for the configuration check to pass.
    /// </summary>
    public int EmployerTypeId { get; set; } = 1;

    public int SafetyVendorTypeId { get; set; } = 2;

    public int QualityControlTypeId { get; set; } = 3;

    public int LodgeTypeId { get; set; } = 4;

    /// <summary>
    /// The list is rebuilt on every read, so it always reflects the current property values.
    /// </summary>
    public List<int> AllValues => [EmployerTypeId, SafetyVendorTypeId, QualityControlTypeId, LodgeTypeId];

    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
