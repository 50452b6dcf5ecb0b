/*
 * Adds a success flag to the inherited image byte payload.
 */
namespace MemberManager.Common
{
    public class ImageResizeResponseDto : ImageDtoBase
    {
        public bool IsSuccessful { get; set; }
    }
}
