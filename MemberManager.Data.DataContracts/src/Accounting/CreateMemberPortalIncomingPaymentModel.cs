#nullable enable
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    /// <summary>
    /// Collects a member-entered payment as only notes and a list of ChargeDto items. MinLength(1)
    /// requires at least one charge, and the list starts out empty.
    /// </summary>
    public class CreateMemberPortalIncomingPaymentModel
    {
        [StringLength (400)]
        public string? Notes { get; set; }

        [MinLength (1)]
        public List<ChargeDto> Charges { get; set; } = new List<ChargeDto> ();
    }
}
