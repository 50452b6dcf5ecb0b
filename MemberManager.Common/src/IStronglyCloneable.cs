/*
 * Clone contract returning T rather than object; T is covariant and reference-only.
 */
namespace MemberManager.Common;

public interface IStronglyCloneable<out T> where T : class
{
    T Clone();
}
