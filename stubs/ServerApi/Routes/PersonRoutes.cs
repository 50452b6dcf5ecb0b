// Stand-in for the member portal's server: the signed-in member's person record (PersonClient).

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET person</c>: the account's person record, or 204 when it has none.
/// </summary>
public static class PersonRoutes
{
    public static void MapPersonRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("person", (Account account) =>
            account.Person is null ? Results.NoContent() : NewtonsoftJson.Ok(account.Person));
    }
}
