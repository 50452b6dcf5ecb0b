namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods for <see cref="List{T}" />.
/// </summary>
public static class ListExtensions
{
    /// <summary>
    /// Replaces an item in the list by first removing the item at the current index and then inserting the new item. If the
    /// current item is the only item in the list, it will simply be replaced with the new item.
    /// </summary>
    /// <exception cref="ArgumentNullException"><paramref name="list" /> or <paramref name="item" /> is null.</exception>
    /// <exception cref="IndexOutOfRangeException"><paramref name="index" /> is less than 0 or greater than the list count -1.</exception>
    public static List<T> Splice<T>(this List<T> list, int index, T item)
    {
        if (list is null)
        {
            throw new ArgumentNullException(nameof(list));
        }

        // An empty list always fails this check, since Count - 1 is -1.
        if (index < 0 || index > list.Count - 1)
        {
            throw new IndexOutOfRangeException();
        }

        if (item is null)
        {
            throw new ArgumentNullException(nameof(item));
        }

        // This branch is never reached, because an empty list has already thrown above.
        if (index == 0 && list.Count == 0)
        {
            list.Add(item);
        }
        else
        {
            // After removal, an index equal to the new Count means the last item was removed, so
            // it is appended instead of inserted.
            list.RemoveAt(index);

            if (index < list.Count)
            {
                list.Insert(index, item);
            }
            else
            {
                list.Add(item);
            }
        }

        return list;
    }
}
