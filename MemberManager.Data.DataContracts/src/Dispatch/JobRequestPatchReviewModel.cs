using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// Because IsMarkingAsReviewed is a plain bool, omitting it binds false, which means marking
    /// the request as unreviewed.
    /// </summary>
    public class JobRequestPatchReviewModel
    {
        /// <summary>
        /// This model is designed to support SPA where the value is represented locally as a string, 
        /// but the value needs to go across the wire as a Guid? for MVC to bind to it correctly
        /// on the server. If the value goes across the wire as a string it will always be non-null, 
        /// because of how MVC model binding works.
        /// </summary>
        [Required, Display(Name = "Job Request ID")]
        public Guid? JobRequestId { get; set; }
        
        /// <summary>
        /// True indicates the user is marking the item as reviewed, false indicates the user is marking the
        /// item as unreviewed
        /// </summary>
        public bool IsMarkingAsReviewed { get; set; }
    }
}
