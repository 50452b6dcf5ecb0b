/*
 * Validates that a date or time property is strictly later than another property of the same
 * object, which is looked up by name through reflection. Null values on either side pass. Unlike
 * the equal-or-later variant it also accepts TimeOnly, and every value is converted to DateTime
 * before the comparison. The other property's DisplayAttribute name is read during IsValid and
 * stored on the instance for FormatErrorMessage.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public class DateTimeLaterThanOtherDateTimeAttribute : ValidationAttribute
{
    public DateTimeLaterThanOtherDateTimeAttribute(string otherProperty)
        : base("The {0} field must be later than {1}.")
    {
        OtherProperty = otherProperty;
    }

    public string OtherProperty { get; }

    public string? OtherPropertyDisplayName
    {
        get;
        set;
    }

    public override bool RequiresValidationContext => true;

    /// <summary>
    /// The second placeholder uses OtherPropertyDisplayName first, then the stored DisplayAttribute
    /// name, then the raw property name.
    /// </summary>
    public override string FormatErrorMessage(string name)
    {
        return string.Format(
            CultureInfo.CurrentCulture,
            ErrorMessageString,
            name,
            OtherPropertyDisplayName ?? otherPropertyDisplayAttributeNamePropertyValue ?? OtherProperty);
    }

    private string? otherPropertyDisplayAttributeNamePropertyValue;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        if (value is null)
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

        List<Type> validDateTypes =
        [
            typeof(DateTime), typeof(DateTime?), typeof(DateTimeOffset), typeof(DateTimeOffset?), typeof(DateOnly),
            typeof(DateOnly?), typeof(TimeOnly), typeof(TimeOnly?)
        ];
        // The value is matched by runtime type and the other property by declared type, so a
        // nullable other property passes this check. Any other type throws.
        if (!validDateTypes.Contains(value.GetType()) || !validDateTypes.Contains(otherProperty.PropertyType))
        {
            throw new InvalidOperationException($"This attribute only works with {nameof(DateOnly)}, {nameof(DateTime)}, {nameof(DateTimeOffset)}, and {nameof(TimeOnly)} types.");
        }

        // Actual comparison
        object? otherValue = otherProperty.GetValue(validationContext.ObjectInstance);
        if (otherValue == null)
        {
            return ValidationResult.Success;
        }
        DateTime? otherValueAsDateTime = otherValue switch
        {
            DateTimeOffset dateTimeOffset => dateTimeOffset.DateTime,
            DateTime dateTime => dateTime,
            DateOnly dateOnly => dateOnly.ToDateTime(TimeOnly.MinValue),
            TimeOnly timeOnly => DateTime.MinValue.Add(timeOnly.ToTimeSpan()),
            _ => null
        };

        DateTime? valueAsDateTime = value switch
        {
            DateTimeOffset dateTimeOffset => dateTimeOffset.DateTime,
            DateTime dateTime => dateTime,
            DateOnly dateOnly => dateOnly.ToDateTime(TimeOnly.MinValue),
            TimeOnly timeOnly => DateTime.MinValue.Add(timeOnly.ToTimeSpan()),
            _ => null
        };

        // The check is strict, so equal values fail: 10:00 against 10:00 returns the error, while
        // 10:01 against 10:00 passes.
        if (valueAsDateTime <= otherValueAsDateTime)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }
}
