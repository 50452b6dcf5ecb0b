/*
 * Maps twelve email purposes to template ids, defaulting to 1 through 12.
 */
namespace MemberManager.Common.Configuration;

public class EmailTemplateConfiguration
{
    /// <summary>
    /// Unlike the other id configurations, this class exposes no AllValues or IsConfigurationValid,
    /// so EnvironmentDatabaseRecordConfiguration's check never covers these template ids.
    /// </summary>
    public int EmailSignatureTemplateId { get; set; } = 1;

    public int PersonDeathInternalNoticeTemplateId { get; set; } = 2;

    public int ApprovedPermitRegistrantEmailTemplateId { get; set; } = 3;

    public int ApprovedApprenticeRegistrantEmailTemplateId { get; set; } = 4;

    public int RejectedRegistrantEmailTemplateId { get; set; } = 5;

    public int CallToActionEmailTemplateId { get; set; } = 6;

    public int ReceiptEmailTemplateId { get; set; } = 7;

    public int MembershipApplicationRequestTemplateId { get; set; } = 8;

    public int TransferCardRequestTemplateId { get; set; } = 9;

    public int NonDispatchNotificationTemplateId { get; set; } = 10;

    public int OutOfWorkListPurgeNotificationTemplateId { get; set; } = 11;

    public int PartnerPortalNewAccountNotificationTemplateId { get; set; } = 12;
}
