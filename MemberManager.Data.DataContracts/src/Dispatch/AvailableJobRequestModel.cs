/*
 * Wraps a list of available job request items for the member portal with an optional last-updated
 * time and a success flag.
 */
using System;
using System.Collections.Generic;
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.Data.DataContracts.Dispatch;

public class AvailableJobRequestModel
{
    public List<MemberPortalAvailableJobListItem> JobRequests { get; set; }

    public DateTimeOffset? LastUpdatedDate { get; set; }

    public bool IsSuccess { get; set; }
}
