using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for creating a new membership file for a given Person.
/// </summary>
public class MembershipFileCreationDto
{
    /// <summary>
    /// Gets or sets the identifier for the Person.
    /// </summary>
    [GuidRequired]
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the type of file to create.
    /// </summary>
    [StringLength(50)]
    [Required(AllowEmptyStrings = false)]
    public string FileType { get; set; }
}
