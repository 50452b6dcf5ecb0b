/*
 * Describes a portal document: its file name, type, size, category and description, a storage URL,
 * an audience, and optionally its raw bytes. Unlike the CMS items, it declares its own six
 * audience flags and has no constructor, so a new instance starts with every audience flag false.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.CMS;

public class MemberPortalDocumentDto : AuditInformationDtoBase
{
    public Guid MemberPortalDocumentId { get; set; }

    /// <summary>
    /// The storage URL is optional and limited to 400 characters.
    /// </summary>
    [StringLength(400)]
    public string StorageProviderUrl { get; set; }

    [StringLength(50)]
    [Required(AllowEmptyStrings = false)]
    public string DocumentType { get; set; }

    /// <summary>
    /// The size is a long, so files over 2 GB can be recorded.
    /// </summary>
    public long DocumentSizeInBytes { get; set; }

    [StringLength(256)]
    [Required(AllowEmptyStrings = false)]
    public string DocumentFileName { get; set; }
    
    public bool IsPublished { get; set; }

    [StringLength(1000)]
    public string DocumentDescription { get; set; }

    /// <summary>
    /// The category is nullable so that an unselected category fails Required.
    /// </summary>
    [Required]
    [Display(Name = "Document Category")]
    public int? MemberPortalDocumentCategoryId { get; set; }

    /// <summary>
    /// When UpdateDocumentStorageWithDocumentData is true, the bytes are required by RequiredIf, as
    /// its message states. When the flag is false, DocumentData may be null.
    /// </summary>
    [RequiredIf(nameof(UpdateDocumentStorageWithDocumentData), true, ErrorMessage = "Document binary data must be provided if you are adding or updating the document storage binary data.")]
    public byte[] DocumentData { get; set; }

    public bool UpdateDocumentStorageWithDocumentData { get; set; }

    public bool IsVisibleToEveryone { get; set; }
    public bool IsVisibleToApprovedPreApprentices { get; set; }
    public bool IsVisibleToMembers { get; set; }
    public bool IsVisibleToPermits { get; set; }
    public bool IsVisibleToTravelCards { get; set; }
    public bool IsVisibleToRetiredUsers { get; set; }

    /// <summary>
    /// True only when all six audience flags are false, which is the case on any new instance until
    /// a flag is set.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public bool HasNoPermissionsSet =>
        !IsVisibleToEveryone
        && !IsVisibleToApprovedPreApprentices
        && !IsVisibleToMembers
        && !IsVisibleToPermits
        && !IsVisibleToTravelCards
        && !IsVisibleToRetiredUsers;

    /// <summary>
    /// False for a null array or a zero-length array. This property has no JsonIgnore, so
    /// serializers write it out.
    /// </summary>
    public bool HasDocumentData => DocumentData is not null && DocumentData.Any();
}
