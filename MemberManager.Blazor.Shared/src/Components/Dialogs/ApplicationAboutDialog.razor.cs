using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.Reflection;

namespace MemberManager.Blazor.Shared.Components.Dialogs;

public class ApplicationAboutDialog : ComponentBase
{
    private readonly Assembly assembly = Assembly.GetEntryAssembly();

    /// <summary>
    /// Takes the Product value of the first AssemblyProductAttribute found. If the assembly has
    /// none, the result is an empty string, so the header reads just "About " and the logo's alt
    /// text is empty.
    /// </summary>
    private string ProductName
    {
        get
        {
            var retVal = string.Empty;

            var attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attributes.Length > 0)
            {
                retVal = ((AssemblyProductAttribute)attributes[0]).Product;
            }

            return retVal;
        }
    }

    private string Copyright
    {
        get
        {
            var retVal = "RALVIRIA Technologies Ltd.";

            var attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length > 0)
            {
                retVal = ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }

            return retVal;
        }
    }

    /// <summary>
    /// Cascaded by the MudBlazor dialog host. Close relies on it, so if this component is rendered
    /// outside a dialog, the property stays null.
    /// </summary>
    [CascadingParameter]
    public MudDialogInstance DialogInstance { get; set; }

    /// <summary>
    /// Whether this is blank or whitespace decides the layout. Blank gives the text header.
    /// Non-blank drops the header and places the image first in the content stack.
    /// </summary>
    [Parameter]
    public string ProductLogoUrl { get; set; }

    private bool IsClosing { get; set; }
    /// <summary>
    /// Closes the hosting dialog without passing any result data back to the caller.
    /// </summary>
    private void Close()
    {
        IsClosing = true;
        DialogInstance.Close();
    }

    /// <summary>
    /// Sequence numbers are fixed per source position, including inside the conditional branches,
    /// so Blazor's diff can match elements between renders when the logo switches on or off.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<MudCard>(2);
            contentBuilder.AddAttribute(3, "Elevation", 3);
            contentBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                // This check and the one inside the stack test the same condition with opposite
                // results, so the header and the logo never render together.
                if (string.IsNullOrWhiteSpace(ProductLogoUrl))
                {
                    cardBuilder.OpenComponent<MudCardHeader>(5);
                    cardBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(headerBuilder =>
                    {
                        headerBuilder.OpenComponent<MudText>(7);
                        headerBuilder.AddAttribute(8, "Typo", Typo.h6);
                        headerBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(10, "About ");
                            textBuilder.AddContent(11, ProductName);
                        }));
                        headerBuilder.CloseComponent();
                    }));
                    cardBuilder.CloseComponent();
                }

                cardBuilder.OpenComponent<MudCardContent>(12);
                cardBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(cardContentBuilder =>
                {
                    cardContentBuilder.OpenComponent<MudStack>(14);
                    cardContentBuilder.AddAttribute(15, "Spacing", 3);
                    cardContentBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(stackBuilder =>
                    {
                        if (!string.IsNullOrWhiteSpace(ProductLogoUrl))
                        {
                            stackBuilder.OpenComponent<MudImage>(17);
                            stackBuilder.AddAttribute(18, "Src", ProductLogoUrl);
                            stackBuilder.AddAttribute(19, "Alt", ProductName);
                            stackBuilder.AddAttribute(20, "Width", (int?)400);
                            stackBuilder.AddAttribute(21, "ObjectPosition", ObjectPosition.Center);
                            stackBuilder.AddAttribute(22, "ObjectFit", ObjectFit.Contain);
                            stackBuilder.AddAttribute(23, "Fluid", true);
                            stackBuilder.CloseComponent();
                        }

                        stackBuilder.OpenComponent<MudText>(24);
                        stackBuilder.AddAttribute(25, "Typo", Typo.body1);
                        stackBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(27, "Version ");
                            textBuilder.AddContent(28, assembly.GetName().Version);
                        }));
                        stackBuilder.CloseComponent();
                        // A literal newline between the two text components adds only whitespace
                        // to the generated HTML.
                        stackBuilder.AddMarkupContent(29, "\n");
                        stackBuilder.OpenComponent<MudText>(30);
                        stackBuilder.AddAttribute(31, "Typo", Typo.body1);
                        stackBuilder.AddAttribute(32, "ChildContent", (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(33, Copyright);
                        }));
                        stackBuilder.CloseComponent();
                    }));
                    cardContentBuilder.CloseComponent();
                }));
                cardBuilder.CloseComponent();
            }));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(34, "DialogActions", (RenderFragment)(actionsBuilder =>
        {
            actionsBuilder.OpenComponent<MudButton>(35);
            actionsBuilder.AddAttribute(36, "Variant", Variant.Filled);
            actionsBuilder.AddAttribute(37, "Color", Color.Dark);
            actionsBuilder.AddAttribute(38, "ButtonType", ButtonType.Button);
            // The callback is created with this component as its receiver, so the component
            // re-renders after Close runs.
            actionsBuilder.AddAttribute(39, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            actionsBuilder.AddAttribute(40, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddContent(41, "Close");
            }));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
