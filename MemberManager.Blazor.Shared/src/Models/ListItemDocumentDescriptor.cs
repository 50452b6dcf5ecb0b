using MemberManager.Common;

namespace MemberManager.DataContracts;

/// <summary>
/// A stored document offered as an item of a document menu.
/// </summary>
public class ListItemDocumentDescriptor
{
    public StoredDocumentDto StoredDocument { get; set; } = default!;
    public Guid StoredDocumentId { get; set; }
    public string Label { get; set; } = string.Empty;
}
