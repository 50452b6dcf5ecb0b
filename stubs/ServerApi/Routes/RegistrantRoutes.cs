// Stand-in for the member portal's server: the signed-in user's registration (RegistrantClient).

using MemberManager.Common;
using MemberManager.Data.DataContracts.Web;
using Newtonsoft.Json;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>GET registrant</c>: the account's registration, or 204 when it has none; <c>PUT registrant</c>
/// creates or updates it; <c>PUT registrant/submit-registration</c> submits it.
/// </summary>
public static class RegistrantRoutes
{
    public static void MapRegistrantRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("registrant", (Account account) =>
            account.Registrant is null ? Results.NoContent() : NewtonsoftJson.Ok(account.Registrant));

        app.MapPut("registrant", async (Account account, HttpRequest request) =>
        {
            var registrant = ReadJsonData<RegistrantDto>(await request.ReadFormAsync());
            if (account.Registrant?.IsSubmitted == true)
            {
                throw new ApiException(StatusCodes.Status400BadRequest, "A submitted registration can no longer be changed.");
            }
            registrant.RegistrantId = account.Registrant?.RegistrantId ?? Guid.NewGuid();
            registrant.EmailAddress = account.Email;
            // The portal's phone editor sends its masked text; numbers are stored as digits.
            foreach (var phoneNumber in new[] { registrant.PrimaryPhoneNumber, registrant.SecondaryPhoneNumber }.OfType<PhoneNumberDto>())
            {
                phoneNumber.Number = phoneNumber.Number is null ? null : string.Concat(phoneNumber.Number.Where(char.IsDigit));
            }
            account.Registrant = registrant;
            return NewtonsoftJson.Ok(registrant);
        });

        app.MapPut("registrant/submit-registration", (Account account, ServerState state) =>
        {
            if (!state.Configuration.MemberPortalFeatureConfiguration.IsSubmittingRegistrationEnabled)
            {
                throw new ApiException(StatusCodes.Status400BadRequest, "Submitting registrations is turned off.");
            }
            var registrant = account.Registrant
                ?? throw new ApiException(StatusCodes.Status404NotFound, "There is no registration to submit.");
            registrant.IsSubmitted = true;
            registrant.SubmittedOn = DateTimeOffset.Now;
            return NewtonsoftJson.Ok(registrant);
        });
    }

    /// <summary>
    /// The "JsonData" part of a multipart form read as <typeparamref name="T"/>; without it the
    /// request answers 400.
    /// </summary>
    internal static T ReadJsonData<T>(IFormCollection form) =>
        JsonConvert.DeserializeObject<T>(form["JsonData"].ToString(), NewtonsoftJson.Settings)
            ?? throw new ApiException(StatusCodes.Status400BadRequest, "The request has no JsonData.");
}
