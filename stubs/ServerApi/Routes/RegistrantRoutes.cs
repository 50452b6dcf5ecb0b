// Stand-in for the member portal's server: the signed-in user's registration (RegistrantClient).

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET registrant</c>: the account's registration, or 204 when it has none.
/// </summary>
public static class RegistrantRoutes
{
    public static void MapRegistrantRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("registrant", (Account account) =>
            account.Registrant is null ? Results.NoContent() : NewtonsoftJson.Ok(account.Registrant));
    }
}
