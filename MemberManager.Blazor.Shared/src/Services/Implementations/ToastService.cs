/*
 * Shows toast messages through the MudBlazor snackbar, with one method per severity level. Every
 * method rejects a null, empty or whitespace message with ArgumentNullException before adding it,
 * so no blank toast is queued.
 */
using System;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Services.Implementations;

public class ToastService : IToastService
{
    private readonly ISnackbar snackbar;

    public ToastService(ISnackbar snackbar)
    {
        this.snackbar = snackbar ?? throw new ArgumentNullException(nameof(snackbar));
    }

    public void ShowSuccess(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            throw new ArgumentNullException(nameof(message));

        // The message is passed unchanged; only the Severity differs between the five methods.
        snackbar.Add($"{message}", Severity.Success);
    }

    public void ShowWarning(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            throw new ArgumentNullException(nameof(message));

        snackbar.Add($"{message}", Severity.Warning);
    }

    public void ShowInfo(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            throw new ArgumentNullException(nameof(message));

        snackbar.Add($"{message}", Severity.Info);
    }

    public void ShowError(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            throw new ArgumentNullException(nameof(message));

        snackbar.Add($"{message}", Severity.Error);
    }

    public void ShowNormal(string message)
    {
        if (string.IsNullOrWhiteSpace(message))
            throw new ArgumentNullException(nameof(message));

        snackbar.Add($"{message}", Severity.Normal);
    }
}
