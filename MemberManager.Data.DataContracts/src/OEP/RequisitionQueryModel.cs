/*
 * Search filters for requisitions, built on the shared query base.
 */
using MemberManager.Data.DataContracts.SearchCriteria;

namespace MemberManager.Data.DataContracts.OEP;

public class RequisitionQueryModel : QueryModelBase
{
    public string? EmployerRequisitionNumber { get; set; }

    public int? JobRequestNumber { get; set; }

    public int? WorksiteId { get; set; }

    public Guid? EmployerId { get; set; }

    public Guid? QueryingEmployerContactId { get; set; }

    /// <summary>
    /// QueryingEmployerContactId is left out, so a query holding only that id still counts as
    /// empty; a number made only of spaces also counts as empty.
    /// </summary>
    public override bool IsEmpty =>
        String.IsNullOrWhiteSpace(this.EmployerRequisitionNumber)
        && this.JobRequestNumber == null
        && this.WorksiteId == null
        && this.EmployerId == null;

    /// <summary>
    /// Clears the same four filters that IsEmpty checks and leaves QueryingEmployerContactId
    /// untouched.
    /// </summary>
    public override void Reset()
    {
        this.EmployerRequisitionNumber = null;
        this.JobRequestNumber = null;
        this.WorksiteId = null;
        this.EmployerId = null;
    }
}
