/*
 * Holds the parameters for a modal that shows one stored document's image, passed in as a data URI
 * string.
 */
using MemberManager.Common;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Shared.Components
{
    public partial class ImageViewerModal : MemberPortalModalComponentBase
    {
        [Parameter] public StoredDocumentDto StoredDocument { get; set; } = null!;
        [Parameter] public string Base64Image { get; set; } = null!;
    }
}
