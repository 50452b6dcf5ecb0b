/*
 * Carries only the two outside-review flags of a grievance lifecycle, for a partial update.
 */
namespace MemberManager.Data.DataContracts.Grievance;

public class GrievanceLifecycleExternalReviewPatchModel
{
    public bool IsWithLegal { get; set; }

    public bool IsWithBoilermakersInternational { get; set; }
}
