/*
 * Trade entry on a registration. It holds journeyman and Red Seal file numbers, the issuing
 * country and province, a required classification, and the ids and nested documents of the
 * uploaded files. GuidRequired on RegistrantId is a plain Guid that cannot be null. The province
 * code is required only through RequiredIf, which depends on IsIssuingProvinceCodeMandatory, and
 * that property is true for Canada and the United States.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Web;

public class RegistrantTradeDto
{
    [GuidRequired] public Guid RegistrantId { get; set; }

    public Guid RegistrantTradeId { get; set; }

    [StringLength(35)] public string? JourneymanFileNumber { get; set; }

    [StringLength(35)] public string? RedSealFileNumber { get; set; }
    [StringLength(3)] public string? IssuingCountryCode { get; set; }

    /// <summary>
    /// The condition property is named by a string literal, so the literal must change if
    /// IsIssuingProvinceCodeMandatory is renamed.
    /// </summary>
    [StringLength(3)]
    [RequiredIf("IsIssuingProvinceCodeMandatory", true, ErrorMessage = "This field is required.")]
    public string? IssuingProvinceCode { get; set; }
    [Display(Name = "Trade Classification"), Required(ErrorMessage = "Please select a classification")]
    public int? TradeClassificationTypeId { get; set; }
    public Guid? JourneymanFileStoredDocumentId { get; set; }

    [ValidateComplexType] public StoredDocumentDto? JourneymanFileDocument { get; set; }

    public Guid? RedSealFileStoredDocumentId { get; set; }

    [ValidateComplexType] public StoredDocumentDto? RedSealFileDocument { get; set; }

    /// <summary>
    /// These check only the stored document ids, not the nested document objects.
    /// </summary>
    public bool HasJourneymanDocument => JourneymanFileStoredDocumentId.HasValue;

    public bool HasRedSealDocument => RedSealFileStoredDocumentId.HasValue;


    /// <summary>
    /// Comparing in upper case makes "ca" and "Us" count. A null or other country code gives false.
    /// Only Newtonsoft.Json is told to skip this computed value.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public bool IsIssuingProvinceCodeMandatory => "CA" == IssuingCountryCode?.ToUpper() ||
                                                  "US" == IssuingCountryCode?.ToUpper();


    /// <summary>
    /// True only when every trade field is unset. RegistrantId is not checked, so a row with only
    /// RegistrantId filled in still counts as empty. The is not { } patterns are null checks on the
    /// nullable ids and documents.
    /// </summary>
    public bool IsEmpty => RegistrantTradeId == Guid.Empty &&
                           string.IsNullOrWhiteSpace(JourneymanFileNumber) &&
                           string.IsNullOrWhiteSpace(RedSealFileNumber) &&
                           string.IsNullOrWhiteSpace(IssuingCountryCode) &&
                           string.IsNullOrWhiteSpace(IssuingProvinceCode) &&
                           TradeClassificationTypeId is not {} &&
                           JourneymanFileStoredDocumentId is not { } &&
                           JourneymanFileDocument is not { } &&
                           RedSealFileStoredDocumentId is not { } &&
                           RedSealFileDocument is not { };
}
