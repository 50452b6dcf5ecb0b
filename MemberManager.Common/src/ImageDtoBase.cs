/*
 * Abstract base giving derived image DTOs one shared raw-bytes property.
 */
namespace MemberManager.Common;

public abstract class ImageDtoBase
{
    public byte[] ImageData { get; set; }
}
