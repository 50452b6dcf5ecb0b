using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.SearchCriteria
{
    /// <summary>
    /// Not a QueryModelBase, so it has no IsEmpty or Reset; both properties carry Required for
    /// validation.
    /// </summary>
    public class NonDispatchNotificationQueryModel
    {
        /// <summary>
        /// null or a which lookup list of out of work list registry ids
        /// </summary>
        [Required]
        [Display(Name = "Out of Work List")]
        public List<int?> OutOfWorkRegistryIds { get; set; }
        /// <summary>
        /// the date that the employer has requested workers for
        /// </summary>
        [Required]
        [Display(Name = "Bid Date")]
        public DateOnly? BidForDate { get; set; }
    }
}
