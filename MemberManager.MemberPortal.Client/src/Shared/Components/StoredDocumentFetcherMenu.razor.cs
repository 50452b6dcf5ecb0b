/*
 * Downloads a chosen document's bytes through the download service, then either shows them in an
 * image viewer modal or hands them to the browser as a file. The loading indicator is set before
 * the download and cleared on every exit path.
 */
using MudBlazor;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MemberManager.DataContracts;
using MemberManager.Blazor.Shared;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using MemberManager.Blazor.Shared.Components.Dialogs;

namespace MemberManager.MemberPortal.Client.Shared.Components
{
    public partial class StoredDocumentFetcherMenu : MemberPortalComponentBase
    {
        private MudMenu menu = null!;
        [Parameter] public List<ListItemDocumentDescriptor>? Documents { get; set; }
        [Parameter] public string Text { get; set; } = "Documents";

        private async Task OpenDocumentAsync(ListItemDocumentDescriptor document)
        {
            SetLoadingActive();

            var documentData = await StoredDocumentDownloadService.DownloadDocumentAsync(document.StoredDocumentId);
            // An empty result counts as a failed download, so loading is cleared before the error
            // toast and the early return.
            if (!documentData.Any())
            {
                SetLoadingInactive();

                ToastService.ShowError("There was a problem retrieving the selected file.");

                return;
            }

            // Only the type string "Image" opens the modal, with the bytes wrapped as an image/png
            // data URI for its Base64Image parameter.
            if (document.StoredDocument.DocumentType == "Image")
            {
                await DialogService.OpenAsync<ImageViewerModal>(new Dictionary<string, object>
                {
                    { "StoredDocument", document.StoredDocument },
                    { "Base64Image", FileUtils.ConvertFileDataToDataUri(documentData, "image/png") },

                }, true, false);
            }
            else
            {
                // Other types are saved under their stored file name, with a MIME type looked up
                // from that name.
                await FileUtils.DownloadFileAsync(DocumentTypeLookup.GetMimeTypeFromFileName(document.StoredDocument.DocumentFileName), documentData, document.StoredDocument.DocumentFileName);
            }

            SetLoadingInactive();
        }
    }
}
