// Stand-in for the member portal's server, which the first commit does not hold, and for its
// sign-in (Azure AD B2C). It answers the routes the portal's clients call from the in-memory
// state that seed.json starts it with, on https://localhost:5101 with the development
// certificate. Each area's routes are in Routes/, one MapXxxRoutes a file.

using MemberManager.Stubs.ServerApi;
using MemberManager.Stubs.ServerApi.Routes;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddSingleton(ServerState.Load(Path.Combine(builder.Environment.ContentRootPath, "seed.json")));
builder.Services.AddProblemDetails();
builder.Services.AddCors(options => options.AddDefaultPolicy(policy => policy
    .WithOrigins(builder.Configuration["PortalOrigin"]!)
    .AllowAnyHeader()
    .AllowAnyMethod()
    .WithExposedHeaders("X-Product-Version")));

var app = builder.Build();

// Every answer carries the version the portal compares with its own (the same one: up to date),
// and an error answers with its status code and a ServerErrorResponse body.
var productVersion = app.Configuration["ProductVersion"]!;
app.Use(async (context, next) =>
{
    context.Response.Headers["X-Product-Version"] = productVersion;
    try
    {
        await next(context);
    }
    catch (Exception exception) when (!context.Response.HasStarted)
    {
        var statusCode = exception is ApiException apiException ? apiException.StatusCode : StatusCodes.Status500InternalServerError;
        if (statusCode == StatusCodes.Status500InternalServerError)
        {
            app.Logger.LogError(exception, "{Method} {Path} failed", context.Request.Method, context.Request.Path);
        }
        await Results.Problem(exception.Message, statusCode: statusCode).ExecuteAsync(context);
    }
});
app.UseCors();

app.MapSignInRoutes();
app.MapConfigurationRoutes();
app.MapLookupRoutes();
app.MapCurrentUserRoutes();
app.MapRegistrantRoutes();
app.MapRegistrantTradeRoutes();
app.MapPersonRoutes();
app.MapProfileRoutes();
app.MapStoredDocumentRoutes();
app.MapContentRoutes();
app.MapHomeCardRoutes();
app.MapPaymentRoutes();
app.MapJobRequestRoutes();
app.MapReportRoutes();

app.Run();
