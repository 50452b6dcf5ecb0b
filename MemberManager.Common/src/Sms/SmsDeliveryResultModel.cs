using System.Linq;

namespace MemberManager.Common.Sms;

/// <summary>
/// Result from sending one SMS message
/// </summary>
public class SmsDeliveryResultModel
{
    /// <summary>
    /// Phone number the message was delivered to
    /// </summary>
    public string? ToPhoneNumber { get; set; }

    /// <summary>
    /// Indicates if the SMS was successfully sent
    /// </summary>
    public bool IsSuccessful { get; set; }

    /// <summary>
    /// Error message if there was an error sending
    /// </summary>
    public string ErrorMessage { get; set; }

    /// <summary>
    /// The SMS MessageId that was given back from the SMS provider.
    /// </summary>
    public string MessageId { get; set; }
}
