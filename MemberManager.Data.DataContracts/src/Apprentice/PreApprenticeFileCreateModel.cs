/*
 * Input for creating a pre-apprentice file: only the selected person, checked by GuidRequired.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Apprentice;

public class PreApprenticeFileCreateModel
{
    [GuidRequired(ErrorMessage = "A person must be selected")]
    public Guid? PersonId { get; set; }
}
