using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Person;

/// <summary>
/// Data Transfer Object for membership file / application list.
/// </summary>
public class MembershipFileListItem : AuditInformationDtoBase
{
    /// <summary>
    /// Gets or sets the identifier for the Record.
    /// </summary>
    public Guid MembershipFileId { get; set; }

    /// <summary>
    /// Gets or sets the identifier for the associated Person.
    /// </summary>
    public Guid PersonId { get; set; }

    /// <summary>
    /// Gets or sets the file status description.
    /// </summary>
    public string? FileStatus { get; set; }

    /// <summary>
    /// Gets or sets the file type description.
    /// </summary>
    public string? FileType { get; set; }
}
