namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extension methods on type <see cref="byte" />.
/// </summary>
public static class ByteExtensions
{
    /// <summary>
    /// Checks if the content of an image file is in PNG format.
    /// </summary>
    public static bool IsPngImage(this byte[] imageBytes)
    {
        // Null or empty input returns false before the lookup, so the lookup never sees an empty
        // array.
        if (imageBytes is null || !imageBytes.Any())
        {
            return false;
        }

        return DocumentTypeLookup.IsPngImage(imageBytes);
    }
}
