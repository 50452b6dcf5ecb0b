namespace MemberManager.Common
{
    /// <summary>
    /// This class meant to be a standard model for report results regardless if it is a .NET or .NET Framework report.
    /// </summary>
    public class ReportResult
    {
        /// <summary>
        /// Raw bytes of the report. Used when the report is to be sent to the HTML form as direct content.
        /// </summary>
        public byte[] ReportBytes { get; set; } = null!;

        /// <summary>
        /// Used for the name of the report when sent to the client.
        /// </summary>
        public string FileName { get; set; } = null!;
    }
}
