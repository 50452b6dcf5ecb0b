/*
 * Safety training provider rows use the shared company list columns unchanged.
 */
namespace MemberManager.Data.DataContracts.Company;

public class SafetyTrainingProviderListItem : CompanyListItem
{
}
