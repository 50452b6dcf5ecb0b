using MemberManager.Data.DataContracts.Web;
using MemberManager.DataContracts;

namespace MemberManager.Blazor.Shared.Extensions;

/// <summary>
/// Defines extension methods for the server DTO:  RegistrantTradeDto.
/// </summary>
public static class RegistrantTradesExtensions
{
    /// <summary>
    /// Builds a list of document menu items for the registrant trade record to be processed by the data grids.
    /// </summary>
    /// <param name="registrantTrade"></param>
    /// <returns></returns>
    public static List<ListItemDocumentDescriptor> BuildDocumentMenuItems(this RegistrantTradeDto registrantTrade)
    {
        var documentMenuItems = new List<ListItemDocumentDescriptor>();

        // The flag alone decides whether the document and id are read, so they must be set
        // whenever it is true or .Value throws.
        if (registrantTrade.HasJourneymanDocument)
        {
            documentMenuItems.Add(new ListItemDocumentDescriptor
            {
                StoredDocument = registrantTrade.JourneymanFileDocument!,
                StoredDocumentId = registrantTrade.JourneymanFileStoredDocumentId!.Value,
                Label = "Journeyperson File"
            });
        }

        // Order and labels match the person trade menu so both grids list documents the same way.
        if (registrantTrade.HasRedSealDocument)
        {
            documentMenuItems.Add(new ListItemDocumentDescriptor
            {
                StoredDocument = registrantTrade.RedSealFileDocument!,
                StoredDocumentId = registrantTrade.RedSealFileStoredDocumentId!.Value,
                Label = "Red Seal File"
            });
        }

        return documentMenuItems;
    }
}
