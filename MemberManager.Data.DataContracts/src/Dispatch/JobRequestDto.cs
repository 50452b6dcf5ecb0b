using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MemberManager.Common;
using MemberManager.Common.Annotations;
using MemberManager.Common.Enums;
using MemberManager.Data.DataContracts.Company;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// This class is it's okay per our conventions for this dto to know about the guid ids for the children items
    /// This does not break the create, read, update, delete pattern as we are aware that the user is editing
    /// a job request when the DTO moves between client and server. This prevents users from
    /// having to 'save parent' and then add and save the children
    /// </summary>
    public class JobRequestDto : AuditInformationDtoBase
    {
        public Guid JobRequestId { get; set; }

        [Display(Name = "From Worksite")]
        public int? TransferFromWorksiteId { get; set; }

        /// <summary>
        /// True if back fills are allowed on positions for this request. Note that the request can still be open and backfills can be disabled (for example if there is a design defect)
        /// </summary>
        public bool IsBackFillAllowed { get; set; }

        /// <summary>
        /// The date this request was reviewed on
        /// </summary>
        public DateOnly? ReviewedOn { get; set; }

        /// <summary>
        /// The user who reviewed this request
        /// </summary>
        [StringLength(200)]
        public string? ReviewedBy { get; set; }

        /// <summary>
        /// Mirrors the setting which can be toggled on and off in manager portal. When this value is false, the job request will not show in the member portal
        /// </summary>
        public bool IsShownOnMemberPortal { get; set; }

        /// <summary>
        /// Useful for showing a friendly version of a job request in the grid and other places
        /// </summary>
        public int JobRequestNumber { get; set; }

        #region Posting Panel

        /// <summary>
        /// Required on a nullable type makes a blank form value fail validation instead of silently
        /// binding to a default date.
        /// </summary>
        [Required, Display(Name = "Request Date")]
        public DateTimeOffset? RequestDate { get; set; }

        [Required, Display(Name = "Employer")]
        public Guid? CompanyId { get; set; }
        
        public CompanyDto? Company { get; set; }
        
        [Required, Display(Name = "Request Type")]
        public int? JobRequestTypeId { get; set; }

        [Required, Display(Name = "Request Status")]
        public int? JobRequestStatusTypeId { get; set; }

        /// <summary>
        /// Needed when a request is canceled
        /// </summary>
        [Display(Name = "Request Cancellation Reason")]
        public int? JobRequestCancellationReasonTypeId { get; set; }

        public DateTimeOffset? RequestCancelledDateTime { get; set; }

        public string? CancelledBy { get; set; }

        /// <summary>
        /// Rejects a request whose worksite equals the From Worksite.
        /// </summary>
        [Required, Display(Name = "Worksite")]
        [NotEqual(nameof(TransferFromWorksiteId), OtherPropertyDisplayName = "From Worksite")]
        public int? WorksiteId { get; set; }

        public WorksiteDto? Worksite { get; set; }

        /// <summary>
        /// Who the job request is open to, determines the WorkerTypes that are listed in the member portal
        /// </summary>
        [Display(Name = "Open To")]
        public int? JobRequestOpenToTypeId { get; set; }

        public int? JobRequestJobTypeId { get; set; }

        public JobRequestJobTypeDto? JobRequestJobType { get; set; }

        [StringLength(50), Display(Name = "Type of Work")]
        public string? TypeOfWork { get; set; }

        public bool IsRandomDrugTestingPerformed { get; set; }

        public bool IsRfidUsed { get; set; }

        [Required, Display(Name = "Start Date")]
        public DateTimeOffset? StartDate { get; set; }

        [StringLength(10)]
        public string? Shift { get; set; }

        /// <summary>
        /// Valid values are 1 - 3
        /// </summary>
        [Range(1,3), Display(Name = "Rate Code")]
        public JobRequestRateCode? RateCode { get; set; }

        public int? JobRequestShiftScheduleTypeId { get; set; }

        public int? JobRequestRotationTypeId { get; set; }

        [Display(Name = "Estimated End Date")]
        public DateOnly? EstimatedEndDate { get; set; }

        [Display(Name = "Labour Agreement"), Required]
        public int? LabourAgreementId { get; set; }

        [StringLength(400), Display(Name = "Work Schedule Comments")]
        public string? WorkScheduleComment { get; set; }
        #endregion

        #region Camp Panel

        [Display(Name = "Camp / Subsistence")]
        public int? JobRequestLivingSupportTypeId { get; set; }

        [Display(Name = "Primary Camp")]
        public int? PrimaryJobRequestCampId { get; set; }

        [Display(Name = "Alternate Camp")]
        public int? AlternateJobRequestCampId { get; set; }

        public bool IsTapProvided { get; set; }

        public bool IsCampAvailableOnDaysOff { get; set; }

        [Display(Name = "Is LOA Provided")]
        public bool IsLoaProvided { get; set; }

        /// <summary>
        /// The LOA amount becomes required only while IsLoaProvided is true.
        /// </summary>
        [RequiredIf(nameof(IsLoaProvided), true)]
        [Display(Name = "LOA Amount")]
        public int? LivingOnsiteAllowanceTypeId { get; set; }

        public LivingOnsiteAllowanceTypeDto? LivingOnsiteAllowanceType { get; set; }

        [Display(Name = "Camp and Subsistence Comments"), StringLength(400)]
        public string? CampAndSubsistenceComments { get; set; }

        #endregion

        public bool IsRsapSite { get; set; }

        public bool IsDrugAndAlcoholTestingRequired { get; set; }

        [StringLength(400), Display(Name = "Drug & Alcohol Testing Information")]
        public string? DrugAndAlcoholTestingInformation { get; set; }

        [StringLength(400), Display(Name = "Pre-Mobilization Information")]
        public string? PreMobilizationInformation { get; set; }

        [StringLength(400), Display(Name = "Orientation Information")]
        public string? OrientationInformation { get; set; }

        [StringLength(1000)]
        public string? InternetComments { get; set; }

        [StringLength(1000)]
        public string? AdditionalComments { get; set; }

        [StringLength(1000)]
        public string? WeldTestInfo { get; set; }

        [Required, Display(Name = "Ordered By")]
        public Guid? OrderedByCompanyContactId { get; set; }

        public Guid? SiteContactCompanyContactId { get; set; }

        /// <summary>
        /// When present, the phone number's own annotations are checked along with this request.
        /// </summary>
        [ValidateComplexType]
        public PhoneNumberWithExtensionDto? SiteContactPhoneNumber { get; set; }

        [Display(Name = "Direct Site Contact")]
        public Guid? DirectSiteCompanyContactId { get; set; }

        /// <summary>
        /// Positions and name hires travel with the parent, so children can be created in the same
        /// save as the request.
        /// </summary>
        public List<JobRequestPositionDto>? Positions { get; set; }

        public List<JobRequestNameHireDto>? NameHires { get; set; }
        
        /// <summary>
        /// Note that this does not build off of job type = any since an employer can post
        /// for a shop on the field side because the calculated job type is based on
        /// the position types. In other words when querying for "shop" or "field" we are
        /// always concerned with the actual shop and field designations
        /// </summary>
        public bool IsShopBasedRequest => Worksite?.FieldOrShop == "Shop";
  
        /// <summary>
        /// Both checks are exact, case-sensitive string matches. A null Worksite or any other
        /// FieldOrShop value makes both IsShopBasedRequest and IsFieldBasedRequest false.
        /// </summary>
        public bool IsFieldBasedRequest => Worksite?.FieldOrShop == "Field";

        /// <summary>
        /// Clears out all of the camp and subsistence, fields can't be set to null due to not null constraints
        /// </summary>
        public void ClearCampAndSubsistenceInformation(int noneTypeId)
        {
            // A zero or negative id throws before any field is touched, so the request is left
            // unchanged.
            if (noneTypeId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(noneTypeId));
            }

            // Living support is set to the caller's "none" id rather than null, because this value
            // cannot be null.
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
