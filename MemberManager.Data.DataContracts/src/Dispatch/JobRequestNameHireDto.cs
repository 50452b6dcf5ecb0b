using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.Data.DataContracts.Dispatch
{
    public class JobRequestNameHireDto
    {
        public Guid JobRequestNameHireId { get; set; }

        [Required, Display(Name = "Job Request")]
        public Guid? JobRequestId { get; set; }

        [Required, Display(Name = "Job Request Position")]
        public Guid? JobRequestPositionId { get; set; }
        
        public JobRequestPositionDto? JobRequestPosition { get; set; }

        /// <summary>
        /// A person is required only when neither an employer-provided first name nor last name was
        /// entered.
        /// </summary>
        [RequiredIf(nameof(IsPersonIdRequired), true), Display(Name = "Person")]
        public Guid? PersonId { get; set; }

        [Display(Name = "Employer Provided First Name")]
        [StringLength(400)]
        public string? RequisitionProvidedFirstName { get; set; }

        [Display(Name = "Employer Provided Last Name")]
        [StringLength(400)]
        public string? RequisitionProvidedLastName { get; set; }

        [StringLength(400)]
        public string? Comments { get; set; }

        public PersonDto? Person { get; set; }
        
        public bool IsTestingRequired { get; set; }
        
        /// <summary>
        /// Can be set when working the dispatch. This value is not needed for other
        /// parts of calculation so only returned for name hire datatable
        /// that is used for dispatching
        /// </summary>
        public bool? HasAcceptedOffer { get; set; }
        
        /// <summary>
        /// The date that the name hire was marked as accepted or declined. The general process is to generate a requisition
        /// and send it to the person and then mark it as accepted or declined. This just tracks the date of when that
        /// update was made since it might not be uploaded into mms on the day that the name hire was accepted                                                                                                                       
        /// </summary>
        public DateOnly? NameHireDecisionDate { get; set; }
                        
        public bool IsGateHire { get; set; }
        
        public bool HasBeenDispatched { get; set; }
        
        /// <summary>
        /// A name part that is empty or only whitespace counts as missing.
        /// </summary>
        public bool HasRequisitionProvidedName =>
            !string.IsNullOrWhiteSpace(RequisitionProvidedFirstName) || !string.IsNullOrWhiteSpace(RequisitionProvidedLastName);

        /// <summary>
        /// With only one part present, Trim drops the leftover space. For example, "Ann" and null
        /// give "Ann".
        /// </summary>
        public string? RequisitionProvidedFullName => $"{RequisitionProvidedFirstName} {RequisitionProvidedLastName}".Trim();
        
        public bool IsPersonIdRequired => !HasRequisitionProvidedName;
        
        /// <summary>
        /// Returns the name of the person, the requisition provided name, or an error message if neither is available
        /// </summary>
        public string ResolveNameHireName()
        {
            // This is checked first, so a linked but unloaded person is reported rather than
            // falling back to the requisition name.
            if (PersonId != null && Person == null)
            {
                return "This name hire is linked to a person, but the person is not loaded.";
            }

            if (Person != null)
            {
                return Person.FullName;
            }

            if (HasRequisitionProvidedName)
            {
                return RequisitionProvidedFullName;
            }

            // Reached only when there is no person and no requisition name. The id is included so
            // the record can be traced.
            return $"There is a data problem with this name hire. Contact support and cite Name Hire ID {JobRequestNameHireId}";
        }
    }
}
