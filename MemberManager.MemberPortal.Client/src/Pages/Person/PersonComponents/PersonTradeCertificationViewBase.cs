/*
 * Base for the trade-certification views: the desktop view inherits it, so the parent component
 * must pass both required parameters, the person's certifications and the certification types.
 */
using MemberManager.Data.DataContracts.Person;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using MemberManager.MemberPortal.Client.Shared;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonTradeCertificationViewBase : MemberPortalComponentBase
{
    [Parameter, EditorRequired] public IEnumerable<PersonTradeCertificationDto> TradeCertifications { get; set; }
    [Parameter, EditorRequired] public IEnumerable<TradeCertificationTypeDto> TradeCertificateTypes { get; set; }
}
