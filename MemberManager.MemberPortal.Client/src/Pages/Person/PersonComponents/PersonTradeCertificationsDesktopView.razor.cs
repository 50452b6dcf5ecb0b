using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Data.DataContracts.Person;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public partial class PersonTradeCertificationsDesktopView : PersonTradeCertificationViewBase
{
}
