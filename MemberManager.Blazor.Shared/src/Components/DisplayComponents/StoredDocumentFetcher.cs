/*
 * Renders an "Open Document" button with a tooltip that downloads a stored document and presents
 * it. Without Text it is an icon-only MudIconButton; with Text it is a MudButton carrying the same
 * icon as a start icon. Both forms call OpenDocumentAsync and are disabled while loading or when
 * the document or its id is missing. OpenDocumentAsync checks its inputs and downloads the bytes
 * through IStoredDocumentDownloadService. It then shows images in an ImageViewerModal and hands
 * every other type to FileUtils to open.
 */
using RALVIRIA.Core.Exceptions;
using MemberManager.Blazor.Shared.Components.Dialogs;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.Services;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.DisplayComponents;

public class StoredDocumentFetcher : MemberManagerComponentBase
{
	/// <summary>
	/// SVG path markup passed as the Icon or StartIcon value of both button forms.
	/// </summary>
	private const string OpenDocumentIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 19H5V5h7V3H5c-1.11 0-2 .9-2 2v14c0 1.1.89 2 2 2h14c1.1 0 2-.9 2-2v-7h-2v7zM14 3v2h3.59l-9.83 9.83 1.41 1.41L19 6.41V10h2V3h-7z\"/>";

	protected override void BuildRenderTree(RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<MudTooltip>(0);
		__builder.AddComponentParameter(1, "Text", "Open Document");
		__builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(tooltipBuilder =>
		{
			// Computed inside the tooltip fragment, so every render reads the current loading
			// state and parameters.
			var disabled = IsLoading || StoredDocument is null || !StoredDocumentId.HasValue;
			var onClick = EventCallback.Factory.Create<MouseEventArgs>(this, OpenDocumentAsync);

			if (string.IsNullOrWhiteSpace(Text))
			{
				tooltipBuilder.OpenComponent<MudIconButton>(3);
				tooltipBuilder.AddComponentParameter(4, "Variant", Variant.Filled);
				tooltipBuilder.AddComponentParameter(5, "Disabled", disabled);
				tooltipBuilder.AddComponentParameter(6, "ButtonType", ButtonType.Button);
				tooltipBuilder.AddComponentParameter(7, "Color", Color.Secondary);
				tooltipBuilder.AddComponentParameter(8, "Size", ButtonSize);
				tooltipBuilder.AddComponentParameter(9, "Class", "align-self center");
				tooltipBuilder.AddComponentParameter(10, "Icon", OpenDocumentIcon);
				tooltipBuilder.AddComponentParameter(11, "OnClick", onClick);
				tooltipBuilder.CloseComponent();
				return;
			}

			tooltipBuilder.OpenComponent<MudButton>(12);
			tooltipBuilder.AddComponentParameter(13, "Variant", Variant.Filled);
			tooltipBuilder.AddComponentParameter(14, "Disabled", disabled);
			tooltipBuilder.AddComponentParameter(15, "ButtonType", ButtonType.Button);
			tooltipBuilder.AddComponentParameter(16, "Color", Color.Secondary);
			tooltipBuilder.AddComponentParameter(17, "Size", ButtonSize);
			tooltipBuilder.AddComponentParameter(18, "Class", "align-self center");
			tooltipBuilder.AddComponentParameter(19, "StartIcon", OpenDocumentIcon);
			tooltipBuilder.AddComponentParameter(20, "OnClick", onClick);
			tooltipBuilder.AddComponentParameter(21, "ChildContent", (RenderFragment)(buttonBuilder =>
			{
				buttonBuilder.AddContent(22, Text);
			}));
			tooltipBuilder.CloseComponent();
		}));
		__builder.CloseComponent();
	}

	[Inject]
	private IStoredDocumentDownloadService StoredDocumentDownloadService { get; set; }

	[Parameter]
	public Guid? StoredDocumentId { get; set; }

	[Parameter]
	public StoredDocumentDto? StoredDocument { get; set; }

	[Parameter]
	public string? Text { get; set; }

	[Parameter]
	public Size ButtonSize { get; set; }

	private async Task OpenDocumentAsync()
    {
        // Reached if the handler runs while the id is null; the error goes to the shared
        // ErrorHandler rather than being thrown.
        if (StoredDocumentId == null)
        {
            await ErrorHandler.ProcessErrorAsync(new ArgumentNullException(nameof(StoredDocumentId), "StoredDocumentId has not been set."));
            return;
        }

		// The null-forgiving operator relies on the button being disabled while StoredDocument is
		// null. Archived documents stop here with a message and are not downloaded.
		if (StoredDocument!.IsArchived)
        {
            await DialogService.ShowMessageBox("Cannot fetch document", "Sorry, this document has been archived and cannot be viewed.");
            return;
        }

		ToastService.ShowInfo("Loading " + StoredDocument!.DocumentFileName);
		try
		{
            // The inner try handles only ResourceNotFoundException by showing its message; other
            // exceptions pass out, and the outer finally clears the loading state on every path.
            try
            {
                SetLoadingActive();
                var fileData = await StoredDocumentDownloadService.DownloadDocumentAsync(StoredDocumentId.Value);
                // Loading is cleared right after the download, before the dialog or file handling
                // below is awaited; the finally repeats the call for paths that skip this line,
                // such as an exception thrown by the download.
                SetLoadingInactive();

                // An empty byte array is reported in an error toast, and nothing is opened.
                if (fileData.Length == 0)
                {
                    ToastService.ShowError("No data returned from the server for the requested file.");
                    return;
                }

                // Only the exact DocumentType "Image" takes the viewer path. The bytes become a
                // data URI labelled image/png whatever the stored format, and the method returns
                // without calling OpenFileAsync.
                if (StoredDocument.DocumentType == "Image")
                {
	                await DialogService.OpenAsync<ImageViewerModal>(new Dictionary<string, object?>
	                {
	                    { nameof(ImageViewerModal.StoredDocument), StoredDocument },
	                    { nameof(ImageViewerModal.Base64Image), FileUtils.ConvertFileDataToDataUri(fileData, "image/png") }
	                }, DialogOptionsFactory.MediumCenter);
                    return;
                }

                // Every other type is opened with a MIME type looked up from the document's file
                // name.
                await FileUtils.OpenFileAsync(DocumentTypeLookup.GetMimeTypeFromFileName(StoredDocument!.DocumentFileName), fileData);
            }
            catch (ResourceNotFoundException e)
            {
                await DialogService.ShowMessageBox("Download failed", e.Message);
            }
        }
		finally
		{
			SetLoadingInactive();
		}
    }
}
