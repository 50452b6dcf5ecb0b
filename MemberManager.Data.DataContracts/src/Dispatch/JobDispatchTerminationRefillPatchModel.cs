/*
 * Sets IsRefillNeeded for the termination identified by JobDispatchTerminationId.
 */
using System;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobDispatchTerminationRefillPatchModel
{
    [GuidRequired]
    public Guid JobDispatchTerminationId { get; set; }

    public bool IsRefillNeeded { get; set; }
}
