// Stand-in for the member portal's server: a signed-in user of the sign-in stand-in with all that
// the portal reads about them.

using MemberManager.Data.DataContracts.Accounting;
using MemberManager.Data.DataContracts.Dispatch;
using MemberManager.Data.DataContracts.Person;
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// One seeded account. Bound as a route handler parameter, it is the signed-in account of the
/// request; without a valid token, or for a disabled account, the request answers 401.
/// </summary>
public class Account
{
    public Guid Oid { get; set; }

    public string Email { get; set; } = "";

    public string Password { get; set; } = "";

    public string Name { get; set; } = "";

    public bool IsDisabled { get; set; }

    public RegistrantDto? Registrant { get; set; }

    public RegistrantTradeDto? RegistrantTrade { get; set; }

    /// <summary>
    /// The member's person record, with its trades and member info.
    /// </summary>
    public PersonDto? Person { get; set; }

    public List<PersonTradeCertificationDto> TradeCertifications { get; set; } = [];

    public List<PersonCourseDto> Courses { get; set; } = [];

    public List<MemberUploadedPersonCourseDto> UploadedCourses { get; set; } = [];

    public List<PersonEmploymentHistoryListItem> JobHistory { get; set; } = [];

    public MemberPortalPersonOutOfWorkListStatusModel? OutOfWorkListStatus { get; set; }

    public PersonEligibleOutOfWorkListItem? EligibleOutOfWorkList { get; set; }

    public PersonDuesAndFeesOutstandingModel? UnionFees { get; set; }

    public List<IncomingPaymentDto> Payments { get; set; } = [];

    /// <summary>
    /// Charges owing that no payment holds yet.
    /// </summary>
    public List<ChargeDto> OutstandingCharges { get; set; } = [];

    public List<AvailablePrepayDeathAssessmentCalculatorItem> AvailablePrepaidDeathAssessments { get; set; } = [];

    public List<AvailablePrepayUnionDuesCalculatorItem> AvailablePrepaidUnionDues { get; set; } = [];

    public List<JobRequestBidDto> JobRequestBids { get; set; } = [];

    /// <summary>
    /// Minimal API binding: the account of the request's bearer token.
    /// </summary>
    public static ValueTask<Account?> BindAsync(HttpContext context)
    {
        var account = context.RequestServices.GetRequiredService<ServerState>().FindAccount(context.Request);
        if (account is null)
        {
            throw new ApiException(StatusCodes.Status401Unauthorized, "A valid access token is required.");
        }
        if (account.IsDisabled)
        {
            throw new ApiException(StatusCodes.Status401Unauthorized, "This user account has been disabled.");
        }
        return ValueTask.FromResult<Account?>(account);
    }
}
