using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Represents an Out of Work Registry a Person is eligible for.
/// </summary>
public class PersonEligibleOutOfWorkListItem
{
    /// <summary>
    /// Gets or sets the identifier of the Person.
    /// </summary>
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the current Out of Work Registry identifier for the person.
    /// </summary>
    public int? OutOfWorkRegistryId { get; set; }

    /// <summary>
    /// Gets or sets the current Out of Work Registry's name.
    /// </summary>
    [StringLength(200)]
    public string? OutOfWorkRegistryName { get; set; }

    /// <summary>
    /// Gets or sets the previous Out of Work Registry identifier for the person.
    /// </summary>
    public int? PreviousOutOfWorkRegistryId { get; set; }

    /// <summary>
    /// Gets or sets the previous Out of Work Registry's name.
    /// </summary>
    [StringLength(200)]
    public string? PreviousOutOfWorkRegistryName { get; set; }
}
