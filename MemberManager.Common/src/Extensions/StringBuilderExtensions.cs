using System.Text;

namespace MemberManager.Common.Extensions;

/// <summary>
/// Provides extensions methods for the type <see cref="StringBuilder" />.
/// </summary>
public static class StringBuilderExtensions
{
    /// <summary>
    /// Appends a specifically formatted HTML anchor element with embedded string content.
    /// <para>(ex, &lt;a href="{href}&gt;{content}&lt;/a&gt;</para>.
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    /// <param name="href">The href (ex, <a href="{href}">My Query String</a>).</param>
    /// <param name="anchorText">The anchor (ex, <a href="query.aspx?field=ReferrerNumber">{anchor text}</a>).</param>
    public static StringBuilder AppendHtmlAnchor(this StringBuilder builder, string href, string anchorText)
    {
        // The anchor text is appended raw, with no encoding.
        return builder.AppendOpenHtmlAnchor(href).Append(anchorText).AppendCloseHtmlAnchor();
    }

    /// <summary>
    /// Appends a specifically formatted HTML open anchor element.
    /// <para>(ex, &lt;a href="{href}&gt;).</para>
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    /// <param name="href">The href (ex, <a href="{href}">).</param>
    public static StringBuilder AppendOpenHtmlAnchor(this StringBuilder builder, string href)
    {
        // The href is inserted as given with no HTML encoding, so any quotes or markup must
        // already be escaped by the caller.
        return builder.Append($"<a href=\"{href}\">");
    }

    /// <summary>
    /// Appends a specifically formatted HTML close anchor element.
    /// <para>(ex, &lt;/a&gt;).</para>.
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    public static StringBuilder AppendCloseHtmlAnchor(this StringBuilder builder)
    {
        return builder.Append("</a>");
    }

    /// <summary>
    /// Appends a specifically formatted HTML paragraph element with embedded string content.
    /// <para>(ex, &lt;p&gt;{content}&lt;/p&gt;</para>.
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    /// <param name="paragraphContent">The paragraph's content.</param>
    public static StringBuilder AppendHtmlParagraph(this StringBuilder builder, string paragraphContent)
    {
        // Paragraph content is appended without HTML encoding.
        return builder.AppendOpenHtmlParagraph().Append(paragraphContent).AppendCloseHtmlParagraph();
    }

    /// <summary>
    /// Appends a specifically formatted HTML open paragraph element.
    /// <para>(ex, &lt;p&gt;).</para>
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    public static StringBuilder AppendOpenHtmlParagraph(this StringBuilder builder)
    {
        return builder.Append("<p>");
    }

    /// <summary>
    /// Appends a specifically formatted HTML close paragraph element.
    /// <para>(ex, &lt;/p&gt;).</para>.
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    public static StringBuilder AppendCloseHtmlParagraph(this StringBuilder builder)
    {
        return builder.Append("</p>");
    }

    /// <summary>
    /// Appends a specifically formatted HTML new line element.
    /// <para>(ex, &lt;br /&gt;).</para>.
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    public static StringBuilder AppendHtmlNewLine(this StringBuilder builder)
    {
        return builder.Append("<br />");
    }

    /// <summary>
    /// Appends specifically formatted HTML new line element(s) (see syntax <see cref="AppendHtmlNewLine(StringBuilder)" />).
    /// </summary>
    /// <param name="builder">The <see cref="StringBuilder" />.</param>
    /// <param name="numberOfLines">The number of lines to insert.</param>
    /// <exception cref="System.ArgumentOutOfRangeException">Supplied value must represent a positive number.</exception>
    public static StringBuilder AppendHtmlNewLine(this StringBuilder builder, int numberOfLines)
    {
        // Zero or negative counts throw rather than appending nothing.
        if (numberOfLines <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(numberOfLines), numberOfLines, "A minimum of 1 is required");
        }

        // The loop runs from 1 through numberOfLines inclusive, giving exactly that many line
        // breaks.
        for (var i = 1; i <= numberOfLines; i++)
        {
            builder.AppendHtmlNewLine();
        }

        return builder;
    }
}
