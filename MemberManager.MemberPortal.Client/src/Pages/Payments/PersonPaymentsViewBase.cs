/*
 * Base class for components that show payment rows, taking the rows and a per-row edit callback
 * from their parent.
 */
using MemberManager.Data.DataContracts.Accounting;
using MemberManager.MemberPortal.Client.Shared;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Pages.Payments;

public abstract class PersonPaymentsViewBase : MemberPortalComponentBase
{
    [Parameter, EditorRequired]
    public IEnumerable<PersonPaymentListItem> Items { get; set; } = default!;
    
    [Parameter, EditorRequired]
    public EventCallback<PersonPaymentListItem> OnEdit { get; set; } = default!;
}
