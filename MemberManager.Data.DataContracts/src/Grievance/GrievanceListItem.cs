/*
 * Row for grievance lists holding the id plus display text that is already resolved: number,
 * status, type, employer and worksite names, with no validation attributes.
 */
using System.ComponentModel.DataAnnotations;

#nullable disable

namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceListItem
{
    public Guid GrievanceId { get; set; }

    public string GrievanceNumber { get; set; }

    public string GrievanceStatus { get; set; }

    public string GrievanceType { get; set; }

    public string EmployerName { get; set; }

    public string WorksiteName { get; set; }
}
