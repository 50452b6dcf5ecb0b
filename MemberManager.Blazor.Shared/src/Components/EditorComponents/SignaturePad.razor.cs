/*
 * Renders a signature area: a prompt, a fixed 300 by 200 canvas and a Clear button inside a
 * MudPaper. After the first render, the injected canvas utilities are bound to the canvas by its
 * generated id, and any signature bytes they report are forwarded to OnSignatureDataAvailable. A
 * parent holding a reference can read the image with GetSignatureImageBytesAsync or clear it with
 * ClearAsync. Disposing the component disposes the utilities.
 */
using MemberManager.Blazor.Shared.JsInterop;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components.EditorComponents;

public class SignaturePad : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// A new GUID for each instance gives each canvas its own element id, so several pads on one
    /// page bind to their own canvas.
    /// </summary>
    private readonly string canvasId = Guid.NewGuid().ToString();

    [Inject]
    private ICanvasSignaturePadUtils CanvasSignaturePadUtils { get; set; }

    [Parameter]
    public string PromptText { get; set; } = "Please sign here";

    [Parameter]
    public EventCallback<byte[]> OnSignatureDataAvailable { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudPaper>(0);
        builder.AddComponentParameter(1, "Elevation", Elevation);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(paper =>
        {
            paper.OpenComponent<MudGrid>(3);
            paper.AddComponentParameter(4, "Class", "flex-column align-content-center");
            paper.AddComponentParameter(5, "Spacing", 1);
            paper.AddAttribute(6, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(7);
                grid.AddAttribute(8, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudText>(9);
                    item.AddComponentParameter(10, "Typo", Typo.body1);
                    item.AddAttribute(11, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(12, PromptText);
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(14);
                grid.AddComponentParameter(15, "Class", "mb-3");
                grid.AddAttribute(16, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenElement(17, "canvas");
                    item.AddAttribute(18, "id", canvasId);
                    // The width and height attributes set the drawing buffer size, while the style
                    // sets the displayed size. Both are 300 by 200, so strokes are not scaled.
                    item.AddAttribute(19, "width", "300");
                    item.AddAttribute(20, "height", "200");
                    item.AddAttribute(21, "style", "width:300px; height: 200px; border: 1px solid black");
                    item.CloseElement();
                }));
                grid.CloseComponent();

                grid.OpenComponent<MudItem>(23);
                grid.AddAttribute(24, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudButton>(25);
                    item.AddComponentParameter(26, "ButtonType", ButtonType.Button);
                    item.AddComponentParameter(27, "Variant", Variant.Filled);
                    item.AddComponentParameter(28, "Color", Color.Dark);
                    item.AddComponentParameter(29, "Size", Size.Small);
                    item.AddComponentParameter(30, "FullWidth", true);
                    item.AddComponentParameter(
                        31,
                        "OnClick",
                        EventCallback.Factory.Create<MouseEventArgs>(this, ClearAsync)
                    );
                    item.AddAttribute(32, "ChildContent", (RenderFragment)(button =>
                    {
                        // The button label, inserted as raw markup with its surrounding whitespace
                        // as written.
                        button.AddMarkupContent(33, "\r\n                Clear Signature\r\n            ");
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            paper.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Binding waits for the first render because the canvas element must exist in the DOM
        // before the utilities can find it by id. Later renders skip this, so binding happens once
        // per instance.
        if (!firstRender)
        {
            return;
        }

        await CanvasSignaturePadUtils.BindToCanvasAsync(canvasId);
        // The handler is attached after binding and passes each byte array on to the parent's
        // callback unchanged.
        CanvasSignaturePadUtils.OnSignatureDataAvailable = bytes =>
            OnSignatureDataAvailable.InvokeAsync(bytes);
    }

    [Parameter]
    public int Elevation { get; set; }

    [Parameter]
    public EventCallback OnClear { get; set; }

    /// <summary>
    /// Reads the current drawing through the utilities, so a parent can fetch the signature on
    /// demand instead of waiting for the callback.
    /// </summary>
    public async Task<byte[]> GetSignatureImageBytesAsync() =>
        await CanvasSignaturePadUtils.GetImageBytesAsync();

    /// <summary>
    /// Clears the canvas first and then raises OnClear, so the parent's handler runs after the
    /// drawing is gone.
    /// </summary>
    public async Task ClearAsync()
    {
        await CanvasSignaturePadUtils.ClearAsync();
        await OnClear.InvokeAsync();
    }

    /// <summary>
    /// Delegates disposal to the injected utilities' own DisposeAsync and returns its ValueTask
    /// directly.
    /// </summary>
    public ValueTask DisposeAsync()
    {
        GC.SuppressFinalize(this);
        return CanvasSignaturePadUtils.DisposeAsync();
    }
}
