// Stand-in for the member portal's server: the signed-in user's account (CurrentUserClient).

using MemberManager.Data.DataContracts;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>PATCH currentuser/change-password</c>: the account's next sign-in takes the new password.
/// </summary>
public static class CurrentUserRoutes
{
    public static void MapCurrentUserRoutes(this IEndpointRouteBuilder app)
    {
        app.MapPatch("currentuser/change-password", async (Account account, HttpRequest request) =>
        {
            var model = await NewtonsoftJson.ReadAsync<ChangePasswordModel>(request);
            if (string.IsNullOrWhiteSpace(model.NewPassword) || model.NewPassword != model.ConfirmPassword)
            {
                throw new ApiException(StatusCodes.Status400BadRequest, "The new password and its confirmation must match.");
            }
            account.Password = model.NewPassword;
            return NewtonsoftJson.Ok(model);
        });
    }
}
