using MemberManager.Blazor.Shared.Services.Interfaces;

using MudBlazor;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;

namespace MemberManager.Blazor.Shared.Services.Implementations
{
    /// <summary>
    /// For holding global state that can be injected into components that need it and notification for when
    /// something changes
    /// </summary>
    public abstract class ApplicationStateContainer : IApplicationStateContainer
    {
        private readonly ILogger<ApplicationStateContainer> logger;

        private List<BreadcrumbItem> breadcrumbs;
        private bool                 isClientVersionOutOfDate;


        protected ApplicationStateContainer(ILogger<ApplicationStateContainer> logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));            
        }

        /// <inheritdoc/>
        public List<BreadcrumbItem> Breadcrumbs
        {
            // A fallback list is built on every read until a value is set. Edits made to the
            // returned list are lost and do not notify subscribers.
            get => breadcrumbs ?? new List<BreadcrumbItem>() { new("Home", "/") };
            set
            {
                // Null or empty input becomes Home plus a disabled placeholder item, so the trail
                // is never empty.
                if(value == null || !value.Any()) {
                    value = new List<BreadcrumbItem>() { new("Home", "/"), new("Where Are We?", null, disabled: true) };
                }
                // Always ensure home is the first item in the list and once by checking first item as
                // the first item in lists of BreadcrumbItems should be Home, just in case a consumer of this class
                // doesn't ever inject this class the Home BreadCrumb would ever be added (unless it was already in the injected list)
                if(value.First().Text.ToLower() != "home") {
                    // The caller's list is modified in place, and that same list instance is then
                    // stored.
                    value.Insert(0, new BreadcrumbItem("Home", "/"));
                }
                breadcrumbs = value;
                // Every assignment notifies, even when the list is unchanged. The member name
                // passed to subscribers is "Breadcrumbs".
                NotifyStateChanged();
            }
        }

        /// <inheritdoc />
        public bool IsClientVersionOutOfDate
        {
            get => isClientVersionOutOfDate;
            set
            {
                // Setting the same value is a no-op, so subscribers only hear about real changes.
                if(isClientVersionOutOfDate == value) {
                    return;
                }
                isClientVersionOutOfDate = value;
                NotifyStateChanged();
            }
        }

        #region inheritedMethods

        /// <inheritdoc/>
        public void NotifyExceptionThrown(Exception exception)
        {
            // Subscribers receive the exception. Without any subscriber it is silently dropped.
            OnExceptionThrown?.Invoke(exception);
        }

        /// <inheritdoc/>
        public event Action<string> OnChange;

        /// <inheritdoc/>
        public event Action<Exception> OnExceptionThrown;

        #endregion inheritedMethods

        /// <summary>
        /// Generic function to notify subscribers that state has been changed, can be used by consumers of
        /// this class if there is something which isn't a standard item that can change in state
        /// where subscribers of this class would still need to "know" that state has changed
        /// </summary>
        /// <param name="memberName">Automatically creates the caller's member name. Must not use an argument
        /// as this attribute causes the magic</param>
        protected void NotifyStateChanged([CallerMemberName] string memberName = "")
        {
            OnChange?.Invoke(memberName);
        }
    }
}
