/*
 * Requires a property to have a value whenever another property of the same object, found by name
 * through reflection, is not null. Several instances can apply to one property. IsValid stores the
 * other property's DisplayAttribute name on the instance, and FormatErrorMessage reads it.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace MemberManager.Common.Annotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
public class RequiredIfOtherPropertyHasValueAttribute : ValidationAttribute
{
    public RequiredIfOtherPropertyHasValueAttribute(string otherProperty)
        : base("The {0} field is required because {1} has a value.")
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

    /// <summary>
    /// Kept after the call and not reset when the other property lacks a DisplayAttribute.
    /// </summary>
    private string? otherPropertyDisplayAttributeNamePropertyValue;    
    
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        ArgumentNullException.ThrowIfNull(validationContext);

        PropertyInfo? otherProperty = validationContext.ObjectType.GetProperty(OtherProperty);
        if (otherProperty == null)
        {
            // A missing other property yields an error with no member name attached, so it is not
            // tied to the validated field.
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
        
        // Any non-null other value counts as present, including an empty string, false or zero.
        object? otherValue = otherProperty.GetValue(validationContext.ObjectInstance);
        if (otherValue == null)
        {
            return ValidationResult.Success;
        }

        // Null fails, and so does a string that is empty after trimming. Values of any other type,
        // such as zero, pass.
        if (value == null)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }

        if (value is string strValue && strValue.Trim().Length == 0)
        {
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }

        return ValidationResult.Success;
    }
}
