/*
 * Checks a Social Insurance Number string with IsValidSocialInsuranceNumber. Null, non-string and
 * blank values pass.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Extensions;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class SocialInsuranceNumberAttribute : ValidationAttribute
{
    public SocialInsuranceNumberAttribute()
        : base("The {0} field is not a valid Social Insurance Number.")
    {
    }

    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        if (value is not string strValue || string.IsNullOrWhiteSpace(strValue))
        {
            return ValidationResult.Success;
        }

        // Only non-blank strings reach the check, and the raw string is passed untrimmed.
        if (!strValue.IsValidSocialInsuranceNumber())
        {
            string errorMessage = FormatErrorMessage(validationContext.DisplayName);
            return new ValidationResult(errorMessage, [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }

    public override string FormatErrorMessage(string name)
    {
        // A set ErrorMessage is returned unformatted. Otherwise the field name is placed in a
        // fixed sentence, so this method does not read the template given to the base constructor.
        return ErrorMessage ?? $"{name} is not a valid Social Insurance Number.";
    }
}
