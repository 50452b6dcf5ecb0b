/*
 * Carries the two editable fields of one arrears notification row, the exclusion flag and notes,
 * keyed by an id that GuidRequired checks. Notes keeps the list item's 1000-character limit.
 */
#nullable enable
using System;
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting
{
    public class ArrearsNotificationPersonUpdateModel
    {
        [GuidRequired]
        public Guid ArrearsNotificationPersonId { get; set; }

        public bool IsExcludedFromNotifications { get; set; }

        [StringLength (1000)]
        public string? Notes { get; set; }
    }
}
