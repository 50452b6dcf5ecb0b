/*
 * Renders a Handlebars template through HandlebarsRenderingService over a trade certification DTO,
 * including a nested member, and compares the whole output text; the logger discards everything it
 * is given.
 */
using MemberManager.Common;
using MemberManager.Common.Services.Implementations;
using MemberManager.Data.DataContracts.Person;
using Microsoft.Extensions.Logging.Abstractions;

namespace MemberManager.Tests.Common;

public class HandlebarsRenderingServiceTests
{
    [Fact]
    public void RendersATemplateOverAnObjectAndItsNestedMembersUnescaped()
    {
        var service = new HandlebarsRenderingService(NullLogger<HandlebarsRenderingService>.Instance);
        var certification = new PersonTradeCertificationDto
        {
            Number = "A&B <1001>",
            IssueDate = new DateOnly(2024, 1, 5),
            StoredDocument = new StoredDocumentDto { DocumentFileName = "ticket.pdf" },
        };

        string text = service.Render("Certificate {{Number}} issued {{IssueDate}}, file {{StoredDocument.DocumentFileName}}", certification);

        // The ampersand and angle brackets come out exactly as written, so values are not
        // HTML-escaped, and the DateOnly renders as year-month-day.
        Assert.Equal("Certificate A&B <1001> issued 2024-01-05, file ticket.pdf", text);
    }
}
