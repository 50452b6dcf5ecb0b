using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// A job request will have 1 or more positions 
    /// </summary>
    public class JobRequestPositionDto
    {
        public Guid JobRequestPositionId { get; set; }

        [Required, Display(Name = "Job Request")]
        public Guid JobRequestId { get; set; }

        [Display(Name = "Field Position Type")]
        public int? FieldPositionTypeId { get; set; }

        [Display(Name = "Shop Position Type")]
        public int? ShopPositionTypeId { get; set; }
        
        /// <summary>
        /// When constructing or editing positions on a request the user can enter any number between 1 and 9999 for this value
        /// </summary>
        [Range(1, 9999, ErrorMessage = "Please choose a number between 1 and 9999"), Display(Name = "# Required")]
        public int NumberRequired { get; set; }

        /// <summary>
        /// Any value above zero counts as having dispatches.
        /// </summary>
        public int NumberFilled { get; set; }
        
        public int AssociatedNameHiresCount { get; set; }
        
        public int PendingNameHiresCount { get; set; }

        public bool HasAssociatedDispatches => NumberFilled > 0;
         
        public bool HasAssociatedNameHires => AssociatedNameHiresCount > 0;
               
        /// <summary>
        /// True when either dispatches or associated name hires exist. For example, NumberFilled 0
        /// with 1 associated name hire gives true. PendingNameHiresCount plays no part.
        /// </summary>
        public bool HasAssociatedChildRecords => HasAssociatedDispatches || HasAssociatedNameHires;
    }
}
