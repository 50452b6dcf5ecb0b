/*
 * Validates that a date value is not after the current local day, and lets null pass. Values are
 * converted to DateTime and compared with DateTime.Today, which is midnight.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace MemberManager.Common.Annotations;

public class DateNotLaterThanToday : ValidationAttribute
{
    public DateNotLaterThanToday()
        : base("The {0} field must not be later than {1}.")
    {
    }

    public override bool RequiresValidationContext => true;

    public override string FormatErrorMessage(string name)
    {
        // The second placeholder receives DateTime.Today, formatted with the current culture.
        return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, DateTime.Today);
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        if (value is null)
        {
            return ValidationResult.Success;
        }

        List<Type> validDateTypes = [typeof(DateTime), typeof(DateTime?), typeof(DateTimeOffset), typeof(DateTimeOffset?), typeof(DateOnly), typeof(DateOnly?)];
        if (!validDateTypes.Contains(value.GetType()))
        {
            throw new InvalidOperationException($"This attribute only works with {nameof(DateOnly)}, {nameof(DateTime)}, and {nameof(DateTimeOffset)} types.");
        }

        DateTime? validDate = value switch
        {
            DateTimeOffset dateTimeOffset => dateTimeOffset.DateTime,
            DateTime dateTime => dateTime,
            DateOnly dateOnly => dateOnly.ToDateTime(TimeOnly.MinValue),
            _ => null
        };

        // Because the limit is midnight, a DateTime on the current day with a time part fails:
        // 14:30 today is later than 00:00 today. A DateOnly for today becomes midnight and passes.
        if (validDate > DateTime.Today)
        {
            string errorMessage = FormatErrorMessage(validationContext.DisplayName);
            return new ValidationResult(errorMessage, [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }
}
