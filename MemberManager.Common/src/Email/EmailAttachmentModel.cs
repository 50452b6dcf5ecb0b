/*
 * Pairs a required, non-empty file name with the raw bytes of an email attachment.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.Email;

public class EmailAttachmentModel
{
    [Required(AllowEmptyStrings = false)]
    public string FileName { get; set; }
    public byte[] FileData { get; set; }
}
