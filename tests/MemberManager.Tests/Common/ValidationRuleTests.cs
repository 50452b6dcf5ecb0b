/*
 * Runs the DataAnnotations validator over DTOs and one small local class to pin the behaviour of
 * the project's conditional, comparison, digit-count and format rules. Most tests filter the
 * results down to one member, so other rules on the same DTO do not decide the outcome.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common;
using MemberManager.Common.Annotations;
using MemberManager.Common.Extensions;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.Data.DataContracts.OEP;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.Tests.Common;

/// <summary>
/// The validation attributes of MemberManager.Common as the DTOs of DataContracts and Common use them.
/// </summary>
public class ValidationRuleTests
{
    private static List<ValidationResult> Validate(object obj)
    {
        var results = new List<ValidationResult>();
        // Without validateAllProperties only Required attributes would run, and the conditional
        // and comparison rules would go unchecked. The bool return is ignored because the list
        // carries the outcome.
        Validator.TryValidateObject(obj, new ValidationContext(obj), results, validateAllProperties: true);
        return results;
    }

    /// <summary>
    /// Flattens the member names of every result, so one member named by two results appears twice.
    /// </summary>
    private static string[] MembersInError(object obj) => Validate(obj).SelectMany(r => r.MemberNames).ToArray();

    [Theory]
    [InlineData(true, null, false)]
    [InlineData(true, "  ", false)]
    [InlineData(true, "12 Main St", true)]
    [InlineData(false, null, true)]
    public void RequiredIfBool_AddressLine1IsRequiredOnlyForARequiredAddress(bool isRequired, string? address1, bool valid)
    {
        // City, region and postal code are filled, so only Address1 varies between cases. A
        // whitespace-only Address1 counts as missing when IsRequired is true.
        var address = new AddressDto { IsRequired = isRequired, Address1 = address1, City = "Regina", RegionCode = "SK", PostalCode = "S4P 3Y2" };

        Assert.Equal(valid, !MembersInError(address).Contains(nameof(AddressDto.Address1)));
    }

    [Theory]
    [InlineData("Transfer In", null, false)]
    [InlineData("Transfer In", "5f0c1d7e-4d1a-4c55-9b1e-0a6b7d2e9f11", true)]
    [InlineData("New", null, true)]
    public void RequiredIfString_TransferInNeedsTheLodgeTransferredFrom(string fileType, string? lodgeId, bool valid)
    {
        // Only the Transfer In file type needs TransferringFromLodgeCompanyId; with New, a null
        // lodge passes.
        var file = new MembershipFileDto
        {
            PersonId = Guid.NewGuid(),
            FileType = fileType,
            TransferringFromLodgeCompanyId = lodgeId is null ? null : Guid.Parse(lodgeId),
        };

        Assert.Equal(valid, !MembersInError(file).Contains(nameof(MembershipFileDto.TransferringFromLodgeCompanyId)));
    }

    [Theory]
    [InlineData(null, null, new[] { "FieldPositionId", "ShopPositionId" })]
    [InlineData(3, null, new string[0])]
    [InlineData(null, 4, new string[0])]
    public void RequiredIfNull_ARecallNeedsAFieldOrAShopPosition(int? fieldPositionId, int? shopPositionId, string[] expectedErrors)
    {
        var selection = new RequisitionRecallSelectionSaveModel { PersonId = Guid.NewGuid(), FieldPositionId = fieldPositionId, ShopPositionId = shopPositionId };

        // With both positions null, each is named, so the sorted names list both; either one alone
        // clears both errors.
        Assert.Equal(expectedErrors, MembersInError(selection).Order());
    }

    [Theory]
    [InlineData(7, false)]
    [InlineData(8, true)]
    public void NotEqual_TransferFromWorksiteMustDifferFromTheWorksite(int transferFromWorksiteId, bool valid)
    {
        // With IsTransferRequest set, equal worksites (7 and 7) must give exactly one error on
        // TransferFromWorksiteId, and 8 must give none.
        var request = new JobRequestCreationModel { WorksiteId = 7, TransferFromWorksiteId = transferFromWorksiteId, IsTransferRequest = true };

        var errors = Validate(request).Where(r => r.MemberNames.Contains(nameof(JobRequestCreationModel.TransferFromWorksiteId))).ToList();

        Assert.Equal(valid, errors.Count == 0);
        if (!valid)
        {
            Assert.Equal("The Transfer From Worksite field must not be the same as To Worksite.", Assert.Single(errors).ErrorMessage);
        }
    }

    [Theory]
    [InlineData("2023-12-31", false)]
    [InlineData("2024-01-01", false)]
    [InlineData("2024-01-02", true)]
    [InlineData(null, true)]
    public void DateTimeLaterThan_CertificationExpiresStrictlyAfterItsIssue(string? expiryDate, bool valid)
    {
        // Every other member is valid, so the whole result list is checked: an expiry before or on
        // the issue day fails, the next day passes, and a null expiry passes.
        var certification = new PersonTradeCertificationDto
        {
            PersonId = Guid.NewGuid(),
            TradeCertificationTypeId = 1,
            Number = "RS-1001",
            IssueDate = new DateOnly(2024, 1, 1),
            ExpiryDate = expiryDate is null ? null : DateOnly.Parse(expiryDate),
        };

        var results = Validate(certification);

        Assert.Equal(valid, results.Count == 0);
        if (!valid)
        {
            Assert.Equal("The Expiry Date must be later than the Issue Date", Assert.Single(results).ErrorMessage);
        }
    }

    [Theory]
    [InlineData("2024-03-09", false)]
    [InlineData("2024-03-10", true)]
    [InlineData("2024-03-11", true)]
    public void DateTimeEqualOrLaterThan_ApplicationIsReceivedNoEarlierThanSent(string receivedDate, bool valid)
    {
        // Receiving on the same day the application was sent passes; one day earlier fails.
        var file = new MembershipFileDto
        {
            PersonId = Guid.NewGuid(),
            FileType = "New",
            ApplicationSentToMemberDate = new DateOnly(2024, 3, 10),
            ApplicationReceivedDate = DateOnly.Parse(receivedDate),
        };

        var errors = Validate(file).Where(r => r.MemberNames.Contains(nameof(MembershipFileDto.ApplicationReceivedDate))).ToList();

        Assert.Equal(valid, errors.Count == 0);
        if (!valid)
        {
            Assert.Equal("The Application Received field must be the same or later than Application Sent to Member.", Assert.Single(errors).ErrorMessage);
        }
    }

    /// <summary>
    /// Puts the comparison attribute on a nullable property with TreatNullValueAsValid turned off,
    /// a case no DTO here covers.
    /// </summary>
    private sealed class Shift
    {
        public DateTime? Start { get; set; }

        [DateTimeEqualOrLaterThanOtherDateTime(nameof(Start), TreatNullValueAsValid = false)]
        public DateTime? End { get; set; }
    }

    [Fact]
    public void DateTimeEqualOrLaterThan_AMissingValueThatMayNotBeNullIsAValidationError()
    {
        // End stays null while Start has a value, so the single error comes from the null counting
        // as invalid.
        var shift = new Shift { Start = new DateTime(2024, 3, 10, 7, 0, 0) };

        Assert.Equal("The End field must be the same or later than Start.", Assert.Single(Validate(shift)).ErrorMessage);
    }

    [Theory]
    [InlineData("member@example.com", true)]
    [InlineData("member.example.com", false)]
    [InlineData("", false)]
    [InlineData(null, false)]
    public void IsValidEmailAddress_AMissingOrMalformedAddressIsNotValid(string? emailAddress, bool valid)
    {
        // The null-forgiving operator lets null reach the extension method, which must then return
        // false rather than throw.
        Assert.Equal(valid, emailAddress!.IsValidEmailAddress());
    }

    [Theory]
    [InlineData("046 454 286", true)]
    [InlineData("046-454-286", true)]
    [InlineData("046454286", true)]
    [InlineData("046 454 287", false)]
    [InlineData("46 454 286", false)]
    public void SocialInsuranceNumber_NineDigitsPassingTheLuhnCheck(string sin, bool valid)
    {
        // Spaces or hyphens between digit groups are accepted. For 046454286, doubling every
        // second digit from the right (8 becomes 16, giving 7; each 4 becomes 8) and summing gives
        // 50, a multiple of ten. A final 7 gives 51 and fails, as do eight digits.
        var dto = new PersonSocialInsuranceNumberDto { PersonId = Guid.NewGuid(), SocialInsuranceNumber = sin };

        var results = Validate(dto);

        Assert.Equal(valid, results.Count == 0);
        if (!valid)
        {
            Assert.Equal("Social Insurance # is not a valid Social Insurance Number.", Assert.Single(results).ErrorMessage);
        }
    }

    [Theory]
    [InlineData("(306) 555-0123", true, null)]
    [InlineData("555-0123", true, "The phone number should have 10 digits")]
    [InlineData(null, true, "The Phone # field is required.")]
    [InlineData(null, false, null)]
    public void MinimumDigitCountAndRequiredIf_PhoneNumber(string? number, bool isRequired, string? expectedError)
    {
        // A null Number is passed with the null-forgiving operator. Seven digits fail the
        // ten-digit minimum, null fails only when IsRequired is set, and null with IsRequired off
        // gives no error at all.
        var phone = new PhoneNumberDto { Number = number!, NumberType = PhoneNumberTypes.MobilePhoneNumberType, IsRequired = isRequired };

        var errors = Validate(phone).Where(r => r.MemberNames.Contains(nameof(PhoneNumberDto.Number))).Select(r => r.ErrorMessage);

        // An expected null means no error on Number; otherwise exactly that one message must
        // appear.
        Assert.Equal(expectedError is null ? [] : [expectedError], errors);
    }
}
