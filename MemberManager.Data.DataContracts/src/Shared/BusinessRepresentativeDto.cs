/*
 * Business representative record: a staff worker, which validation requires, an active flag and an
 * optional list of regions keyed by a Guid id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Data.DataContracts.Dispatch;

namespace MemberManager.Data.DataContracts.Shared;

public class BusinessRepresentativeDto
{
    public Guid BusinessRepresentativeId { get; set; }

    [Required]
    public StaffWorkerDto? StaffWorker { get; set; }
    public bool IsActive { get; set; }
    public List<BusinessRepresentativeRegionDto>? Regions { get; set; }
}
