using MemberManager.Common;
using MemberManager.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace MemberManager.Common
{
    /// <summary>
    /// Model for report requests sent from the client to the server
    /// </summary>
    public class ReportRequestDto
    {
        /// <summary>
        /// The format of the report output
        /// </summary>
        public ReportOutputFormat Format { get; set; }

        /// <summary>
        /// The name of the report to run
        /// </summary>
        [Required(AllowEmptyStrings = false)]
        public string ReportName { get; set; } = null!;

        /// <summary>
        /// Key-value parameter names and corresponding values to be sent to the report.
        /// 
        /// Only the parameters that the report takes as inputs must be set, but we can set parameters that it doesn't have.
        /// Extra parameters don't hurt and are ignored.
        /// </summary>
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// If true, the reports layout will come from the acme.sharedreports.sharedreport table.
        /// If false, the report will come from the MemberReportMainLayout table.
        /// </summary>
        public bool IsSharedReport { get; set; } = false;

        /// <summary>
        /// If true, always encrypt IC fields in the report. If false, encrypt when a member has requested encryption at ic.member.encryptfields.
        /// </summary>
        public bool IcColumnEncryptionEnabled { get; set; } = false;
    }
}
