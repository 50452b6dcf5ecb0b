/*
 * Trade credentials that a member uploads for review. It holds apprentice, journeyman and Red Seal
 * file numbers, the issuing province and country codes (3 characters each), an ABSA number as text
 * plus a numeric form limited to 1 to 99999, a Grade C certificate with an expiry date, and a
 * stored document id for each file type. AssociatedPersonTradeId is an optional link to another
 * trade record. The person and the trade classification are required, and their nullable types let
 * Required catch omitted values.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;

namespace MemberManager.Data.DataContracts.Web;

public class MemberUploadedPersonTradeDto : VerifiableDataModelDtoBase
{
    public Guid MemberUploadedPersonTradeId { get; set; }

    [Required, Display(Name = "Person")] public Guid? PersonId { get; set; }

    public Guid? AssociatedPersonTradeId { get; set; }

    [StringLength(35)] public string? ApprenticeFileNumber { get; set; }
    [StringLength(35)] public string? JourneymanFileNumber { get; set; }
    [StringLength(35)] public string? RedSealFileNumber { get; set; }

    [StringLength(3)]
    public string IssuingProvinceCode { get; set; }

    [StringLength(3)]
    public string IssuingCountryCode { get; set; }

    [StringLength(20)] public string? AbsaNumber { get; set; }

    [Range(1, 99999)] public int? AbsaNumeric { get; set; }

    [StringLength(35)] public string? GradeCCertificateNumber { get; set; }

    public bool IsPrimaryTradeForPerson { get; set; }
    [Required, Display(Name = "Trade Classification")] public int? TradeClassificationTypeId { get; set; }

    public Guid? ApprenticeFileStoredDocumentId { get; set; }
    public Guid? JourneymanFileStoredDocumentId { get; set; }
    public Guid? RedSealFileStoredDocumentId { get; set; }
    public Guid? AbsaFileStoredDocumentId { get; set; }
    public Guid? GradeCCertificateFileStoredDocumentId { get; set; }
    public DateTimeOffset? GradeCCertificateExpiryDate { get; set; }

}
