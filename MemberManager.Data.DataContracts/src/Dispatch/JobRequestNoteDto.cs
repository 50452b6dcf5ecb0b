/*
 * Carries one note on a job request, whose text must be non-blank and at most 4000 characters,
 * plus flags for the dispatch slip, high importance and office-only use.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestNoteDto : AuditInformationDtoBase
    {
        public Guid JobRequestNoteId { get; set; }

        public Guid JobRequestId { get; set; }

        [Required(AllowEmptyStrings = false), StringLength(4000), Display(Name = "Notes")]
        public string NoteText { get; set; } = null!;

        public bool ShouldAddToDispatchSlip { get; set; }

        public bool IsHighImportance { get; set; }

        public bool IsOfficeUseOnly { get; set; }
    }
}
