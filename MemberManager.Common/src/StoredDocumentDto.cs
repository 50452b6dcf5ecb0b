using MemberManager.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace MemberManager.Common
{
    /// <summary>
    /// Clone is shallow: the copy shares the same DocumentData array.
    /// </summary>
    public class StoredDocumentDto : IStronglyCloneable<StoredDocumentDto>
    {
        /// <summary>
        /// Raw contents of the document
        /// </summary>
        public byte[] DocumentData { get; set; }

        [StringLength(50)]
        [Display(Name = "Document Type")]
        [Required(AllowEmptyStrings = false)]
        public string DocumentType { get; set; }

        [StringLength(256)]
        [Display(Name = "Document File Name")]
        [Required(AllowEmptyStrings = false)]
        public string DocumentFileName { get; set; }
        /// <summary>
        /// Set separately from DocumentData, so it can stay filled while the data itself is not
        /// loaded.
        /// </summary>
        public long DocumentSizeInBytes { get; set; }
        /// <summary>
        /// True when the document has been transitioned to archival storage and will not be readily accessible.
        /// </summary>
        public bool IsArchived { get; set; }
        /// <summary>
        /// True when the Document has been marked as being able to purge from storage
        /// </summary>
        public bool IsFlaggedForDeletion { get; set; }

        /// <summary>
        /// True if there is raw data associated with this document
        /// </summary>
        public bool HasDocumentData => DocumentData != null && DocumentData.Any();

        /// <summary>
        /// Clears the fields and sets them to null.
        /// 
        /// Used so the memory can be cleaned up after the data is no longer needed.
        /// </summary>
        public void Reset()
        {
            // Because clones share this array, clearing it here does not clear it in a clone.
            DocumentData = null;
            DocumentType = null;
            DocumentFileName = null;
            DocumentSizeInBytes = 0;
            // IsFlaggedForDeletion is left as it is.
            IsArchived = false;
        }

        /// <summary>
        /// MemberwiseClone copies field values only, so the byte array is shared, not copied.
        /// </summary>
        public StoredDocumentDto Clone() => (StoredDocumentDto)MemberwiseClone();
    }
}
