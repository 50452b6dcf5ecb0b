// Stand-in for the member portal's server: stored files (StoredDocumentClient).

using MemberManager.Common;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET storeddocuments/{id}/contents</c>: a stored file's bytes; and the helpers the routes
/// use to describe and keep stored files.
/// </summary>
public static class StoredDocumentRoutes
{
    public static void MapStoredDocumentRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("storeddocuments/{id:guid}/contents", (Guid id, Account account, ServerState state) =>
            state.StoredDocuments.TryGetValue(id, out var document)
                ? Results.File(document.DocumentData, DocumentTypeLookup.GetMimeTypeFromFileName(document.DocumentFileName), document.DocumentFileName)
                : throw new ApiException(StatusCodes.Status404NotFound, "There is no such document."));
    }

    /// <summary>
    /// The stored file's description without its bytes, as DTOs carry it; null without one.
    /// </summary>
    public static StoredDocumentDto? DescribeDocument(this ServerState state, Guid? id)
    {
        if (id is null || !state.StoredDocuments.TryGetValue(id.Value, out var document))
        {
            return null;
        }
        var description = document.Clone();
        description.DocumentData = null!;
        return description;
    }

    /// <summary>
    /// Keeps an uploaded file with its description and answers its new id.
    /// </summary>
    public static async Task<Guid> StoreDocumentAsync(this ServerState state, IFormFile file, StoredDocumentDto? description)
    {
        using var memoryStream = new MemoryStream();
        await file.CopyToAsync(memoryStream);
        var id = Guid.NewGuid();
        state.StoredDocuments[id] = new StoredDocumentDto
        {
            DocumentData = memoryStream.ToArray(),
            DocumentFileName = file.FileName,
            DocumentType = description?.DocumentType ?? DocumentTypeLookup.GetDocumentTypeFromFileName(file.FileName),
            DocumentSizeInBytes = file.Length,
        };
        return id;
    }
}
