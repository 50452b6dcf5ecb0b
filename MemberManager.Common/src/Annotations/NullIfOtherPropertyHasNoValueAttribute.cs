/*
 * Fails a property that has a value while another property of the same object, found by name
 * through reflection, is null. Several instances can sit on one property, each naming a different
 * other property. The other property's DisplayAttribute name is stored on the instance during
 * IsValid for use in the error message.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
public class NullIfOtherPropertyHasNoValueAttribute : ValidationAttribute
{
    public NullIfOtherPropertyHasNoValueAttribute(string otherProperty)
        : base("The {0} field must be empty because {1} is empty.")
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

        // A missing other property yields an error carrying no member name.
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

        object? otherValue = otherProperty.GetValue(validationContext.ObjectInstance);

        // Only null counts as empty on either side. An empty string value still fails when the
        // other is null, and an empty string in the other property means it has a value.
        if (otherValue == null && value != null)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }
}
