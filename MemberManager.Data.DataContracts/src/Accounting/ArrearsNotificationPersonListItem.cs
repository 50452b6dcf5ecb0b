/*
 * Holds one person's row in an arrears notification list under an arrears header. It carries the
 * name parts, the oldest dues period and death assessment still outstanding with their counts, an
 * email-sent date, and an exclusion flag with notes. ArrearsNotificationPersonUpdateModel sends
 * back the exclusion flag and notes.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class ArrearsNotificationPersonListItem : AuditInformationDtoBase
    {
        public Guid ArrearsNotificationPersonId { get; set; }

        public Guid ArrearsHeaderId { get; set; }

        public Guid PersonId { get; set; }

        [Required (AllowEmptyStrings = false)]
        [StringLength (40)]
        [Display (Name = "First Name")]
        public string FirstName { get; set; }

        [StringLength (100)]
        [Display (Name = "Middle Name")]
        public string? MiddleName { get; set; }

        [StringLength (40)]
        [Required (AllowEmptyStrings = false)]
        [Display (Name = "Last Name")]
        public string LastName { get; set; }

        public DateOnly? OldestDuesPeriodOutstanding { get; set; }

        public int DuesOutstandingCount { get; set; }

        public int? OldestDeathAssessmentOutstanding { get; set; }

        public int DeathAssessmentsOutstandingCount { get; set; }

        public DateOnly? EmailSentDate { get; set; }

        public bool IsExcludedFromNotifications { get; set; }

        [StringLength (1000)]
        public string? Notes { get; set; }
        /// <summary>
        /// Joins the parts with single spaces and adds MiddleName only when it has non-whitespace
        /// text, so "Ann", " ", "Lee" gives "Ann Lee". A non-blank middle name goes in untrimmed.
        /// The property is virtual, so a subclass can change the format.
        /// </summary>
        public virtual string FullName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace (MiddleName))
                    return $"{FirstName} {MiddleName} {LastName}";
                else
                    return $"{FirstName} {LastName}";
            }
        }
    }
}
