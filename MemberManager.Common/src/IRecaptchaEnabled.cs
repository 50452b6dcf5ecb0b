namespace MemberManager.Common;

/// <summary>
/// A form model that carries a reCAPTCHA token for server verification against its expected action.
/// </summary>
public interface IRecaptchaEnabled
{
    /// <summary>
    /// Automatically provided by recaptcha.execute javascript
    /// </summary>
    string RecaptchaToken { get; set; }

    /// <summary>
    /// The value labeled onto the recaptcha.execute command
    /// </summary>
    string RecaptchaAction { get; }
}
