/*
 * A validation attribute that makes a property required only while another property of the same
 * object, looked up by name through reflection on the validated object's type, equals a given
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace MemberManager.Common.Annotations;

/// <summary>
/// Requires this field whenever the property named by PropertyName holds ComparisonValue.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
public class RequiredIfAttribute : ValidationAttribute
{
    public RequiredIfAttribute(string propertyName, object? comparisonValue)
        : base("The {0} field is required.")
    {
        PropertyName = propertyName;
        ComparisonValue = comparisonValue;
    }

    public string PropertyName { get; }

    public object? ComparisonValue { get; }

    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        // A wrong or missing property name produces a validation failure with its own message
        // rather than an exception.
        PropertyInfo? otherProperty = validationContext.ObjectType.GetProperty(PropertyName);
        if (otherProperty == null)
        {
            return new ValidationResult(
                string.Format(
                    CultureInfo.CurrentCulture,
                    "Could not find a property named '{0}'.",
                    PropertyName));
        }

        object? otherValue = otherProperty.GetValue(validationContext.ObjectInstance);
        // Equals compares boxed values by type and value, so a comparison value of 5 matches an
        // int property holding 5 but not a long holding 5; null matches null.
        if (!Equals(otherValue, ComparisonValue))
        {
            return ValidationResult.Success;
        }

        // Null fails, as does a blank string such as "  "; any other value, including 0, passes.
        if (value == null || (value is string strValue && strValue.Trim().Length == 0))
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName!]);
        }

        return ValidationResult.Success;
    }
}
