// Stand-in for the member portal's server: the member's profile, trades, certifications and
// tickets (PersonClient, MemberUploadedPersonCourseClient).

using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;
using Newtonsoft.Json;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>PUT person</c>, <c>GET person/trades</c>, <c>person/trade-certifications</c> and
/// <c>person/courses</c> with their documents described; <c>MemberUploadedPersonCourse</c>: the
/// member's submitted tickets, sent as multipart (DocumentData file, JsonData DTO).
/// </summary>
public static class ProfileRoutes
{
    private const string Uploads = "MemberUploadedPersonCourse";

    public static void MapProfileRoutes(this IEndpointRouteBuilder app)
    {
        // Phone numbers are kept as their digits, as the seed holds them; the portal's mask sends "(780) 555-0101".
        app.MapPut("person", async (Account account, HttpRequest request) =>
        {
            var update = await NewtonsoftJson.ReadAsync<PersonMemberUpdateDto>(request);
            foreach (var phoneNumber in new[] { update.PrimaryPhoneNumber, update.SecondaryPhoneNumber }.Where(phoneNumber => phoneNumber?.Number is not null))
            {
                phoneNumber.Number = string.Concat(phoneNumber.Number.Where(char.IsDigit));
            }
            var person = account.Person ?? throw new ApiException(StatusCodes.Status404NotFound, "There is no person record.");
            person.PreferredName = update.PreferredName;
            person.Gender = update.Gender;
            person.PrimaryPhoneNumber = update.PrimaryPhoneNumber;
            person.SecondaryPhoneNumber = update.SecondaryPhoneNumber;
            person.IsOptingInForSmsNotifications = update.IsOptingInForSmsNotifications;
            if (person.MemberInfo is not null)
            {
                person.MemberInfo.PreferredName = update.PreferredName;
                person.MemberInfo.PrimaryPhoneNumber = update.PrimaryPhoneNumber;
            }
            return NewtonsoftJson.Ok(person);
        });

        app.MapGet("person/trades", (Account account, ServerState state) =>
        {
            var trades = account.Person?.Trades ?? [];
            trades.ForEach(trade =>
            {
                trade.JourneymanFileDocument = state.DescribeDocument(trade.JourneymanFileStoredDocumentId);
                trade.RedSealFileDocument = state.DescribeDocument(trade.RedSealFileStoredDocumentId);
            });
            return NewtonsoftJson.Ok(trades);
        });

        app.MapGet("person/trade-certifications", (Account account, ServerState state) =>
        {
            account.TradeCertifications.ForEach(certification => certification.StoredDocument = state.DescribeDocument(certification.StoredDocumentId));
            return NewtonsoftJson.Ok(account.TradeCertifications);
        });

        app.MapGet("person/courses", (Account account, ServerState state) =>
        {
            account.Courses.ForEach(course => course.StoredDocument = state.DescribeDocument(course.StoredDocumentId));
            return NewtonsoftJson.Ok(account.Courses);
        });

        app.MapGet(Uploads, (Account account, ServerState state) =>
        {
            account.UploadedCourses.ForEach(course => course.StoredDocument = state.DescribeDocument(course.StoredDocumentId));
            return NewtonsoftJson.Ok(account.UploadedCourses);
        });

        app.MapGet($"{Uploads}/course/{{id:guid}}", (Guid id, Account account, ServerState state) =>
        {
            var course = FindUpload(account, id);
            course.StoredDocument = state.DescribeDocument(course.StoredDocumentId);
            return NewtonsoftJson.Ok(course);
        });

        app.MapPost(Uploads, async (Account account, ServerState state, HttpRequest request) =>
        {
            var (course, file) = await ReadUploadAsync(request);
            course.MemberUploadedPersonCourseId = Guid.NewGuid();
            course.PersonId = account.Person?.PersonId;
            course.CreatedOn = DateTimeOffset.Now;
            course.CreatedBy = account.Email;
            course.StoredDocumentId = file is null ? null : await state.StoreDocumentAsync(file, course.StoredDocument);
            course.StoredDocument = state.DescribeDocument(course.StoredDocumentId);
            account.UploadedCourses.Add(course);
            return NewtonsoftJson.Ok(course);
        });

        // A new file takes the place of the stored one; a stored one flagged for deletion goes.
        app.MapPut(Uploads, async (Account account, ServerState state, HttpRequest request) =>
        {
            var (course, file) = await ReadUploadAsync(request);
            var existing = FindUpload(account, course.MemberUploadedPersonCourseId);
            course.PersonId = existing.PersonId;
            course.CreatedOn = existing.CreatedOn;
            course.CreatedBy = existing.CreatedBy;
            course.UpdatedOn = DateTimeOffset.Now;
            course.UpdatedBy = account.Email;
            course.StoredDocumentId = existing.StoredDocumentId;
            if (course.StoredDocumentId is Guid storedId && (file is not null || course.StoredDocument?.IsFlaggedForDeletion == true))
            {
                state.StoredDocuments.Remove(storedId);
                course.StoredDocumentId = null;
            }
            if (file is not null)
            {
                course.StoredDocumentId = await state.StoreDocumentAsync(file, course.StoredDocument);
            }
            course.StoredDocument = state.DescribeDocument(course.StoredDocumentId);
            account.UploadedCourses[account.UploadedCourses.IndexOf(existing)] = course;
            return NewtonsoftJson.Ok(course);
        });

        app.MapDelete($"{Uploads}/{{id:guid}}", (Guid id, Account account, ServerState state) =>
        {
            var course = FindUpload(account, id);
            if (course.StoredDocumentId is Guid storedId)
            {
                state.StoredDocuments.Remove(storedId);
            }
            account.UploadedCourses.Remove(course);
            return Results.Ok();
        });
    }

    /// <summary>
    /// The account's submitted ticket that is still pending review; 404 otherwise.
    /// </summary>
    private static MemberUploadedPersonCourseDto FindUpload(Account account, Guid id) =>
        account.UploadedCourses.FirstOrDefault(course => course.MemberUploadedPersonCourseId == id && !course.IsVerified)
            ?? throw new ApiException(StatusCodes.Status404NotFound, "There is no such pending ticket.");

    /// <summary>
    /// The multipart body: the ticket from its JsonData part and the file of its DocumentData part, if any.
    /// </summary>
    private static async Task<(MemberUploadedPersonCourseDto Course, IFormFile? File)> ReadUploadAsync(HttpRequest request)
    {
        var form = await request.ReadFormAsync();
        var course = JsonConvert.DeserializeObject<MemberUploadedPersonCourseDto>(form["JsonData"].ToString(), NewtonsoftJson.Settings)
            ?? throw new ApiException(StatusCodes.Status400BadRequest, "The request has no JsonData part.");
        return (course, form.Files["DocumentData"]);
    }
}
