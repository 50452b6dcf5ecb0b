using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.AspNetCore.Components;

namespace MemberManager.Blazor.Shared.Components;

/// <summary>
/// Defines a component for containing the global unhandled exception process pipeline.
/// </summary>
public partial class ErrorHandler : ComponentBase
{
    /// <summary>
    /// The global error handler service instance injected from the .NET runtime.
    /// </summary>
    [Inject]
    public IErrorHandler ErrorHandlerService { get; set; } = default!;

    /// <summary>
    /// The child content wrapped by this component.
    /// </summary>
    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// Processes the unhandled exception using the error handler service, if the exception is not null.
    /// </summary>
    /// <param name="exception"></param>
    /// <returns></returns>
    public async Task ProcessErrorAsync(Exception? exception)
    {
        // A null exception is ignored so callers can pass a possibly empty error without checking
        // first.
        if (exception == null)
        {
            return;
        }

        await ErrorHandlerService.ProcessErrorAsync(exception);
    }
}
