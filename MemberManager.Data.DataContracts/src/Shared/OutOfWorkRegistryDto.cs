/*
 * Describes an out-of-work registry: a required name, an optional trade classification id with its
 * name for display, and active and purge flags.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MemberManager.Data.DataContracts.Shared;

public class OutOfWorkRegistryDto
{
    public int OutOfWorkRegistryId { get; set; }

    [Required(AllowEmptyStrings = false), StringLength(200), Display(Name = "Registry Name")]
    public string OutOfWorkRegistryName { get; set; }

    [Display(Name = "Trade Classification")]
    public int? TradeClassificationTypeId { get; set; }
    /// <summary>
    /// Has no validation attributes, unlike the registry name above.
    /// </summary>
    public string TradeClassificationName { get; set; }

    public bool IsActive { get; set; }

    public bool IsPurgeEnabled { get; set; }

    [StringLength(100)]
    public string? LegacyCode { get; set; }
}
