/*
 * Subscribes a business representative to a job request. The BusinessRepresentative property can
 * carry that representative's details alongside the id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Data.DataContracts.Shared;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestBusinessRepresentativeSubscriberDto
{
    public Guid JobRequestBusinessRepresentativeSubscriberId { get; set; }

    /// <summary>
    /// Nullable so that Required rejects a missing job request.
    /// </summary>
    [Required]
    public Guid? JobRequestId { get; set; }

    public Guid BusinessRepresentativeId { get; set; }

    public BusinessRepresentativeDto BusinessRepresentative { get; set; }
}
