/*
 * Binds a person trade form. ValidateComplexType makes object-graph validation descend into
 * PersonTrade, which starts as a new instance, while the five browser-file slots start null until
 * a file is chosen.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Data.DataContracts.Person;
using Microsoft.AspNetCore.Components.Forms;

namespace MemberManager.MemberPortal.Client.Models.Person;

public class PersonTradeViewModel
{
    [ValidateComplexType]
    public PersonTradeDto PersonTrade { get; set; } = new();
    
    public IBrowserFile AbsaBrowserFile { get; set; }
    public IBrowserFile RedSealBrowserFile { get; set; }
    public IBrowserFile ApprenticeBrowserFile { get; set; }
    public IBrowserFile JourneymanBrowserFile { get; set; }
    public IBrowserFile GradeCBrowserFile { get; set; }
}
