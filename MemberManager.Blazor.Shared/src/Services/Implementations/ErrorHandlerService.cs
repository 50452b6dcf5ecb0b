/*
 * Turns an exception into feedback for the user. A null exception is ignored, and a missing access
 * token sends the user to the login page with the current address as the place to come back to.
 * Every other exception is logged as a warning and shown in a centered message box, with text that
 * depends on the exception's type. The constructor rejects null for each of its three injected
 * services, and ProcessErrorAsync is the single method that uses them.
 */
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.Exceptions;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

using MudBlazor;

using System;
using System.Net.Http;
using System.Threading.Tasks;

using RALVIRIA.Core.Exceptions;

using Microsoft.Extensions.Logging;

namespace MemberManager.Blazor.Shared.Services.Implementations
{
    public class ErrorHandlerService : IErrorHandler
    {
        private readonly ILogger<ErrorHandlerService> logger;
        private readonly IDialogService               dialogService;
        private readonly NavigationManager            navigationManager;

        public ErrorHandlerService(ILogger<ErrorHandlerService> logger,
            IDialogService dialogService,
            NavigationManager navigationManager)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            this.navigationManager = navigationManager ?? throw new ArgumentNullException(nameof(navigationManager));
        }

        public async Task ProcessErrorAsync(Exception exception)
        {
            if (exception == null) {
                return;
            }
            // The token case returns before the warning log and the dialog, so the user is
            // redirected without first seeing a message box.
            if(exception is AccessTokenNotAvailableException tokenException) {
                logger.LogError(tokenException, "Access Token unavailable and Refresh token is expired. Redirecting to login for new token");
                navigationManager.NavigateToLogin("authentication/login", new InteractiveRequestOptions
                {
                    Interaction = InteractionType.SignIn,
                    ReturnUrl = navigationManager.Uri,
                });
                return;
            }
            logger.LogWarning(exception, "Error:ProcessErrorAsync - Type: {Type} Message: {Message}", exception.GetType(), exception.Message);

            // Arms are tried top to bottom and the first match wins. For example,
            // ObjectDisposedException derives from InvalidOperationException and shows its own
            // Message, and ArgumentNullException reaches the ArgumentException arm. An
            // HttpRequestException never shows its Message, only the fixed text.
            // ServerApiException uses the server's error Detail and falls back to its own Message
            // when the response or the detail is null.
            string errorMessage = exception switch
            {
                InvalidOperationException invalidOp            => invalidOp.Message,
                HttpRequestException httpEx                    => "The server is not responding or is unavailable.",
                ServerApiException serverApiEx                 => serverApiEx.ErrorResponse?.Detail ?? serverApiEx.Message,
                ArgumentException argException                 => argException.Message,
                ExternalWebServiceException externalServiceEx => externalServiceEx.Message,
                DeveloperException developerEx                 => "A developer level exception was thrown. Message: " + developerEx.Message,
                _                                              => "Sorry, there was an error: " + exception.Message
            };
            
            await dialogService.ShowMessageBox(
                new MessageBoxOptions { Title = "System Error", Message = errorMessage },
                new DialogOptions { FullWidth = false, Position = DialogPosition.Center });

        }


    }
}
