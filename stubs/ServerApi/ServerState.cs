// Stand-in for the member portal's server (not in the first commit): its whole state lives in
// memory, loaded at start from seed.json beside this file, and changes as the portal's calls do.

using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using MemberManager.Common;
using MemberManager.Common.Configuration;
using MemberManager.Data.DataContracts.CMS;
using MemberManager.Data.DataContracts.Dispatch;
using Newtonsoft.Json;

namespace MemberManager.Stubs.ServerApi;

/// <summary>
/// Everything the stand-in knows: the seeded accounts with their data, the lookups and the
/// portal's shared content.
/// </summary>
public class ServerState
{
    public MemberPortalConfigurationDto Configuration { get; set; } = new();

    public SeedLookups Lookups { get; set; } = new();

    public List<Account> Accounts { get; set; } = [];

    public List<MemberPortalAnnouncementListItem> Announcements { get; set; } = [];

    public List<MemberPortalPageListItem> Pages { get; set; } = [];

    public List<MemberPortalDocumentDto> Documents { get; set; } = [];

    public AvailableJobRequestModel JobRequests { get; set; } = new();

    public JobRequestBiddingStatusModel BiddingStatus { get; set; } = new();

    /// <summary>
    /// Stored files by id, as <c>storeddocuments/{id}/contents</c> serves them.
    /// </summary>
    public Dictionary<Guid, StoredDocumentDto> StoredDocuments { get; set; } = [];

    /// <summary>
    /// Authorization codes and refresh tokens the sign-in stand-in handed out.
    /// </summary>
    [JsonIgnore]
    public ConcurrentDictionary<string, SignInGrant> Grants { get; } = new();

    /// <summary>
    /// The card payment provider; not read from the seed.
    /// </summary>
    [JsonIgnore]
    public Billing Billing { get; } = new();

    /// <summary>
    /// Reads the seed file. A string "@today", "@today+N" or "@today-N" anywhere in it becomes that
    /// day (yyyy-MM-dd), so expiry dates and today's job requests stay current. A name the DTOs do
    /// not have stops the start.
    /// </summary>
    public static ServerState Load(string seedPath)
    {
        var today = DateOnly.FromDateTime(DateTime.Today);
        var seed = Regex.Replace(File.ReadAllText(seedPath), @"""@today([+-]\d+)?""",
            match => $"\"{today.AddDays(match.Groups[1].Success ? int.Parse(match.Groups[1].Value) : 0):yyyy-MM-dd}\"");
        var settings = new JsonSerializerSettings { Converters = NewtonsoftJson.Settings.Converters, MissingMemberHandling = MissingMemberHandling.Error };
        return JsonConvert.DeserializeObject<ServerState>(seed, settings)!;
    }

    /// <summary>
    /// The account whose <c>oid</c> the request's bearer access token carries, or null.
    /// </summary>
    public Account? FindAccount(HttpRequest request)
    {
        var authorization = request.Headers.Authorization.ToString();
        if (!authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        var oid = Tokens.ReadClaim(authorization["Bearer ".Length..], "oid");
        return this.Accounts.FirstOrDefault(account => account.Oid.ToString() == oid);
    }
}

/// <summary>
/// What an authorization code or refresh token stands for.
/// </summary>
public record SignInGrant(Guid Oid, string? Nonce, string ClientId, string Scope);
