/*
 * Declares one async call that turns an image resize request into a response.
 */
using MemberManager.Common;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IImageClient
{
    Task<ImageResizeResponseDto> ResizeImageAsync(ImageResizeRequestDto request);
}
