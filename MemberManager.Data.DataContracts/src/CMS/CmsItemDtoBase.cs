/*
 * The shared base for CMS items: a publish window, a published flag, which revision to show, and
 * six audience flags.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace MemberManager.Data.DataContracts.CMS;

public abstract class CmsItemDtoBase : AuditInformationDtoBase
{
    /// <summary>
    /// Because of this constructor, every new derived item starts visible to everyone. Derived
    /// constructors run after it and can change the flag.
    /// </summary>
    protected CmsItemDtoBase()
    {
        IsVisibleToEveryone = true;
    }

    [Required]
    [Display(Name = "Start Date")]
    public DateOnly? StartDate { get; set; }
    
    [Display(Name = "Expiry Date")]
    public DateOnly? ExpiryDate { get; set; }
    public bool IsPublished { get; set; }
    public int? RevisionIdToDisplay { get; set; }
    
    public bool IsVisibleToEveryone { get; set; }
    public bool IsVisibleToApprovedPreApprentices { get; set; }
    public bool IsVisibleToMembers { get; set; }
    public bool IsVisibleToPermits { get; set; }
    public bool IsVisibleToTravelCards { get; set; }
    public bool IsVisibleToRetiredUsers { get; set; }

    /// <summary>
    /// True only when all six audience flags are false. Both JSON serializers ignore it, so it is
    /// never written out.
    /// </summary>
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    public bool HasNoPermissionsSet =>
            !IsVisibleToEveryone
         && !IsVisibleToApprovedPreApprentices
         && !IsVisibleToMembers
         && !IsVisibleToPermits
         && !IsVisibleToTravelCards
         && !IsVisibleToRetiredUsers;
}
