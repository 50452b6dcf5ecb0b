/*
 * Base for email template models whose properties are serialized as template placeholder values.
 * Each property is given the same snake_case key under both Newtonsoft and System.Text.Json, so
 * the JSON matches regardless of serializer. Derived models pass a TemplateSubstitutionDefaults to
 * the protected constructor, which copies the sender organization details and portal addresses
 * onto the model; Subject and the recipient address are left for the caller to set. The
 * parameterless constructor leaves every property null.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Authorization;
using Newtonsoft.Json;

namespace MemberManager.Common.Email;

public abstract class EmailModelWithPlaceholdersBase
{

    protected EmailModelWithPlaceholdersBase() { }

    /// <summary>
    /// A null argument returns early, leaving all eight copied placeholders null instead of
    /// throwing. The values are copied once at construction, so later edits to the defaults object
    /// do not reach this model.
    /// </summary>
    protected EmailModelWithPlaceholdersBase(TemplateSubstitutionDefaults substitutionDefaults)
    {
        if (substitutionDefaults == null) return;
        SenderApplicationName = substitutionDefaults.ApplicationName;
        SenderOrganizationName = substitutionDefaults.OrganizationName;
        SenderOrganizationAddress = substitutionDefaults.OrganizationAddress;
        SenderOrganizationCity = substitutionDefaults.OrganizationCity;
        SenderOrganizationProvince = substitutionDefaults.OrganizationProvince;
        SenderOrganizationPostalCode = substitutionDefaults.OrganizationPostalCode;
        MemberPortalAddress = substitutionDefaults.MemberPortalAddress;
        PartnerPortalAddress = substitutionDefaults.PartnerPortalAddress;
    }

    /// <summary>
    /// Placeholder keys must match the names the templates expect; renaming one attribute without
    /// the other makes the two serializers disagree.
    /// </summary>
    [JsonProperty("subject")]
    [JsonPropertyName("subject")]
    public string Subject { get; set; }

    [JsonProperty("app_name")]
    [JsonPropertyName("app_name")]
    public string? SenderApplicationName { get; set; }

    /// <summary>
    /// Not filled by the constructor; each caller must set the recipient address.
    /// </summary>
    [JsonProperty("email")]
    [JsonPropertyName("email")]
    public string? RecipientEmailAddress { get; set; }

    [JsonProperty("sender_name")]
    [JsonPropertyName("sender_name")]
    public string? SenderOrganizationName { get; set; }

    [JsonProperty("sender_address")]
    [JsonPropertyName("sender_address")]
    public string? SenderOrganizationAddress { get; set; }

    [JsonProperty("sender_city")]
    [JsonPropertyName("sender_city")]
    public string? SenderOrganizationCity { get; set; }

    [JsonProperty("sender_province")]
    [JsonPropertyName("sender_province")]
    public string? SenderOrganizationProvince { get; set; }

    [JsonProperty("sender_postal")]
    [JsonPropertyName("sender_postal")]
    public string? SenderOrganizationPostalCode { get; set; }

    [JsonProperty("member_portal_address")]
    [JsonPropertyName("member_portal_address")]
    public string? MemberPortalAddress { get; set; }

    [JsonProperty("partner_portal_address")]
    [JsonPropertyName("partner_portal_address")]
    public string? PartnerPortalAddress { get; set; }
}
