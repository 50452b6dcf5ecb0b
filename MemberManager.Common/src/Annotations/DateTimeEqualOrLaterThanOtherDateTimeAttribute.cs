/*
 * Validates that a date property is equal to or later than another property of the same object,
 * which is found by name through reflection. Both values are converted to DateTime before
 * comparing, so DateTime, DateTimeOffset and DateOnly can be mixed. When the other property has a
 * DisplayAttribute name, IsValid stores it on the attribute and FormatErrorMessage then uses it.
 * The message must therefore be formatted after that lookup.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class DateTimeEqualOrLaterThanOtherDateTimeAttribute : ValidationAttribute
{
    public DateTimeEqualOrLaterThanOtherDateTimeAttribute(string otherProperty)
        : base("The {0} field must be the same or later than {1}.")
    {
        OtherProperty = otherProperty;
    }

    /// <summary>
    /// Defaults to true, which lets a null value pass. When false, a null value is a validation
    /// error.
    /// </summary>
    public bool TreatNullValueAsValid { get; set; } = true;
    public string OtherProperty { get; }

    /// <summary>
    /// Takes priority over the other property's DisplayAttribute name and its plain name in the
    /// error message.
    /// </summary>
    public string? OtherPropertyDisplayName
    {
        get;
        set;
    }

    public override bool RequiresValidationContext => true;

    public override string FormatErrorMessage(string name)
    {
        return string.Format(
            CultureInfo.CurrentCulture,
            ErrorMessageString,
            name,
            OtherPropertyDisplayName ?? otherPropertyDisplayAttributeNamePropertyValue ?? OtherProperty);
    }

    /// <summary>
    /// Filled from the other property's DisplayAttribute during IsValid. It stays on the attribute
    /// instance and is not cleared when a later lookup finds no DisplayAttribute.
    /// </summary>
    private string? otherPropertyDisplayAttributeNamePropertyValue;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        if (value is null && TreatNullValueAsValid)
        {
            return ValidationResult.Success;
        }

        PropertyInfo? otherProperty = validationContext.ObjectType.GetProperty(OtherProperty);
        if (otherProperty == null)
        {
            return new ValidationResult(
                string.Format(
                    CultureInfo.CurrentCulture,
                    "Could not find a property named '{0}'.",
                    OtherProperty));
        }

        if (otherProperty.GetCustomAttribute(typeof(DisplayAttribute)) is DisplayAttribute displayAttributeFromOtherProperty)
        {
            otherPropertyDisplayAttributeNamePropertyValue = displayAttributeFromOtherProperty.Name;
        }

        // Reached only when TreatNullValueAsValid is false, so a null value is an error once the
        // other property is found.
        if (value is null)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }

        List<Type> validDateTypes = [typeof(DateTime), typeof(DateTime?), typeof(DateTimeOffset), typeof(DateTimeOffset?), typeof(DateOnly), typeof(DateOnly?)];

        // The value is checked by runtime type and the other property by declared type. That is
        // why the nullable types are listed: a DateTime? property matches here.
        if (!validDateTypes.Contains(value?.GetType()) || !validDateTypes.Contains(otherProperty.PropertyType))
        {
            throw new InvalidOperationException($"This attribute only works with {nameof(DateOnly)}, {nameof(DateTime)}, and {nameof(DateTimeOffset)} types.");
        }

        // Actual comparison
        object? otherValue = otherProperty.GetValue(validationContext.ObjectInstance);
        // An empty other property means there is nothing to compare against, so the value passes.
        if (otherValue == null)
        {
            return ValidationResult.Success;
        }
        DateTime? otherValueAsDateTime = otherValue switch
        {
            DateTimeOffset dateTimeOffset => dateTimeOffset.DateTime,
            DateTime dateTime => dateTime,
            DateOnly dateOnly => dateOnly.ToDateTime(TimeOnly.MinValue),
            _ => null
        };

        DateTime? valueAsDateTime = value switch
        {
            DateTimeOffset dateTimeOffset => dateTimeOffset.DateTime,
            DateTime dateTime => dateTime,
            DateOnly dateOnly => dateOnly.ToDateTime(TimeOnly.MinValue),
            _ => null
        };

        // Equal values pass. Example: a DateOnly becomes midnight, so against a DateTime of 09:00
        // on the same day it is earlier and fails.
        if (valueAsDateTime < otherValueAsDateTime)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }
}
