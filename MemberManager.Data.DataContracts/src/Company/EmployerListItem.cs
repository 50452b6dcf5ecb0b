/*
 * Employer list rows use the shared company list columns unchanged.
 */
namespace MemberManager.Data.DataContracts.Company;

public class EmployerListItem : CompanyListItem
{
}
