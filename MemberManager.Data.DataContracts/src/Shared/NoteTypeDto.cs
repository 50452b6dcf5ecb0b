/*
 * Lookup row for a note type, with a required code of up to 20 characters, a required name of up
 * to 200 characters, an active flag and a legacy code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MemberManager.Data.DataContracts.Shared
{
    public class NoteTypeDto
    {
        /// <summary>
        /// The id is supplied by the caller, not generated by the database.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int NoteTypeId { get; set; }

        [Required(AllowEmptyStrings = false), StringLength(20), Display(Name = "Item Code")]
        public string? NoteTypeCode { get; set; }

        [Required(AllowEmptyStrings = false), StringLength(200), Display(Name = "Item Name")]
        public string? NoteTypeName { get; set; }

        public bool IsActive { get; set; }

        [StringLength(10)]
        public string? LegacyCode { get; set; }
    }
}
