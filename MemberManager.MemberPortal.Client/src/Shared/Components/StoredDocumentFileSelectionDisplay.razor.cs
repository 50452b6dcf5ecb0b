using MemberManager.Common;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Shared.Components
{
    /// <summary>
    /// Shows the document already stored for a field, opens it, and lets the user flag it for
    /// deletion; the flag is handed to DocumentFlagForDeletionChanged, which marks the saved copy.
    /// </summary>
    public partial class StoredDocumentFileSelectionDisplay : ComponentBase
    {
        [Parameter] public StoredDocumentDto? StoredDocument { get; set; }
        [Parameter] public Guid? StoredDocumentId { get; set; }
        [Parameter] public bool ShowDeleteButton { get; set; }
        [Parameter] public EventCallback<bool> DocumentFlagForDeletionChanged { get; set; }

        private bool isFlaggedForDeletion;

        private async Task ToggleFlagForDeletionAsync()
        {
            isFlaggedForDeletion = !isFlaggedForDeletion;
            await DocumentFlagForDeletionChanged.InvokeAsync(isFlaggedForDeletion);
        }
    }
}
