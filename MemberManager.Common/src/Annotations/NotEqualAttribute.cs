/*
 * Compares a property with another property of the same object, which is found by name through
 * reflection. It fails according to Operator: on equal values for NotEqual, or on an order that
 * breaks GreaterThan or LessThan. A null value always passes, and non-null values are compared
 * through IComparable.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace MemberManager.Common.Annotations;

public class NotEqualAttribute : ValidationAttribute
{
    public NotEqualAttribute(string otherProperty)
        : base("The {0} field must not be the same as {1}.")
    {
        OtherProperty = otherProperty;
        // Setting default
        Operator = NotEqualOperator.NotEqual;
    }

    public string OtherProperty { get; }

    public string? OtherPropertyDisplayName
    {
        get; set;
    }

    public NotEqualOperator Operator
    {
        get; set;
    }

    public override bool RequiresValidationContext => true;

    public override string FormatErrorMessage(string name)
    {
        return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, OtherPropertyDisplayName ?? OtherProperty);
    }

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // https://stackoverflow.com/questions/1600292/asp-net-mvc-and-the-compare-validator-controlname-or-the-controltovalidate-pro/1610102#1610102
        if (value is null)
        {
            return ValidationResult.Success;
        }

        ArgumentNullException.ThrowIfNull(validationContext);

        PropertyInfo? otherProperty = validationContext.ObjectType.GetProperty(OtherProperty);
        if (otherProperty is null)
        {
            return new ValidationResult(
                string.Format(
                    CultureInfo.CurrentCulture,
                    "Could not find a property named '{0}'.",
                    OtherProperty));
        }

        object? otherValue = otherProperty.GetValue(validationContext.ObjectInstance);

        // Unequal values end NotEqual here without needing IComparable. NotEqual only reaches the
        // comparison below when the two values are equal.
        if (
            !Equals(otherValue, value)
            &&
            Operator == NotEqualOperator.NotEqual
        ) 
        {
            return ValidationResult.Success;
        }
        
        // A null other value is not IComparable, so GreaterThan or LessThan with an empty other
        // property throws here.
        if (otherValue is not IComparable comparable1 || value is not IComparable comparable2)
        {
            throw new InvalidOperationException("The two values being compared must both implement IComparable");
        }

        // The other value is the one calling CompareTo, so GreaterThan requires the validated
        // value to be larger. With the other at 5, a value of 7 passes and 5 fails; LessThan is
        // the reverse.
        bool fail = Operator switch
        {
            NotEqualOperator.NotEqual => (comparable1.CompareTo(comparable2) == 0),
            NotEqualOperator.GreaterThan => (comparable1.CompareTo(comparable2) >= 0),
            NotEqualOperator.LessThan => (comparable1.CompareTo(comparable2) <= 0),
            _ => throw new InvalidOperationException("The provided operator type '" + Operator + "' is not supported"),
        };
        if (fail)
        {
            // The message template is the same for every operator.
            return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), [validationContext.MemberName]);
        }
        return ValidationResult.Success;
    }
}

/// <summary>
/// Selects the rule used by NotEqualAttribute. The constructor sets NotEqual when none is given.
/// </summary>
public enum NotEqualOperator
{
    NotEqual,
    GreaterThan,
    LessThan
}
