namespace MemberManager.Data.DataContracts.Dispatch
{
    /// <summary>
    /// Used for calculating name hires per job request to ensure the business ratio of name hires for outstation
    /// is not exceeded
    /// </summary>
    public class JobRequestNameHireRatioDto
    {
        public Guid JobRequestId { get; set; }

        public int JobRequestNumber { get; set; }

        public int TotalNumberRequired { get; set; }

        public int TotalNumberFilledByNameHires { get; set; }

        /// <summary>
        /// The percentage is stored, not computed from the two counts here, so whoever fills this
        /// object must keep all three consistent.
        /// </summary>
        public decimal Percentage { get; set; }
    }
}
