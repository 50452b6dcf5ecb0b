/*
 * Display names for each health check, covering the database, blob storage, queue storage, key
 * vault access, and the partner and member portals.
 */
namespace MemberManager.Common;

public static class HealthCheckNames
{
    public const string Database = "Database";
    public const string AzureBlobStorage = "Azure Blob Storage";
    public const string AzureQueueStorage = "Azure Queue Storage";
    public const string AzureKeyVaultAccess = "Azure Key Vault Access";
    public const string PartnerPortalHealth = "Partner Portal Health";
    public const string MemberPortalHealth = "Member Portal Health";
}
