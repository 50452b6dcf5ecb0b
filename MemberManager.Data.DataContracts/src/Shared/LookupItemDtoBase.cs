/*
 * Shared base for lookup items: an active flag, member and employer portal visibility flags, and a
 * legacy code of up to 10 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MemberManager.Data.DataContracts.Shared;

public abstract class LookupItemDtoBase
{
    public bool IsActive { get; set; }

    public bool IsShownOnMemberPortal { get; set; }

    public bool IsShownOnEmployerPortal { get; set; }

    [StringLength(10)]
    public string? LegacyCode { get; set; }
}
