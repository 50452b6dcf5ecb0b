/*
 * Runs ErrorHandlerService.ProcessErrorAsync over one exception of each kind and reads back the
 * message box it asked for. A dialog service records the options instead of showing anything. The
 * title must always be System Error, and the text must match the case.
 */
using System.Net;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Models;
using MemberManager.Blazor.Shared.Services.Implementations;
using MemberManager.Common.Exceptions;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging.Abstractions;
using MudBlazor;
using RALVIRIA.Core.Exceptions;

namespace MemberManager.Tests.BlazorShared;

/// <summary>
/// The message box text ErrorHandlerService shows for each kind of exception.
/// </summary>
public class ErrorHandlerServiceTests
{
    // Naming IDialogService again maps its ShowMessageBox to the one declared here.
    private sealed class RecordingDialogService : DialogService, IDialogService
    {
        public MessageBoxOptions? Shown { get; private set; }

        /// <summary>
        /// Keeps the options and answers true, as though the box were confirmed, so the test needs
        /// no rendered dialog.
        /// </summary>
        public new Task<bool?> ShowMessageBox(MessageBoxOptions messageBoxOptions, DialogOptions? options = null)
        {
            Shown = messageBoxOptions;
            return Task.FromResult<bool?>(true);
        }
    }

    /// <summary>
    /// A bare NavigationManager that only fills the service's constructor.
    /// </summary>
    private sealed class NoNavigation : NavigationManager;

    /// <summary>
    /// Most kinds pass their own message through. A failed connection gets a fixed text, and a
    /// ServerApiException built from a response shows its Detail. A DeveloperException and an
    /// unlisted kind such as TimeoutException each get a prefix.
    /// </summary>
    public static TheoryData<Exception, string> Errors => new()
    {
        { new InvalidOperationException("The bid window has closed."), "The bid window has closed." },
        { new HttpRequestException("Connection refused"), "The server is not responding or is unavailable." },
        { new ServerApiException(new ServerErrorResponse { Detail = "Registration is locked." }), "Registration is locked." },
        { new ServerApiException("Failure making a GET request."), "Failure making a GET request." },
        { new ArgumentException("Trade is required."), "Trade is required." },
        { new ExternalWebServiceException("The report service failed.", HttpStatusCode.BadGateway), "The report service failed." },
        { new DeveloperException("Unknown lookup."), "A developer level exception was thrown. Message: Unknown lookup." },
        { new TimeoutException("Too slow."), "Sorry, there was an error: Too slow." },
    };

    [Theory]
    [MemberData(nameof(Errors))]
    public async Task ShowsTheMessageForEachKindOfException(Exception exception, string expectedMessage)
    {
        var dialogs = new RecordingDialogService();
        var service = new ErrorHandlerService(NullLogger<ErrorHandlerService>.Instance, dialogs, new NoNavigation());

        await service.ProcessErrorAsync(exception);

        Assert.Equal("System Error", dialogs.Shown!.Title);
        Assert.Equal(expectedMessage, dialogs.Shown.Message);
    }
}
