/*
 * Records a person's bid on a job request, with a callback phone number, bid type, backfill flag
 * and pass-on-call type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Dispatch;

public class JobRequestBidDto : AuditInformationDtoBase
{
    public Guid JobRequestBidId { get; set; }

    [Required] 
    public Guid PersonId { get; set; }

    public Guid? JobRequestId { get; set; }

    /// <summary>
    /// Required rejects a null phone number, and ValidateComplexType also validates the phone
    /// number's own fields.
    /// </summary>
    [Required]
    [ValidateComplexType]
    public PhoneNumberDto CallbackPhoneNumber { get; set; }

    [StringLength(30)]
    public string BidType { get; set; }

    public bool IsBackFill { get; set; }
    public int? PassOnCallTypeId { get; set; }
}
