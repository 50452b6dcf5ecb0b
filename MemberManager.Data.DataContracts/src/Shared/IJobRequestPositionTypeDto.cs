namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// An interface for position types used by job requests
/// </summary>
public interface IJobRequestPositionTypeDto
{
    /// <summary>
    /// The name of the position
    /// </summary>
    string PositionName { get; set; }

    /// <summary>
    /// A flag indicating whether a position requires testing output (ie: welding, machine fixed operator)
    /// </summary>
    bool IsTestingRequired { get; set; }

    /// <summary>
    /// A flag indicating whether the position requires supervisory privileges (foreperson, shop steward)
    /// </summary>
    bool IsSupervisionRole { get; set; }
}
