using MemberManager.Data.DataContracts.Person;
using MemberManager.DataContracts;

namespace MemberManager.Blazor.Shared.Extensions;

/// <summary>
/// Defines extension methods for the server DTO:  PersonTradeDto.
/// </summary>
public static class PersonTradesExtensions
{
    /// <summary>
    /// Builds a list of document menu items for the person trade record to be processed by the UI.
    /// </summary>
    /// <param name="personTrade"></param>
    /// <returns></returns>
    public static List<ListItemDocumentDescriptor> BuildDocumentMenuItems(this PersonTradeDto personTrade)
    {
        var documentMenuItems = new List<ListItemDocumentDescriptor>();

        // The Has flag is the only guard here: when it is true the document and its id are assumed
        // set, and a null id makes .Value throw.
        if (personTrade.HasJourneymanDocument)
        {
            documentMenuItems.Add(new ListItemDocumentDescriptor
            {
                StoredDocument = personTrade.JourneymanFileDocument!,
                StoredDocumentId = personTrade.JourneymanFileStoredDocumentId!.Value,
                Label = "Journeyperson File"
            });
        }

        // Journeyperson comes before Red Seal, so menus list them in that order; with neither flag
        // set the list is empty, never null.
        if (personTrade.HasRedSealDocument)
        {
            documentMenuItems.Add(new ListItemDocumentDescriptor
            {
                StoredDocument = personTrade.RedSealFileDocument!,
                StoredDocumentId = personTrade.RedSealFileStoredDocumentId!.Value,
                Label = "Red Seal File"
            });
        }

        return documentMenuItems;
    }
}
