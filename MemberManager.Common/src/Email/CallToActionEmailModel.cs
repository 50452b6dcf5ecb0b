/*
 * Email model for a call-to-action message, adding a header, body text and optional link and
 * button label to the shared placeholder fields. Each property carries both a Newtonsoft and a
 * System.Text.Json name attribute, so either serializer emits the same snake_case keys.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace MemberManager.Common.Email;

public class CallToActionEmailModel : EmailModelWithPlaceholdersBase
{
    public CallToActionEmailModel() { }

    public CallToActionEmailModel (TemplateSubstitutionDefaults substitutionDefaults) : base(substitutionDefaults) { }

    [JsonProperty("header")]
    [JsonPropertyName("header")]
    public string Header { get; set; }

    [JsonProperty("text")]
    [JsonPropertyName("text")]
    public string Text { get; set; }

    /// <summary>
    /// Nullable, so a message can be built without a link; the button label below is likewise
    /// optional.
    /// </summary>
    [JsonProperty("c2a_link")]
    [JsonPropertyName("c2a_link")]
    public string? ActionUrl { get; set; }

    [JsonProperty("c2a_button")]
    [JsonPropertyName("c2a_button")]
    public string? ActionUrlText { get; set; }
}
