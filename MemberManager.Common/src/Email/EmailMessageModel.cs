/*
 * Describes an outgoing email: recipients, sender, subject, bodies and attachments given either as
 * bytes or as stored document ids. Computed Has* flags let callers test lists without null checks
 * and are excluded from both JSON serializers.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Common.Email
{
    public class EmailMessageModel
    {
        /// <summary>
        /// Starts every list empty rather than null, so items can be added directly and the Has*
        /// flags start false; setters can still assign null later.
        /// </summary>
        public EmailMessageModel ()
        {
            To = new List<string> ();
            Cc = new List<string> ();
            Bcc = new List<string> ();
            AttachmentStoredDocumentIds = new List<Guid>();
            Attachments = new List<EmailAttachmentModel> ();
        }

        /// <summary>
        /// Ignored by both Newtonsoft and System.Text.Json so derived flags are never written to or
        /// expected in JSON.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasAttachedStoredDocumentIds => AttachmentStoredDocumentIds != null && AttachmentStoredDocumentIds.Any();

        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasAttachments => Attachments != null && Attachments.Any();

        public List<string>? To { get; set; }

        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasTo => To != null && To.Any();

        public List<string>? Cc { get; set; }

        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasCc => Cc != null && Cc.Any();

        public List<string>? Bcc { get; set; }

        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasBcc => Bcc != null && Bcc.Any();

        /// <summary>
        /// True when at least one of To, Cc or Bcc is non-null and non-empty; for example, an empty
        /// To with one Bcc address still counts.
        /// </summary>
        [JsonIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasRecipientsSet => HasTo || HasCc || HasBcc;

        /// <summary>
        /// Sets the email importance to high
        /// </summary>
        public bool IsHighImportance { get; set; }

        [EmailAddress]
        public string? From { get; set; }

        /// <summary>
        /// Validation attributes such as this and EmailAddress on From take effect only when
        /// DataAnnotations validation is run on the model.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string Subject { get; set; }

        public string? HtmlBody { get; set; }

        /// <summary>
        /// Fallback text used unless a caller supplies its own plain-text body.
        /// </summary>
        public string PlainTextBody  { get; set; } = "This email contains HTML content. Please open it in a newer email client or enable HTML viewing";

        public List<Guid>? AttachmentStoredDocumentIds { get; set; }

        public List<EmailAttachmentModel>? Attachments { get; set; }

        /// <summary>
        /// The null-conditional calls skip any list set to null and empty the rest in place,
        /// keeping the existing list instances.
        /// </summary>
        public void ClearAllRecipients()
        {
            To?.Clear();
            Cc?.Clear();
            Bcc?.Clear();
        }
    }
}
