// Stand-in for the member portal's server: the portal's configuration (ConfigurationClient).

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET configuration</c>: feature flags and environment configuration, anonymous.
/// </summary>
public static class ConfigurationRoutes
{
    public static void MapConfigurationRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("configuration", (ServerState state) => NewtonsoftJson.Ok(state.Configuration));
    }
}
