/*
 * Request open-to type IDs; none has a default, so each stays 0 and fails the positivity check
 * until it is set.
 */
namespace MemberManager.Common.Configuration;

public class RequestOpenToTypeConfiguration
{
    public int MembersAndApaTypeId { get; set; }
    public int TravelCardsTypeId { get; set; }
    public int NonMembersTypeId { get; set; }

    public List<int> AllValues => [MembersAndApaTypeId, TravelCardsTypeId, NonMembersTypeId];
    public bool IsConfigurationValid => AllValues.All(v => v > 0);
}
