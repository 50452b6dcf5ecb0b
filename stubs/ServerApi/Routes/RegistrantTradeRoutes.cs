// Stand-in for the member portal's server: the registrant's trade record (RegistrantTradesClient).

using MemberManager.Common;
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET RegistrantTrades</c>: the registrant's trade, or 204 when it has none; <c>POST</c> creates
/// and <c>PUT</c> updates it from a multipart form (JsonData, and the certificates as
/// JourneymanBrowserFile and RedSealBrowserFile).
/// </summary>
public static class RegistrantTradeRoutes
{
    public static void MapRegistrantTradeRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("RegistrantTrades", (Account account) =>
            account.RegistrantTrade is null ? Results.NoContent() : NewtonsoftJson.Ok(account.RegistrantTrade));

        app.MapPost("RegistrantTrades", (Account account, ServerState state, HttpRequest request) =>
            SaveAsync(account, state, request, Guid.NewGuid()));

        app.MapPut("RegistrantTrades", (Account account, ServerState state, HttpRequest request) =>
            SaveAsync(account, state, request, account.RegistrantTrade?.RegistrantTradeId
                ?? throw new ApiException(StatusCodes.Status404NotFound, "There is no trade record to update.")));
    }

    private static async Task<IResult> SaveAsync(Account account, ServerState state, HttpRequest request, Guid registrantTradeId)
    {
        if (account.Registrant is not { IsSubmitted: false } registrant)
        {
            throw new ApiException(StatusCodes.Status400BadRequest, "The trade can only be saved on a registration not yet submitted.");
        }
        var form = await request.ReadFormAsync();
        var trade = RegistrantRoutes.ReadJsonData<RegistrantTradeDto>(form);
        trade.RegistrantTradeId = registrantTradeId;
        trade.RegistrantId = registrant.RegistrantId;
        (trade.JourneymanFileStoredDocumentId, trade.JourneymanFileDocument) =
            await StoreAsync(state, form.Files["JourneymanBrowserFile"], trade.JourneymanFileStoredDocumentId, trade.JourneymanFileDocument);
        (trade.RedSealFileStoredDocumentId, trade.RedSealFileDocument) =
            await StoreAsync(state, form.Files["RedSealBrowserFile"], trade.RedSealFileStoredDocumentId, trade.RedSealFileDocument);
        account.RegistrantTrade = trade;
        return NewtonsoftJson.Ok(trade);
    }

    /// <summary>
    /// An uploaded file becomes a new stored document; the record keeps its id and its details
    /// without the data. A document flagged for deletion is dropped; otherwise the record's stays.
    /// </summary>
    private static async Task<(Guid?, StoredDocumentDto?)> StoreAsync(ServerState state, IFormFile? file, Guid? storedDocumentId, StoredDocumentDto? document)
    {
        if (file is null)
        {
            return document?.IsFlaggedForDeletion == true ? (null, null) : (storedDocumentId, document);
        }
        using var data = new MemoryStream();
        await file.CopyToAsync(data);
        var id = Guid.NewGuid();
        state.StoredDocuments[id] = new StoredDocumentDto { DocumentData = data.ToArray(), DocumentFileName = file.FileName, DocumentType = file.ContentType, DocumentSizeInBytes = file.Length };
        return (id, new StoredDocumentDto { DocumentFileName = file.FileName, DocumentType = file.ContentType, DocumentSizeInBytes = file.Length });
    }
}
