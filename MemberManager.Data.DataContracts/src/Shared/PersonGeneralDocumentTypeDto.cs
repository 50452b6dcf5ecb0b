/*
 * Person document type lookup: a required name of up to 50 characters on top of the shared lookup
 * item flags.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class PersonGeneralDocumentTypeDto : LookupItemDtoBase
{
    public int PersonGeneralDocumentTypeId { get; set; }

    [Required(AllowEmptyStrings = false), StringLength(50), Display(Name = "Item Name")]
    public string PersonGeneralDocumentTypeName { get; set; }
}
