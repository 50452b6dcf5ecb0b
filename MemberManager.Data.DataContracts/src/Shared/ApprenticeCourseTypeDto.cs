/*
 * Lookup entry for an apprentice course type, with required year and trade type ids. They are
 * nullable so Required can reject a missing value. RecordId mirrors ApprenticeCourseTypeId and
 * both JSON serializers skip it.
 */
using System;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class ApprenticeCourseTypeDto : SimpleLookupDtoBase, ILookupDto
{
    public int ApprenticeCourseTypeId { get; set; }

    [Required, Display(Name = "Apprentice Year")]
    public int? ApprenticeYear { get; set; }
    [Required, Display(Name = "Trade Type")]
    public int? TradeTypeId { get; set; }

    [JsonIgnore]
    [Newtonsoft.Json.JsonIgnore]
    public int RecordId
    {
        get => ApprenticeCourseTypeId;
        set => ApprenticeCourseTypeId = value;
    }
}
