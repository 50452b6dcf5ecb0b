using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Model for just updating an apprentice number for a Person.
/// </summary>
public class PersonApprenticeUpdateModel
{
    /// <summary>
    /// Gets or sets the identifier for the Person.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the apprentice number.
    /// </summary>
    [StringLength(20)]
    public string? ApprenticeNumber { get; set; }
}
