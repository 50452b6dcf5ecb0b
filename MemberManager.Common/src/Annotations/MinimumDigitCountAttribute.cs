/*
 * Checks that a string holds at least MinimumDigitCount characters, counted on what ToDigitsOnly
 * returns for the trimmed string. Null, non-string and blank values pass.
 */
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Extensions;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class MinimumDigitCountAttribute : ValidationAttribute
{
    public MinimumDigitCountAttribute()
    {
    }

    /// <summary>
    /// Defaults to 0, at which every string passes because no length is below zero.
    /// </summary>
    public int MinimumDigitCount
    {
        get; set;
    }

    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        if (value is not string strValue || string.IsNullOrWhiteSpace(strValue))
        {
            return ValidationResult.Success;
        }

        if (strValue.Trim().ToDigitsOnly().Length < MinimumDigitCount)
        {
            string errorMessage = FormatErrorMessage(validationContext.DisplayName);
            return new ValidationResult(errorMessage, [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }

    public override string FormatErrorMessage(string name)
    {
        // A set ErrorMessage is returned as is, without the field name inserted. Otherwise the
        // text names the field and the required count.
        return ErrorMessage ?? $"{name} must have a minimum of {MinimumDigitCount} digits.";
    }
}
