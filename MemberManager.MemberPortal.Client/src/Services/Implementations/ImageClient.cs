/*
 * Asks the server API to resize an image by posting an ImageResizeRequestDto to Images/resize and
 * returning the ImageResizeResponseDto it gets back.
 */
using MemberManager.Blazor.Shared.Services;
using MemberManager.Common;
using MemberManager.MemberPortal.Client.Services.Interfaces;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;

namespace MemberManager.MemberPortal.Client.Services.Implementations;

public class ImageClient : ServerApiClientBase, IImageClient
{
    private const string BaseUrl = "Images";

    public ImageClient(IHttpClientFactory httpFactory, string clientNameToCreate = HttpClientNames.ServerApi) : base(httpFactory, clientNameToCreate)
    {
    }

    /// <summary>
    /// Returns the base-class task directly instead of awaiting it here, so the caller's await
    /// observes both the result and any failure.
    /// </summary>
    public Task<ImageResizeResponseDto> ResizeImageAsync(ImageResizeRequestDto request)
    {
        return PostAsync<ImageResizeRequestDto, ImageResizeResponseDto>(request, $"{BaseUrl}/resize");
    }
}
