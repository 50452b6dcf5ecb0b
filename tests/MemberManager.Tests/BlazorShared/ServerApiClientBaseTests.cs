/*
 * Drives ServerApiClientBase's GetAsync and PostAsync against a handler that returns one fixed
 * status and body. The tests check the JSON round trip of DateOnly and TimeOnly and that 204 gives
 * null. They also check which message and ErrorResponse a failed call's ServerApiException
 * carries.
 */
using System.Net;
using System.Text;
using MemberManager.Blazor.Shared.Exceptions;
using MemberManager.Blazor.Shared.Services;

namespace MemberManager.Tests.BlazorShared;

/// <summary>
/// ServerApiClientBase over a real HttpClient whose handler answers each request with a canned response.
/// </summary>
public class ServerApiClientBaseTests
{
    /// <summary>
    /// DateOnly and TimeOnly fields test that the client's converters write and read them as
    /// "2024-03-09" and "07:30:00".
    /// </summary>
    public sealed record Shift(DateOnly Day, TimeOnly Start);

    private sealed class CannedHandler(HttpStatusCode status, string? body) : HttpMessageHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            new(status)
            {
                // A null body echoes the request's own body back.
                Content = new StringContent(body ?? await request.Content!.ReadAsStringAsync(cancellationToken), Encoding.UTF8, "application/json"),
                RequestMessage = request,
            };
    }

    private sealed class Factory(HttpMessageHandler handler) : IHttpClientFactory
    {
        public HttpClient CreateClient(string name) => new(handler) { BaseAddress = new Uri("http://localhost/api/") };
    }

    private sealed class Client(HttpStatusCode status, string? body) : ServerApiClientBase(new Factory(new CannedHandler(status, body)))
    {
        public Task<Shift> Post(Shift shift) => PostAsync<Shift, Shift>(shift, "shifts");

        public Task<Shift> Get() => GetAsync<Shift>("shifts");
    }

    [Fact]
    public async Task PostsAndReadsJsonThroughTheConverters()
    {
        var shift = new Shift(new DateOnly(2024, 3, 9), new TimeOnly(7, 30));

        // Echoing makes the post's answer the request's own JSON, so equality shows the record was
        // written and read back unchanged.
        Assert.Equal(shift, await new Client(HttpStatusCode.OK, null).Post(shift));
        Assert.Equal(shift, await new Client(HttpStatusCode.OK, """{"Day":"2024-03-09","Start":"07:30:00"}""").Get());
    }

    [Fact]
    public async Task NoContentGivesNull()
    {
        // An empty 204 body is expected to give null rather than a parse failure.
        Assert.Null(await new Client(HttpStatusCode.NoContent, "").Get());
    }

    [Fact]
    public async Task AServerErrorResponseBodyIsCarriedByTheException()
    {
        var client = new Client(HttpStatusCode.Conflict, """{"title":"Conflict","status":409,"detail":"This trade is already registered."}""");

        var exception = await Assert.ThrowsAsync<ServerApiException>(client.Get);

        Assert.Equal("This trade is already registered.", exception.Message);
        Assert.Equal(HttpStatusCode.Conflict, exception.ErrorResponse!.Status);
    }

    /// <summary>
    /// With no problem-details body, a 404 gets a message naming the method, the address and the
    /// status, and a 413 gets a fixed text about upload size. Neither case carries an
    /// ErrorResponse.
    /// </summary>
    [Theory]
    [InlineData(HttpStatusCode.NotFound, "", "Failure making a GET request to the server at address of http://localhost/api/shifts. Got NotFound back.")]
    [InlineData(HttpStatusCode.RequestEntityTooLarge, "<html>Request too large</html>",
        "Total size of all the File(s) are too Large. Try uploading them individually. If the problem persists, please contact Support")]
    public async Task ErrorsWithoutAServerErrorResponseGetAMessageOfTheirOwn(HttpStatusCode status, string body, string expectedMessage)
    {
        var exception = await Assert.ThrowsAsync<ServerApiException>(new Client(status, body).Get);

        Assert.Equal(expectedMessage, exception.Message);
        Assert.Null(exception.ErrorResponse);
    }
}
