/*
 * A named system setting whose display name and value are both required and limited to 200
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class SystemSettingDto
{
    [StringLength(200)]
    [Required]
    public string DisplayName { get; set; }

    [StringLength(200)]
    [Required]
    public string Value { get; set; }
}
