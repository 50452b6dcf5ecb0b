/*
 * Carries the ids of the people to transfer onto a job request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestAddTransfersModel
{
    /// <summary>
    /// MinLength rejects an empty list, but a null list passes this attribute.
    /// </summary>
    [MinLength(1, ErrorMessage = "At least one person needs to be selected")]
    public List<Guid> PersonIdsToTransfer { get; set; }
}
