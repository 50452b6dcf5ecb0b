using MemberManager.Common.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace MemberManager.Common.Sms;

/// <summary>
/// Standard request object for sending SMS messages in the Member Manager system
/// </summary>
public class SmsDeliveryRequestModel
{
    /// <summary>
    /// The number to send the SMS message from.
    /// 
    /// Must be in E.164 format: https://en.wikipedia.org/wiki/E.164
    /// </summary>
    public string? FromPhoneNumber { get; set; }

    /// <summary>
    /// The body of the message to send.
    /// </summary>
    [StringLength(160)]
    public string MessageBody { get; set; }

    /// <summary>
    /// The list of phone numbers to send the text message to.
    /// </summary>
    public List<string> RecipientPhoneNumbers { get; set; } = new List<string>();

    /// <summary>
    /// Optional tag to use to categorize the SMS message for analytics
    /// </summary>
    public string? Tag { get; set; }

    /// <summary>
    /// True if the message has a non-empty tag attached
    /// </summary>
    public bool HasTag => !string.IsNullOrWhiteSpace(Tag);

    /// <summary>
    /// Helper method for adding a phone number to the recipients.
    /// 
    /// It will handle converting the phone number into an internationally usable format if not already.
    /// 
    /// </summary>
    /// <param name="phoneNumber">
    /// Phone number of the recipient
    /// </param>
    public void AddRecipientPhoneNumber(string phoneNumber)
    {
        // Throws for null, empty or whitespace input before any conversion.
        ArgumentException.ThrowIfNullOrWhiteSpace(phoneNumber);

        // Each number is converted as it is added, so the list holds converted numbers; duplicates
        // are not removed.
        var internationalPhoneNumber = phoneNumber.ToInternationalStandardPhoneNumber();

        // Numbers added straight to RecipientPhoneNumbers skip this conversion.
        RecipientPhoneNumbers.Add(internationalPhoneNumber);
    }

    /// <summary>
    /// Checks over the SMS request for any validation errors.
    /// </summary>
    public bool IsValid =>
        RecipientPhoneNumbers.Any() &&
        !string.IsNullOrWhiteSpace(FromPhoneNumber) &&
        !string.IsNullOrWhiteSpace(MessageBody) &&
        (MessageBody.Trim().Length <= 160);
}
