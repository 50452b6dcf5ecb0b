/*
 * Renders a file picker with a drop zone on wider screens and a full-width button on narrow ones,
 * checks each picked file's count, size and type, and shows what was picked in a list with view
 * and remove buttons. In single mode the selection lives in File and in multiple mode in Files;
 * the component reassigns both itself and reports changes to the parent through its callbacks. The
 * layout methods reach the same select button and InputFile, tied together through FileId. The
 * InputFile change event runs OnInputFileChangedInternalAsync, and each row of the list calls
 * OpenDocumentAsync or RemoveDocumentAsync for its own file. OnParametersSet may rewrite
 * AcceptTypes before each render.
 */
using MemberManager.Blazor.Shared.Components.Dialogs;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class FileDragAndDropInput : MemberManagerComponentBase
{
    /// <summary>
    /// SVG path markup passed as the Icon or StartIcon string of the select, view and remove
    /// buttons.
    /// </summary>
    private const string UploadIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19.35 10.04C18.67 6.59 15.64 4 12 4 9.11 4 6.6 5.64 5.35 8.04 2.34 8.36 0 10.91 0 14c0 3.31 2.69 6 6 6h13c2.76 0 5-2.24 5-5 0-2.64-2.05-4.78-4.65-4.96zM14 13v4h-4v-4H7l5-5 5 5h-3z\"/>";
    private const string ViewIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M19 19H5V5h7V3H5c-1.11 0-2 .9-2 2v14c0 1.1.89 2 2 2h14c1.1 0 2-.9 2-2v-7h-2v7zM14 3v2h3.59l-9.83 9.83 1.41 1.41L19 6.41V10h2V3h-7z\"/>";
    private const string DeleteIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M6 19c0 1.1.9 2 2 2h8c1.1 0 2-.9 2-2V7H6v12zm2.46-7.12l1.41-1.41L12 12.59l2.12-2.12 1.41 1.41L13.41 14l2.12 2.12-1.41 1.41L12 15.41l-2.12 2.12-1.41-1.41L10.59 14l-2.13-2.12zM15.5 4l-1-1h-5l-1 1H5v2h14V4z\"/>";

    /// <summary>
    /// Lowercase hex digits with the hyphens removed, so each instance has its own element id, for
    /// example "fileInput-" followed by 32 characters.
    /// </summary>
    private readonly string uniqueGuid = Guid.NewGuid().ToString().ToLower().Replace("-", string.Empty);
    /// <summary>
    /// Set only by the reference capture on the desktop InputFile; the mobile input is not
    /// captured.
    /// </summary>
    private InputFile inputFile = null!;
    /// <summary>
    /// Extra CSS class on the drop zone: "drag-enter" while something is dragged over it, and null
    /// again after leave, end or drop.
    /// </summary>
    private string? dragEnterStyle;
    private string FileId => "fileInput-" + uniqueGuid;

    public const string AllImagesType = "image/*";
    /// <summary>
    /// 3 × 1024 × 1024 bytes. It is the per-file limit when files are picked and the largest stream
    /// allowed when a file is read for viewing.
    /// </summary>
    public static long MaximumFileSize => 3145728; // 3MB

    /// <summary>
    /// Holds the selection in single mode; the component clears or replaces it itself when a file
    /// is picked or removed.
    /// </summary>
    [Parameter] public IBrowserFile? File { get; set; }

    /// <summary>
    /// Holds the selection in multiple mode; each pick replaces it, and each remove sets it to a
    /// new list.
    /// </summary>
    [Parameter] public IEnumerable<IBrowserFile>? Files { get; set; }

    [Parameter] public EventCallback<IEnumerable<IBrowserFile>> OnFilesSelectionChanged { get; set; }

    [Parameter] public EventCallback<IBrowserFile?> OnFileSelectionChanged { get; set; }

    [Parameter] public EventCallback<IBrowserFile?> OnFileRemoved { get; set; }

    [Parameter] public bool AllowMultipleFiles { get; set; }

    [Parameter] public string[] AcceptTypes { get; set; } = { AllImagesType, ".pdf" };

    [Parameter] public string ButtonText { get; set; } = "Select Document";

    [Parameter] public string SubText { get; set; } = "Drag and drop or click the button";
    
    [Parameter] public string MobileSubText { get; set; } = "Tap the button to select a file";
    
    [Parameter] public bool AllowAllFileTypes { get; set; }

    [Parameter] public bool Disabled { get; set; }

    [Parameter] public bool ShowFileSelectionList { get; set; } = true;

    [Parameter] public bool ShowViewButton { get; set; } = true;

    [Parameter] public bool ShowDeleteButton { get; set; } = true;

    [Inject] private ILogger<FileDragAndDropInput> Logger { get; set; } = null!;

    protected override void OnParametersSet()
    {
        base.OnParametersSet();
        if (AllowAllFileTypes)
        {
            var tempAcceptTypes = new List<string> { AllImagesType };
            tempAcceptTypes.AddRange(DocumentTypeLookup.AllFileExtensions);

            AcceptTypes = tempAcceptTypes.ToArray();
        }
    }

    /// <summary>
    /// Gives the list to render. It is null when neither File nor Files is set; in single mode it
    /// is a one-item list around File, and in multiple mode it is Files as it stands.
    /// </summary>
    private IEnumerable<IBrowserFile>? FileSelection
    {
        get
        {
            if (Files == null && File == null)
            {
                return null;
            }
            
            if (!AllowMultipleFiles)
            {
                return new List<IBrowserFile> { File! };
            }

            return Files;
        }
    }

    /// <summary>
    /// Handles the InputFile change event, branching on AllowMultipleFiles; state is changed and
    /// the parent is told only when a selection gets through the checks.
    /// </summary>
    private async Task OnInputFileChangedInternalAsync(InputFileChangeEventArgs changeEvent)
    {
        if (AllowMultipleFiles)
        {
            // A pick of more than 10 files is refused as a whole, and Files and the parent stay
            // unchanged.
            if (changeEvent.FileCount > 10)
            {
                ToastService.ShowWarning("No more than 10 files can be selected at once");
                return;
            }
            // The count check above keeps the number of files within the limit passed here.
            var loadedFiles = changeEvent.GetMultipleFiles(10).ToList();
            // Example: picks of 1 MB, 4 MB and 5 MB keep only the 1 MB file, and the warning reads
            // "b.pdf and c.pdf dropped because they were too large".
            var filesToAttach = loadedFiles.Where(f => f.Size <= MaximumFileSize).ToList();
            var filesTooBig = loadedFiles.Where(f => f.Size > MaximumFileSize).ToList();
            if (loadedFiles.Any(f => f.Size > MaximumFileSize))
            {
                var filesTooBigNames = string.Join(" and ", filesTooBig.Select(f => f.Name));
                ToastService.ShowWarning($"{filesTooBigNames} dropped because {(filesTooBig.Count > 1 ? "they were" : "it was")} too large");
            }

            // Replaces the earlier selection instead of adding to it, and the parent gets only the
            // files that passed the size check.
            Files = filesToAttach;
            await OnFilesSelectionChanged.InvokeAsync(filesToAttach);
        }
        else
        {
            // The content type check runs only in single mode. A refused type shows a message box
            // listing AcceptTypes and keeps the earlier File.
            if (!AcceptedFileMimeTypes.Contains(changeEvent.File.ContentType))
            {
                var acceptedTypes = string.Join(", ", AcceptTypes);
                await DialogService.ShowMessageBox("Selected File Type Not Accepted",
                    $"The file type that you have supplied is not one of the accepted file types. You have provided a {changeEvent.File.ContentType} type. Accepted types are {acceptedTypes}. Please select a different file.");
                return;
            }
            
            // Cleared before the size check, so an oversized file also drops the earlier
            // selection, and OnFileSelectionChanged is not raised in that case.
            File = null;
            if (changeEvent.File.Size > MaximumFileSize)
            {
                ToastService.ShowWarning($"{changeEvent.File.Name} is too large");
            }
            else
            {
                File = changeEvent.File;
                await OnFileSelectionChanged.InvokeAsync(File);
            }
        }
    }

    /// <summary>
    /// Reads the whole file into memory through a stream limited to MaximumFileSize, stops with an
    /// error toast if the file has no bytes, then picks a viewer by the type DocumentTypeLookup
    /// derives from the file name.
    /// </summary>
    private async Task OpenDocumentAsync(IBrowserFile file)
    {
        await using var fileStream = file.OpenReadStream(MaximumFileSize);
        await using var memoryStream = new MemoryStream();
        await fileStream.CopyToAsync(memoryStream);
        memoryStream.Seek(0, SeekOrigin.Begin);
        var fileBytes = memoryStream.ToArray();
        if (fileBytes.Length == 0)
        {
            ToastService.ShowError("This file has no content and cannot be viewed.");
            return;
        }
        
        var fileType = DocumentTypeLookup.GetDocumentTypeFromFileName(file.Name);
        if (fileType == "Image")
        {
            // Images open in ImageViewerModal as a data URI; the "image/png" media type is used
            // whatever the file's extension is.
            await DialogService.OpenAsync<ImageViewerModal>(new Dictionary<string, object?>
            {
                {nameof(ImageViewerModal.StoredDocument), new StoredDocumentDto
                {
                    DocumentFileName = file.Name,
                    DocumentType = fileType,
                    DocumentSizeInBytes = file.Size
                }},
                {nameof(ImageViewerModal.Base64Image), FileUtils.ConvertFileDataToDataUri(fileBytes, "image/png")}
            }, new DialogOptions { NoHeader = false });
            return;
        }
        
        // Any other type is passed with the MIME type derived from its name to
        // FileUtils.OpenFileAsync.
        var fileMimeType = DocumentTypeLookup.GetMimeTypeFromFileName(file.Name);
        await FileUtils.OpenFileAsync(fileMimeType, fileBytes);
    }

    /// <summary>
    /// In single mode it clears File and raises OnFileRemoved with null, because File has already
    /// been cleared. In multiple mode it rebuilds Files without the file, then raises OnFileRemoved
    /// with that file, then OnFilesSelectionChanged with the remaining list.
    /// </summary>
    private async Task RemoveDocumentAsync(IBrowserFile file)
    {
        if (!AllowMultipleFiles)
        {
            
            File = null;
            await OnFileRemoved.InvokeAsync(File);
            return;
        }
        
        // A row, and so this call, only exists while FileSelection, and in multiple mode Files, is
        // not null.
        var files = Files!.ToList();
        // List.Remove takes out only the first entry equal to this file by the list's default
        // equality.
        files.Remove(file);
        Files = files;
        await OnFileRemoved.InvokeAsync(file);
        await OnFilesSelectionChanged.InvokeAsync(Files);
    }

    /// <summary>
    /// The first MudHidden, inverted, shows the mobile area only at MdAndDown, and the second hides
    /// the desktop area at those sizes. The file list is shared by both and appears only when it is
    /// enabled and has at least one entry.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBreakpointProvider>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudHidden>(2);
            content.AddAttribute(3, "Breakpoint", Breakpoint.MdAndDown);
            content.AddAttribute(4, "Invert", true);
            content.AddAttribute(5, "ChildContent", (RenderFragment)BuildMobileArea);
            content.CloseComponent();

            content.OpenComponent<MudHidden>(6);
            content.AddAttribute(7, "Breakpoint", Breakpoint.MdAndDown);
            content.AddAttribute(8, "ChildContent", (RenderFragment)BuildDesktopArea);
            content.CloseComponent();

            if (ShowFileSelectionList && FileSelection != null && FileSelection.Any())
            {
                content.OpenComponent<MudStack>(9);
                content.AddAttribute(10, "Spacing", 0);
                content.AddAttribute(11, "ChildContent", (RenderFragment)BuildFileSelectionList);
                content.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The mobile area has no drop zone, only the subtext, a full-width button and an InputFile
    /// that is not captured.
    /// </summary>
    private void BuildMobileArea(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.OpenComponent<MudStack>(1);
        builder.AddAttribute(2, "Spacing", 1);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            BuildSubText(stack, MobileSubText);
            BuildSelectButton(stack, fullWidth: true);
            // When Disabled, no InputFile is rendered, so the label button has no input to open.
            if (!Disabled)
            {
                BuildInputFile(stack, "drag-drop-input-mobile", captureReference: false);
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// The desktop area wraps the button and the input in a MudPaper drop zone. Each drag handler
    /// is an EventCallback bound to this component, so the component re-renders after it and the
    /// zone's class follows dragEnterStyle.
    /// </summary>
    private void BuildDesktopArea(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.OpenComponent<MudStack>(1);
        builder.AddAttribute(2, "Spacing", 1);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            BuildSubText(stack, SubText);

            stack.OpenComponent<MudPaper>(10);
            stack.AddAttribute(11, "ondragenter", EventCallback.Factory.Create<DragEventArgs>(this, () => dragEnterStyle = "drag-enter"));
            stack.AddAttribute(12, "ondragleave", EventCallback.Factory.Create<DragEventArgs>(this, () => dragEnterStyle = null));
            stack.AddAttribute(13, "ondragend", EventCallback.Factory.Create<DragEventArgs>(this, () => dragEnterStyle = null));
            stack.AddAttribute(14, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, () => dragEnterStyle = null));
            // Gives "drag-drop-zone drag-enter" during a drag and "drag-drop-zone " otherwise.
            stack.AddAttribute(15, "Class", "drag-drop-zone " + dragEnterStyle);
            stack.AddAttribute(16, "ChildContent", (RenderFragment)(paper =>
            {
                BuildSelectButton(paper, fullWidth: false);
                if (!Disabled)
                {
                    BuildInputFile(paper, "drag-drop-input", captureReference: true);
                }
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    private static void BuildSubText(RenderTreeBuilder builder, string text)
    {
        builder.OpenComponent<MudText>(0);
        builder.AddAttribute(1, "Typo", Typo.body1);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(0, text)));
        builder.CloseComponent();
    }

    /// <summary>
    /// The button is rendered as a label whose for attribute is FileId, so clicking it opens the
    /// InputFile that carries that id.
    /// </summary>
    private void BuildSelectButton(RenderTreeBuilder builder, bool fullWidth)
    {
        builder.OpenComponent<MudButton>(0);
        builder.AddAttribute(1, "HtmlTag", "label");
        if (fullWidth)
        {
            builder.AddAttribute(2, "FullWidth", true);
        }
        builder.AddAttribute(3, "Variant", Variant.Filled);
        builder.AddAttribute(4, "Color", Color.Primary);
        builder.AddAttribute(5, "Disabled", Disabled);
        builder.AddAttribute(6, "StartIcon", UploadIcon);
        builder.AddAttribute(7, "for", FileId);
        builder.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddContent(0, ButtonText)));
        builder.CloseComponent();
    }

    private void BuildInputFile(RenderTreeBuilder builder, string cssClass, bool captureReference)
    {
        builder.OpenComponent<InputFile>(0);
        builder.AddAttribute(1, "id", FileId);
        builder.AddAttribute(2, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, OnInputFileChangedInternalAsync));
        if (AllowMultipleFiles)
        {
            builder.AddAttribute(3, "multiple", true);
        }
        builder.AddAttribute(4, "class", cssClass);
        builder.AddAttribute(5, "accept", string.Join(",", AcceptTypes));
        if (captureReference)
        {
            builder.AddComponentReferenceCapture(6, value => inputFile = (InputFile)value);
        }
        builder.CloseComponent();
    }

    /// <summary>
    /// Each row shows the name and a readable size on the left and the action buttons on the right.
    /// Every lambda captures the loop's own file, so each button acts on its row's file.
    /// </summary>
    private void BuildFileSelectionList(RenderTreeBuilder builder)
    {
        foreach (var file in FileSelection!)
        {
            builder.OpenComponent<MudStack>(0);
            builder.AddAttribute(1, "Row", true);
            builder.AddAttribute(2, "Justify", (Justify?)Justify.SpaceBetween);
            builder.AddAttribute(3, "Class", "py-1");
            builder.AddAttribute(4, "Spacing", 1);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<MudStack>(0);
                row.AddAttribute(1, "Spacing", 0);
                row.AddAttribute(2, "ChildContent", (RenderFragment)(details =>
                {
                    details.OpenComponent<MudText>(0);
                    details.AddAttribute(1, "Typo", Typo.body2);
                    details.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, file.Name)));
                    details.CloseComponent();

                    details.OpenComponent<MudText>(3);
                    details.AddAttribute(4, "Typo", Typo.body2);
                    details.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, FileUtils.ConvertFileSizeToHumanReadable(file.Size))));
                    details.CloseComponent();
                }));
                row.CloseComponent();

                row.OpenComponent<MudSpacer>(3);
                row.CloseComponent();

                row.OpenComponent<MudStack>(4);
                row.AddAttribute(5, "Row", true);
                row.AddAttribute(6, "Spacing", 1);
                row.AddAttribute(7, "Justify", (Justify?)Justify.SpaceBetween);
                row.AddAttribute(8, "Class", "align-self-center");
                row.AddAttribute(9, "ChildContent", (RenderFragment)(actions =>
                {
                    if (ShowViewButton)
                    {
                        // Sequences 0 and 10 keep the ranges that BuildActionButton uses, sequence
                        // to sequence+2, apart for the two buttons.
                        BuildActionButton(actions, 0, "View selected document", Color.Secondary, ViewIcon,
                            EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDocumentAsync(file)));
                    }

                    if (ShowDeleteButton)
                    {
                        BuildActionButton(actions, 10, "Clear selected document", Color.Error, DeleteIcon,
                            EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveDocumentAsync(file)));
                    }
                }));
                row.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Uses sequence, sequence+1 and sequence+2, so callers must space their sequence numbers at
    /// least three apart.
    /// </summary>
    private static void BuildActionButton(RenderTreeBuilder builder, int sequence, string tooltip, Color color, string icon, EventCallback<MouseEventArgs> onClick)
    {
        builder.OpenComponent<MudTooltip>(sequence);
        builder.AddAttribute(sequence + 1, "Text", tooltip);
        builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudIconButton>(0);
            content.AddAttribute(1, "Variant", Variant.Filled);
            content.AddAttribute(2, "ButtonType", ButtonType.Button);
            content.AddAttribute(3, "Color", color);
            content.AddAttribute(4, "Size", Size.Small);
            content.AddAttribute(5, "Class", "align-self-center");
            content.AddAttribute(6, "Icon", icon);
            content.AddAttribute(7, "OnClick", onClick);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
