/*
 * Extends the non-dispatch notification query with an optional custom email subject and body.
 */
using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.SearchCriteria;

namespace MemberManager.Data.DataContracts.Dispatch;

public class CalloutsNotifyNonDispatchModel : NonDispatchNotificationQueryModel
{
    /// <summary>
    /// The subject and body become required only when IsCustomizingEmail is true, and either may
    /// stay null when it is false.
    /// </summary>
    [RequiredIf(nameof(IsCustomizingEmail), true, ErrorMessage = "The custom email subject is required")]
    public string CustomizedEmailTemplateSubject { get; set; }

    [RequiredIf(nameof(IsCustomizingEmail), true, ErrorMessage = "The custom email body is required")]
    public string CustomizedEmailTemplateBody { get; set; }

    public bool IsCustomizingEmail { get; set; }
}
