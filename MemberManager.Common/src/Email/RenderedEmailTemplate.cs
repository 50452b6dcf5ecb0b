/*
 * Holds the result of rendering an email template: HTML body, plain-text body and subject.
 */
namespace MemberManager.Common.Email
{
    public class RenderedEmailTemplate
    {
        public RenderedEmailTemplate() {}

        /// <summary>
        /// All three parameters are strings, so arguments are matched only by position: HTML body,
        /// then plain text, then subject.
        /// </summary>
        public RenderedEmailTemplate(string renderedHtmlBody, string renderedPlainTextBody, string renderedSubject)
        {
            RenderedHtmlBody = renderedHtmlBody;
            RenderedPlainTextBody = renderedPlainTextBody;
            RenderedSubject = renderedSubject;
        }

        public string RenderedHtmlBody { get; set; }

        public string RenderedPlainTextBody { get; set; }

        public string RenderedSubject { get; set; }
    }
}
