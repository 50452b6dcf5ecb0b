/*
 * Enum choosing a comparison: not equal, greater than, or less than.
 */
namespace MemberManager.Common.Annotations;

public enum NotEqualOperator
{
    NotEqual,
    GreaterThan,
    LessThan
}
