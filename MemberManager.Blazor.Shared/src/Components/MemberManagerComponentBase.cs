using System.Collections.Generic;
using System.Threading.Tasks;
using MemberManager.Blazor.Shared.Extensions;
using MemberManager.Blazor.Shared.JsInterop;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components;

/// <summary>
/// A base class for application components.
/// </summary>
public abstract class MemberManagerComponentBase : ComponentBase, IDisposable
{
    /// <summary>
    /// Each registration returns a handle that must be disposed to unregister; a stack keeps them
    /// until Dispose releases all.
    /// </summary>
    private readonly Stack<IDisposable> locationChangingHandlers = new();
    /// <summary>
    /// Left null unless a derived component sets it, in which case RecoverFromError only resets
    /// loading state.
    /// </summary>
    protected ErrorBoundary? ComponentErrorBoundary;

    /// <summary>
    /// An argument for component form parameters that disables the browser's auto-complete feature.
    /// </summary>
    protected readonly Dictionary<string, object?> ChromeAutoCompleteOffAttributeDictionary = new()
    {
        {"autocomplete", "no-chrome-go-away"}
    };

    /// <summary>
    /// A list of acceptable file MIME types the UI is permitted to use.
    /// </summary>
    protected readonly List<string> AcceptedFileMimeTypes = DocumentTypeLookup.AllMimeTypes;

    /// <summary>
    /// An array of page size options for data grid paging parameters.
    /// </summary>
    protected readonly int[] PageSizeOptions =
    [
        25,
        50,
        100
    ];

    /// <summary>
    /// The .NET Core navigation manager.
    /// </summary>
    [Inject] protected NavigationManager Navigation { get; set; } = default!;

    /// <summary>
    /// Mud blazor dynamic in-memory dialog service.
    /// Used to create prompts and forms dynamically in memory.
    /// </summary>
    [Inject]
    protected IDialogService DialogService { get; set; } = default!;

    /// <summary>
    /// JS Runtime interop for files with MemberManagerInterop.js
    /// </summary>
    [Inject]
    protected IFileUtils FileUtils { get; set; } = default!;

    /// <summary>
    /// Custom session storage service instance injected from the .NET runtime.
    /// </summary>
    [Inject]
    protected ISessionStorageService SessionStorage { get; set; } = default!;

    /// <summary>
    /// Custom local storage service instance injected from the .NET runtime.
    /// </summary>
    [Inject]
    protected ILocalStorageService LocalStorage { get; set; } = default!;

    /// <summary>
    /// Custom toast notification service instance injected from the .NET runtime.
    /// </summary>
    [Inject]
    protected IToastService ToastService { get; set; } = default!;

    /// <summary>
    /// Defines a toggle value that modifies component output when view state is loading.
    /// </summary>
    [Parameter]
    public bool IsLoading { get; set; }

    /// <summary>
    /// A cascading parameter that references the page-level global error handler for controlling unhandled exceptions.
    /// </summary>
    [CascadingParameter] public ErrorHandler? ErrorHandler { get; set; }

    /// <summary>
    /// A cascading parameter that references the MudBlazor theme instance provided by the page level Layout.
    /// </summary>
    [CascadingParameter] virtual public MudTheme Theme { get; set; } = default!;

    /// <summary>
    /// Provides a quick switch to suppress the navigation locking mechanism that prevents unintential navigation when
    /// there are unsaved changes on the screen.
    /// </summary>
    protected bool SuppressNavigationLock { get; set; }

    /// <summary>
    /// Defines a toggle value that suppresses UI until either 1) the initial server data load completes, or 2) it does not.
    /// </summary>
    protected bool IsInitialLoadingCompleted { get; set; }

    /// <summary>
    /// Recovers from an unhandled application error by resetting the component back to inactive loading state.
    /// </summary>
    protected void RecoverFromError()
    {
        // Loading is cleared first so the recovered content does not render stuck in the loading
        // state.
        SetLoadingInactive();
        ComponentErrorBoundary?.Recover();
    }

    /// <summary>
    /// Manually sets the initial load completed flag to true and sets the loading state to inactive. Also
    /// requests a UI refresh of the component state.
    /// </summary>
    protected void SetInitialLoadComplete()
    {
        // The flag is set before the loading reset so the refresh shows content, and
        // StateHasChanged runs even when loading was already off.
        IsInitialLoadingCompleted = true;
        SetLoadingInactive();
        StateHasChanged();
    }

    /// <summary>
    /// Manually sets the loading state to active and requests a UI refresh of the component state.
    /// </summary>
    protected void SetLoadingActive()
    {
        // The early return skips a needless rerender when already loading; nested calls do not
        // count, so the first finish clears loading for all.
        if (IsLoading)
        {
            return;
        }

        IsLoading = true;
        StateHasChanged();
    }

    /// <summary>
    /// Manually sets the loading state to inactive and requests a UI refresh of the component state.
    /// </summary>
    protected void SetLoadingInactive()
    {
        if (!IsLoading)
        {
            return;
        }

        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Returns a boolean true or false result to answer the question: Has this form been modified?
    /// </summary>
    /// <returns></returns>
    protected virtual bool IsFormModified()
    {
        // Derived forms override this; left as is, the navigation prompt never appears.
        return false;
    }

    /// <summary>
    /// Proceeds to check if the form has been modified and prompts the user for confirmation before navigating.
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    protected async Task OnBeforeInternalNavigationAsync(LocationChangingContext context)
    {
        await OnBeforeInternalNavigationInternal(context);
    }

    /// <summary>
    /// Registers a handler that will be called before an internal navigation takes place.
    /// </summary>
    /// <param name="handler"></param>
    protected void RegisterLocationChangingHandler(
        Func<LocationChangingContext, ValueTask> handler)
    {
        // Navigation keeps calling the handler until its registration is disposed, which happens
        // only in Dispose.
        locationChangingHandlers.Push(Navigation.RegisterLocationChangingHandler(handler));
    }

    /// <summary>
    /// Centralized handler for work that needs to display the 'loading' state throughout the duration of server
    /// operations.
    /// </summary>
    /// <param name="serverWork"></param>
    /// <returns></returns>
    protected async Task DoLoadingWorkAsync(Func<Task> serverWork)
    {
        SetLoadingActive();

        try
        {
            // The finally block clears loading even if the work throws, and the exception still
            // propagates to the caller.
            await serverWork();
        }
        finally
        {
            SetLoadingInactive();
        }
    }

    private async ValueTask OnBeforeInternalNavigationInternal(LocationChangingContext context)
    {
        // Set this before a deliberate redirect, such as after saving, so the prompt does not
        // block it.
        if (SuppressNavigationLock)
        {
            return;
        }

        if (IsFormModified())
        {
            var result = await DialogService.Confirm("You Have Unsaved Changes",
                "You have unsaved changes on this form. If you navigate away, you will lose them. Do you wish to abandon these changed?");

            // A closed dialog returns null, which counts as cancel, so navigation goes ahead only
            // on explicit confirmation.
            if (result is null || !(bool)result)
            {
                context.PreventNavigation();
            }
        }
    }

    /// <summary>
    /// Disposes component memory that must be manually handled.
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Pops until empty, so a second Dispose finds nothing left to release.
            while (locationChangingHandlers.Any())
            {
                locationChangingHandlers.Pop().Dispose();
            }
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        // Called after Dispose(true) as the standard dispose pattern expects.
        GC.SuppressFinalize(this);
    }
}
