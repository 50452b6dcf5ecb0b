/*
 * Links two grievances as parent and child, with optional full grievance objects for each side.
 */
using System.ComponentModel.DataAnnotations;

using MemberManager.Common.Annotations;

#nullable disable

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceLinkDto
{
    public Guid GrievanceLinkId { get; set; }

    /// <summary>
    /// Both ids are plain Guids, so an unchosen side holds the default empty value rather than
    /// null.
    /// </summary>
    [GuidRequired(ErrorMessage = "A parent grievance must be selected")]
    public Guid ParentGrievanceId { get; set; }

    public GrievanceDto ParentGrievance { get; set; }

    [GuidRequired(ErrorMessage = "A child grievance must be selected")]
    public Guid ChildGrievanceId { get; set; }

    public GrievanceDto ChildGrievance { get; set; }
}
