/*
 * Declares the two required parameters, the trade list and the trade classification list, that are
 * shared by the person trade views derived from this base component.
 */
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Shared;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.Person.PersonComponents;

public class PersonTradeViewBase : MemberPortalComponentBase
{
    [Parameter, EditorRequired]
    public IEnumerable<PersonTradeDto>? PersonTrades { get; set; }

    [Parameter, EditorRequired]
    public IList<TradeClassificationTypeDto>? TradeClassifications { get; set; }
}
