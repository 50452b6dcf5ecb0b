/*
 * Edit model for a requisition: employer, worksite, start date, request type, labour agreement,
 * site and ordering contacts, camp and living-allowance details, schedule, testing and orientation
 * text. Data annotations carry the validation rules. One field is made conditional on a flag
 * through RequiredIf. ClearCampAndSubsistenceInformation resets the whole camp block in one call.
 */
using MemberManager.Common;
using MemberManager.Common.Annotations;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionDto : SoftDeleteAuditInformationDtoBase
    {
        /// <summary>
        /// Pre-creates the phone object so a new requisition holds an empty phone value rather than
        /// null; the setter can still assign null later.
        /// </summary>
        public RequisitionDto()
        {
            SiteContactPhoneNumber = new PhoneNumberWithExtensionDto();
        }

        public Guid RequisitionId { get; set; }

        /// <summary>
        /// The required ids are declared nullable because Required never fails on a non-nullable
        /// value type; with a plain Guid an unset value would be Guid.Empty and pass.
        /// </summary>
        [Required]
        [Display(Name = "Employer")]
        public Guid? CompanyId { get; set; }

        [Required]
        [Display(Name = "Worksite")]
        public int? WorksiteId { get; set; }

        public Guid? JobRequestId { get; set; }

        public int? TransferFromWorksiteId { get; set; }

        public bool? IsBackFillAllowed { get; set; }

        [StringLength(30)]
        public string? EmployerRequisitionNumber { get; set; }

        /// <summary>
        /// Start date is a DateTimeOffset here, while the estimated end date further down is a
        /// DateOnly with no time or offset.
        /// </summary>
        [Required]
        [Display(Name = "Start Date")]
        public DateTimeOffset? StartDate { get; set; }

        [StringLength(10)]
        public string? Shift { get; set; }

        [Required]
        [Display(Name = "Request Type")]
        public int? JobRequestTypeId { get; set; }

        public int? JobRequestJobTypeId { get; set; }

        [StringLength(50)]
        [Display(Name = "Type of Work")]
        public string? TypeOfWork { get; set; }

        [Required]
        [Display(Name = "Labour Agreement")]
        public int? LabourAgreementId { get; set; }

        public Guid? SiteContactCompanyContactId { get; set; }

        /// <summary>
        /// A nested validation target; the constructor guarantees it is non-null on a fresh
        /// instance.
        /// </summary>
        [ValidateComplexType]
        public PhoneNumberWithExtensionDto? SiteContactPhoneNumber { get; set; }

        [Required]
        [Display(Name = "Ordered By")]
        public Guid? OrderedByCompanyContactId { get; set; }

        [Display(Name = "Direct Site Contact")]
        public Guid? DirectSiteCompanyContactId { get; set; }

        public bool? IsRandomDrugTestingPerformed { get; set; }

        public bool? IsRfidUsed { get; set; }

        /// <summary>
        /// Camp and subsistence block: the living support type, two camp ids, the tap, days-off and
        /// LOA flags, the allowance type and comments are all reset together by
        /// ClearCampAndSubsistenceInformation.
        /// </summary>
        [Display(Name = "Camp / Subsistence")]
        public int? JobRequestLivingSupportTypeId { get; set; }
        
        [Display(Name = "Primary Camp")]
        public int? PrimaryJobRequestCampId { get; set; }

        [Display(Name = "Alternate Camp")]
        public int? AlternateJobRequestCampId { get; set; }

        public bool? IsTapProvided { get; set; }

        public bool? IsCampAvailableOnDaysOff { get; set; }
        
        [Display(Name = "Is LOA Provided")]
        public bool? IsLoaProvided { get; set; }

        /// <summary>
        /// RequiredIf ties this to IsLoaProvided being true; when the flag is false or null the
        /// allowance type may be left empty.
        /// </summary>
        [RequiredIf(nameof(IsLoaProvided), true)]
        [Display(Name = "LOA Amount")]
        public int? LivingOnsiteAllowanceTypeId { get; set; }

        [Display(Name = "Camp and Subsistence Comments")]
        [StringLength(400)]
        public string? CampAndSubsistenceComments { get; set; }

        public int? JobRequestShiftScheduleTypeId { get; set; }
        
        public int? JobRequestRotationTypeId { get; set; }

        [Display(Name = "Estimated End Date")]
        public DateOnly? EstimatedEndDate { get; set; }

        [StringLength(400)]
        [Display(Name = "Work Schedule Comments")]
        public string? WorkScheduleComment { get; set; }

        public bool? IsRsapSite { get; set; }

        public bool? IsDrugAndAlcoholTestingRequired { get; set; }

        [StringLength(400)]
        [Display(Name = "Drug & Alcohol Testing Information")]
        public string? DrugAndAlcoholTestingInformation { get; set; }

        [StringLength(400)]
        [Display(Name = "Pre-Mobilization Information")]
        public string? PreMobilizationInformation { get; set; }

        [StringLength(400)]
        [Display(Name = "Orientation Information")]
        public string? OrientationInformation { get; set; }

        [StringLength(1000)]
        public string? AdditionalComments { get; set; }

        /// <summary>
        /// Sets the living support type to the caller's "none" id and resets every camp field:
        /// booleans to false, camp ids, allowance type and comments to null. For example, passing 3
        /// stores 3 as the support type. Setting IsLoaProvided to false together with a null
        /// allowance keeps the RequiredIf rule above satisfied.
        /// </summary>
        public void ClearCampAndSubsistenceInformation(int noneTypeId)
        {
            // Rejects zero and negative ids before anything is changed, so a call with 0 throws
            // and leaves the object untouched.
            if(noneTypeId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(noneTypeId));
            }

            JobRequestLivingSupportTypeId = noneTypeId;
            
            IsTapProvided = false;
            IsCampAvailableOnDaysOff = false;
            LivingOnsiteAllowanceTypeId = null;
            IsLoaProvided = false;
            CampAndSubsistenceComments = null;
            AlternateJobRequestCampId = null;
            PrimaryJobRequestCampId = null;
            LivingOnsiteAllowanceTypeId = null;
        }
    }
}
