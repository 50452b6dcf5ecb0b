/*
 * Base for portal components shown inside a MudBlazor dialog. It receives the cascaded dialog
 * instance, holds a reference to the modal's edit form, and closes the dialog with or without a
 * result. Deriving from it also makes the inherited error content render in its modal form.
 */
using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared
{
    public abstract class MemberPortalModalComponentBase : MemberPortalComponentBase
    {
        #region Parameters/Injections

        [CascadingParameter]
        public MudDialogInstance DialogInstance { get; set; } = null!;

        [Inject]
        protected IErrorHandler ErrorHandler { get; set; } = null!;

        #endregion Parameters/Injections

        #region Variables/Properties

        protected EditForm ModalEditForm = null!;

        #endregion Variables/Properties

        #region Methods

        protected void Close()
        {
            DialogInstance.Close();
        }

        protected void Close<TReturnValue>(TReturnValue returnData)
        {
            DialogInstance.Close(returnData);
        }

        #endregion Methods
    }
}
