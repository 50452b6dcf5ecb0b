/*
 * Validates that a date value is not before the current local day, and lets null pass. DateTime,
 * DateTimeOffset and DateOnly values are converted to a DateTime and compared with DateTime.Today.
 * DateTime.Today is midnight, so any time on the current day passes.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace MemberManager.Common.Annotations;

public class DateNotEarlierThanToday : ValidationAttribute
{
    public DateNotEarlierThanToday()
        : base("The {0} field must be later than {1}.")
    {
    }

    public override bool RequiresValidationContext => true;

    public override string FormatErrorMessage(string name)
    {
        return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, DateTime.Today);
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        if (value is null)
        {
            return ValidationResult.Success;
        }

        List<Type> validDateTypes =
        [
            typeof(DateTime), typeof(DateTime?), typeof(DateTimeOffset), typeof(DateTimeOffset?), typeof(DateOnly), typeof(DateOnly?)
        ];
        // GetType on a boxed nullable returns the underlying type, so only the three plain types
        // can match here. Any other type throws rather than failing validation.
        if (!validDateTypes.Contains(value.GetType()))
        {
            throw new InvalidOperationException($"This attribute only works with {nameof(DateOnly)}, {nameof(DateTime)}, and {nameof(DateTimeOffset)} types.");
        }

        // A DateTimeOffset keeps its clock time and drops its offset, and a DateOnly becomes
        // midnight of that day.
        DateTime? validDate = value switch
        {
            DateTimeOffset dateTimeOffset => dateTimeOffset.DateTime,
            DateTime dateTime => dateTime,
            DateOnly dateOnly => dateOnly.ToDateTime(TimeOnly.MinValue),
            _ => null
        };

        if (validDate < DateTime.Today)
        {
            string errorMessage = FormatErrorMessage(validationContext.DisplayName);
            return new ValidationResult(errorMessage, [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }
}
