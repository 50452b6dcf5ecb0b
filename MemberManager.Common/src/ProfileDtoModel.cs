/*
 * Carries a member's profile data as an object checked by data-annotation validation, where the
 * attributes mark the required fields and cap string lengths. Two optional stored-document ids,
 * one for the profile photo and one for the ID card, feed two computed members.
 * HasAssociatedStoredDocuments reports whether either id is set, and AssociatedStoredDocumentIds
 * lists the ids that are set, photo first.
 */
using MemberManager.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace MemberManager.Common
{
    [Obsolete("This class is obsolete and was built for the Mobile App. Remove all uses of this class ASAP.")]
    public class ProfileDtoModel
    {
        public bool IsApproved { get; set; }
        /// <summary>
        /// True if the application has been rejected.
        /// </summary>
        public bool IsRejected { get; set; }

        /// <summary>
        /// First, or "given", name of the user.
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        [StringLength(40)]
        [Display(Name = "First Name")]
        public string FirstName { get; set; }

        [StringLength(80)]
        [Display(Name = "Preferred Name")]
        public string PreferredName { get; set; }

        [StringLength(100)]
        [Display(Name = "Middle Name")]
        public string MiddleName { get; set; }

        [StringLength(40)]
        [Required(AllowEmptyStrings = false)]
        [Display(Name = "Last Name")]
        public string LastName { get; set; }

        [Required]
        public AddressDto Address { get; set; }
        /// <summary>
        /// Required on a nullable type means validation fails when the value is null, even though
        /// the property itself can hold null.
        /// </summary>
        [Required]
        public PhoneNumberDto? PhoneNumber { get; set; }

        [StringLength(20)]
        public string? AlsoMemberOfLodgeNumber { get; set; }

        [EmailAddress]
        [StringLength(256)]
        [Required(AllowEmptyStrings = false)]
        [Display(Name = "Email Address")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// The id is nullable so that a missing choice stays null and fails Required, rather than
        /// defaulting to 0 and passing.
        /// </summary>
        [Required]
        [Display(Name = "Primary Job Classification")]
        public int? PrimaryJobClassificationId { get; set; }

        public int? UnionRegistrationNumber { get; set; }

        [StringLength(200)]
        [Display(Name = "Social Insurance #")]
        public string? SocialInsuranceNumber { get; set; }

        /// <summary>
        /// As with the job classification, null fails Required instead of silently becoming a
        /// default date.
        /// </summary>
        [Required]
        [Display(Name = "Birth Date")]
        public DateTimeOffset? BirthDate { get; set; }
        public Guid? ProfilePhotoDocumentId { get; set; }
        public Guid? IdCardDocumentId { get; set; }

        [Display(Name = "ABSA #")]
        public string? AbsaNumber { get; set; }

        /// <summary>
        /// Date when the member originally signed up / registered with the union.
        /// </summary>
        public DateTime? MemberSinceDate { get; set; }

        /// <summary>
        /// True exactly when AssociatedStoredDocumentIds would return a non-empty list.
        /// </summary>
        public bool HasAssociatedStoredDocuments => ProfilePhotoDocumentId != null || IdCardDocumentId != null;

        public List<Guid> AssociatedStoredDocumentIds
        {
            get
            {
                // Each read builds a new list, so changes a caller makes to the returned list
                // never reach this model.
                var documentIdFieldList = new List<Guid?>();
                var list = new List<Guid?> { ProfilePhotoDocumentId, IdCardDocumentId };

                documentIdFieldList.AddRange(list);
                // Unset ids are dropped, so with only the photo id set the result has one element,
                // and with neither set it is empty.
                var storedDocumentIds = documentIdFieldList.Where(id => id != null).Select(id => id.Value).ToList();

                return storedDocumentIds;
            }
        }
    }
}
