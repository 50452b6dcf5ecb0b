using MemberManager.Blazor.Shared.Components.Dialogs;
using MemberManager.Blazor.Shared.Services;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Extensions;

public static class DialogServiceExtensions
{
    /// <summary>
    /// Opens the LongRunningTaskDialog with no close/back options so a calling component's finally clause can close the dialog instance whether or not the operation is successful.
    /// </summary>
    /// <returns>An IDialogRefernce object. The dialog may be closed by calling the object's Close method.</returns>
    public static IDialogReference OpenLongRunningTaskDialog(this IDialogService dialogService)
    {
        // Closing controls are disabled, so only the caller's Close on the returned reference
        // dismisses this dialog.
        return dialogService.Show<LongRunningTaskDialog>(null, new DialogOptions
        {
            Position = DialogPosition.Center,
            MaxWidth = MaxWidth.Medium,
            CloseButton = false,
            BackdropClick = false,
            CloseOnEscapeKey = false
        });
    }

    /// <summary>
    /// / Opens the LongRunningTaskDialog with no close/back options so a calling component's finally clause can close the dialog instance whether or not the operation is successful.
    /// </summary>
    public static async Task OpenLongRunningTaskDialog(this IDialogService dialogService, Task longRunningTask)
    {
        // The task is already running when passed in; the dialog only covers the time left until
        // it finishes.
        ArgumentNullException.ThrowIfNull(longRunningTask);

        var dialogReference = await dialogService.ShowAsync<LongRunningTaskDialog>(null, new DialogOptions
        {
            Position = DialogPosition.Center,
            MaxWidth = MaxWidth.Medium,
            CloseButton = false,
            BackdropClick = false,
            CloseOnEscapeKey = false
        });

        try
        {
            await longRunningTask;
        }
        finally
        {
            // The dialog closes on success and on exception, and the exception still reaches the
            // caller.
            dialogReference.Close();
        }
    }

    /// <summary>
    /// Opens the LongRunningTaskDialog with no close/back options so a calling component's finally clause can close the dialog instance whether or not the operation is successful.
    /// Returns the value of the task returned so it can be operatred on by the calling component.
    /// </summary>
    public static async Task<TResult> OpenLongRunningTaskDialog<TResult>(this IDialogService dialogService, Task<TResult> longRunningTask)
    {
        ArgumentNullException.ThrowIfNull(longRunningTask);

        var dialogReference = await dialogService.ShowAsync<LongRunningTaskDialog>(null, new DialogOptions
        {
            Position = DialogPosition.Center,
            MaxWidth = MaxWidth.Medium,
            CloseButton = false,
            BackdropClick = false,
            CloseOnEscapeKey = false
        });

        try
        {
            await longRunningTask;
            // Reading Result after the await cannot block, because the task has already completed.
            return longRunningTask.Result;
        }
        finally
        {
            dialogReference.Close();
        }
    }

    /// <summary>
    /// Unlike the progress dialog, this one can be dismissed with Escape or a backdrop click.
    /// </summary>
    public static async Task OpenAboutDialog(this IDialogService dialogService)
    {
        await dialogService.ShowAsync<ApplicationAboutDialog>(null, new DialogOptions
        {
            Position = DialogPosition.Center,
            MaxWidth = MaxWidth.Small,
            CloseOnEscapeKey = true,
            BackdropClick = true
        });
    }

    public static async Task<bool?> Confirm(this IDialogService dialogService, string? title, string? message)
    {
        // Either a title or a message is enough; both blank throws.
        if (string.IsNullOrWhiteSpace(title) && string.IsNullOrWhiteSpace(message))
        {
            throw new InvalidOperationException("The title and message parameters cannot both be null / empty");
        }

        var parameters = new Dictionary<string, object?>
        {
            { nameof(ConfirmDialog.Title), title },
            { nameof(ConfirmDialog.Message), message }
        };

        //for simple dialogs, return a bool? to allow caller to determine how to act upon the result
        return await dialogService.OpenAsync<ConfirmDialog, bool?>(parameters, DialogOptionsFactory.SmallCenter);
    }

    public static Task<string?> PromptAsync(this IDialogService dialogService, string prompt)
    {
        if (string.IsNullOrWhiteSpace(prompt))
        {
            throw new ArgumentNullException(nameof(prompt));
        }

        // The short overload makes the answer required and starts with no value.
        return PromptAsync(dialogService, prompt, true, null);
    }

    public static async Task<string?> PromptAsync(this IDialogService dialogService, string prompt, bool isRequired, string? initialValue = null)
    {
        if (string.IsNullOrWhiteSpace(prompt))
        {
            throw new ArgumentNullException(nameof(prompt));
        }

        var parameters = new Dictionary<string, object?>
        {
            { nameof(StringPromptDialog.Prompt), prompt },
            { nameof(StringPromptDialog.IsRequired), isRequired },
            { nameof(StringPromptDialog.InitialValue), initialValue }
        };

        // Null comes back on cancel, and may also come back when nothing was entered.
        return await dialogService.OpenAsync<StringPromptDialog, string?>(parameters, DialogOptionsFactory.SmallCenter);
    }

    public static Task<DateOnly?> PromptDateAsync(this IDialogService dialogService, string prompt)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(prompt);

        // The short overload makes a date required and starts with no initial date.
        return PromptDateAsync(dialogService, prompt, true);
    }

    public static async Task<DateOnly?> PromptDateAsync(this IDialogService dialogService, string prompt, bool isRequired, DateOnly? initialValue = null)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(prompt);

        var parameters = new Dictionary<string, object?>
        {
            { nameof(DatePickerPromptDialog.Prompt), prompt },
            { nameof(DatePickerPromptDialog.IsRequired), isRequired },
            { nameof(DatePickerPromptDialog.InitialValue), initialValue }
        };

        return await dialogService.OpenAsync<DatePickerPromptDialog, DateOnly?>(parameters, DialogOptionsFactory.SmallCenter);
    }

    #region Open Methods

    /// <summary>
    /// Simple dialogs don't need a return type, so open with this method when using some parameters and dialog options. 
    /// </summary>
    public static async Task OpenAsync<TComponent>(this IDialogService dialogService, Dictionary<string, object?> parameters, DialogOptions dialogOptions) where TComponent : ComponentBase
    {
        var dialogParameters = new DialogParameters();

        // A null or empty dictionary just gives no parameters.
        if (parameters?.Any() == true)
        {
            foreach (var parameter in parameters)
            {
                dialogParameters.Add(parameter.Key, parameter.Value);
            }
        }

        var message = await dialogService.ShowAsync<TComponent>(null, dialogParameters, dialogOptions);
        // Waits for the dialog to close so callers can await it; the result itself is discarded.
        var result = await message.Result;
    }

    /// <summary>
    /// Simple dialogs don't need a return type, so open with this method when using some parameters and not wanting to provide a DialogOptions object. 
    /// </summary>
    public static async Task OpenAsync<TComponent>(this IDialogService dialogService, Dictionary<string, object?>? parameters = null, bool openFullWidth = true, bool openFullScreen = false) where TComponent : ComponentBase
    {
        var dialogParameters = new DialogParameters();

        if (parameters?.Any() == true)
        {
            foreach (var parameter in parameters)
            {
                dialogParameters.Add(parameter.Key, parameter.Value);
            }
        }

        // FullWidth with ExtraLarge fills the width up to the extra-large limit; FullScreen
        // overrides sizing when set.
        var dialogOptions = new DialogOptions
        {
            FullWidth = openFullWidth,
            FullScreen = openFullScreen,
            MaxWidth = MaxWidth.ExtraLarge,
            Position = DialogPosition.Center
        };

        var message = await dialogService.ShowAsync<TComponent>(null, dialogParameters, dialogOptions);
        var result = await message.Result;
    }

    /// <summary>
    /// For dialogs with a return type and you can specify some parameters and the DialogOptions object. 
    /// </summary>
    public static async Task<TResult?> OpenAsync<TComponent, TResult>(this IDialogService dialogService, Dictionary<string, object?> parameters, DialogOptions dialogOptions) where TComponent : ComponentBase
    {
        var dialogParameters = new DialogParameters();

        if (parameters?.Any() == true)
        {
            foreach (var parameter in parameters)
            {
                dialogParameters.Add(parameter.Key, parameter.Value);
            }
        }

        var message = await dialogService.ShowAsync<TComponent>(null, dialogParameters, dialogOptions);
        var result = await message.Result;

        // Cancel gives default, which for value types is indistinguishable from a real zero or
        // false unless TResult is nullable.
        if (result.Canceled)
        {
            return default;
        }

        // The cast throws InvalidCastException if the dialog's data is not a TResult.
        var resultValue = (TResult?)result.Data;

        return resultValue;
    }

    public static async Task<TResult?> OpenAsync<TComponent, TResult>(this IDialogService dialogService, Dictionary<string, object?>? parameters = null, bool openFullWidth = true, bool openFullScreen = false) where TComponent : ComponentBase
    {
        var dialogParameters = new DialogParameters();

        if (parameters?.Any() == true)
        {
            foreach (var parameter in parameters)
            {
                dialogParameters.Add(parameter.Key, parameter.Value);
            }
        }

        var dialogOptions = new DialogOptions
        {
            FullWidth = openFullWidth,
            FullScreen = openFullScreen,
            MaxWidth = MaxWidth.ExtraLarge,
            Position = DialogPosition.Center
        };

        var message = await dialogService.ShowAsync<TComponent>(null, dialogParameters, dialogOptions);
        var result = await message.Result;

        if (result.Canceled)
        {
            return default;
        }

        // Same rules as the overload above: cancel gives default, and a mismatched data type
        // throws on the cast.
        var r = (TResult?)result.Data;

        return r;
    }
    #endregion
}
