// Stand-in for the member portal's server: what the signed-in home page's cards read (PersonClient,
// OutOfWorkRegistrationsClient; the payments list is in PaymentRoutes) and the out-of-work registration.

using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// The member's out-of-work list status and registration, member info, union fees and the
/// job-ready tickets up for renewal.
/// </summary>
public static class HomeCardRoutes
{
    /// <summary>
    /// A job-ready ticket expiring within this many days is up for renewal.
    /// </summary>
    private const int ExpiringTicketDays = 90;

    public static void MapHomeCardRoutes(this IEndpointRouteBuilder app)
    {
        app.MapGet("person/out-of-work-list-status", (Account account) => NewtonsoftJson.Ok(account.OutOfWorkListStatus));
        app.MapGet("person/eligible-out-of-work-lists", (Account account) =>
            account.EligibleOutOfWorkList is null ? Results.NoContent() : NewtonsoftJson.Ok(account.EligibleOutOfWorkList));
        app.MapGet("person/member-info", (Account account) => NewtonsoftJson.Ok(account.Person?.MemberInfo));
        app.MapGet("person/union-fees-info", (Account account) => NewtonsoftJson.Ok(account.UnionFees));

        app.MapGet("person/expiring-tickets", (Account account, ServerState state) =>
        {
            var renewBy = DateTimeOffset.Now.AddDays(ExpiringTicketDays);
            return NewtonsoftJson.Ok(
                from course in account.Courses
                join lookup in state.Lookups.Courses on course.CourseId equals lookup.CourseId
                where lookup.GetCurrentSettings()?.IsJobReadyCourse == true && course.TicketExpiryDate <= renewBy
                orderby course.TicketExpiryDate
                select new PersonWithExpiringJobReadyTicketsListItem
                {
                    PersonId = course.PersonId,
                    FirstName = account.Person!.FirstName,
                    LastName = account.Person.LastName,
                    CourseId = lookup.CourseId,
                    CourseName = lookup.CourseName,
                    PersonCourseId = course.PersonCourseId,
                    IssuedDate = course.TicketIssuedDate is { } issued ? DateOnly.FromDateTime(issued.Date) : null,
                    ExpiryDate = DateOnly.FromDateTime(course.TicketExpiryDate!.Value.Date),
                });
        });

        // The member signs the list the server found eligible; the status then shows the registration
        // at the end of the list.
        app.MapPost("OutOfWorkRegistrations", async (HttpRequest request, Account account) =>
        {
            var registration = await NewtonsoftJson.ReadAsync<OutOfWorkRegistrationDto>(request);
            var status = account.OutOfWorkListStatus!;
            if (account.EligibleOutOfWorkList?.OutOfWorkRegistryId != registration.OutOfWorkRegistryId || status.IsRegisteredOnOutOfWorkList)
            {
                throw new ApiException(StatusCodes.Status400BadRequest, "You may not register on this out of work list.");
            }
            status.IsRegisteredOnOutOfWorkList = true;
            status.HasAnyEligibleOutOfWorkListsToSign = false;
            status.OutOfWorkRegistryName = account.EligibleOutOfWorkList.OutOfWorkRegistryName;
            status.RegistrationDate = registration.RegistrationDate;
            status.TotalNumberOnOutOfWorkRegistry = status.PositionOnOutOfWorkRegistry = (status.TotalNumberOnOutOfWorkRegistry ?? 0) + 1;
            registration.OutOfWorkRegistrationId = Guid.NewGuid();
            registration.IsActiveRegistration = true;
            registration.PositionOnListWhenFirstRegistered = status.PositionOnOutOfWorkRegistry.Value;
            registration.CreatedOn = DateTimeOffset.Now;
            registration.CreatedBy = account.Email;
            return NewtonsoftJson.Ok(registration);
        });
    }
}
