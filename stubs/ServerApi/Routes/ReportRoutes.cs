// Stand-in for the member portal's server and its report service (ReportsClient). A report
// renderer is not rebuilt: the dispatch slip is a plain PDF of the dispatch's fields, drawn with
// PDFsharp.

using MemberManager.Common;
using MemberManager.Common.Enums;
using MemberManager.Data.DataContracts.Person;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;

namespace MemberManager.Stubs.ServerApi.Routes;

/// <summary>
/// <c>POST Reports/download</c>: the dispatch slip of one of the account's dispatches as a PDF; any
/// other report, or a dispatch the account does not have, answers 502 as a failed report service.
/// </summary>
public static class ReportRoutes
{
    static ReportRoutes()
    {
        // No system fonts are assumed: the package's own fonts stand in for any family.
        GlobalFontSettings.FontResolver ??= new FailsafeFontResolver();
    }

    public static void MapReportRoutes(this IEndpointRouteBuilder app)
    {
        app.MapPost("Reports/download", async (Account account, HttpRequest request) =>
        {
            var reportRequest = await NewtonsoftJson.ReadAsync<ReportRequestDto>(request);
            var dispatch = reportRequest is { ReportName: ReportNameConstants.DispatchSlipReportName, Format: ReportOutputFormat.Pdf }
                && Guid.TryParse(reportRequest.Parameters.GetValueOrDefault("JobRequestDispatchId")?.ToString(), out var dispatchId)
                    ? account.JobHistory.FirstOrDefault(item => item.RecordId == dispatchId)
                    : null;
            if (dispatch is null)
            {
                throw new ApiException(StatusCodes.Status502BadGateway, $"The report service could not make the report \"{reportRequest.ReportName}\".");
            }
            return Results.File(DrawDispatchSlip(dispatch), "application/pdf", "dispatch-slip.pdf");
        });
    }

    /// <summary>
    /// One page: the title, then each field of the dispatch as a label and its value.
    /// </summary>
    private static byte[] DrawDispatchSlip(PersonEmploymentHistoryListItem dispatch)
    {
        (string Label, string? Value)[] fields =
        [
            ("Member", $"{dispatch.FirstName} {dispatch.LastName}"),
            ("Registration #", dispatch.RegistrationNumber),
            ("Job Request #", dispatch.JobRequestNumber?.ToString()),
            ("Employer", dispatch.CompanyName),
            ("Worksite", dispatch.WorksiteName),
            ("Field or Shop", dispatch.FieldOrShop),
            ("Position", dispatch.PositionName),
            ("Dispatched As", dispatch.DispatchedAsMemberType),
            ("Out of Work List", dispatch.OutOfWorkRegistryName),
            ("Dispatch Date", dispatch.DispatchDate.ToString("MMM d, yyyy h:mm tt")),
            ("Dispatched By", dispatch.DispatchedBy),
            ("Start Date", dispatch.StartDate?.ToString("MMM d, yyyy")),
            ("Starting Rate", dispatch.StartingRate?.ToString("$0.00")),
            ("Ordered By", $"{dispatch.OrderedByFirstName} {dispatch.OrderedByLastName}, {dispatch.OrderedByPhoneNumber?.FormattedNumber}, {dispatch.OrderedByEmailAddress}"),
            ("Site Contact", $"{dispatch.SiteContactFirstName} {dispatch.SiteContactLastName}, {dispatch.SiteContactPhoneNumber?.FormattedNumber}, {dispatch.SiteContactEmailAddress}"),
            ("Termination Date", dispatch.TerminationNoticeDate?.ToString("MMM d, yyyy")),
            ("Termination Reason", dispatch.JobTerminationReason),
        ];

        using var document = new PdfDocument();
        document.Info.Title = ReportNameConstants.DispatchSlipReportName;
        using (var graphics = XGraphics.FromPdfPage(document.AddPage()))
        {
            var labelFont = new XFont("Arial", 10, XFontStyleEx.Bold);
            var valueFont = new XFont("Arial", 10);
            graphics.DrawString(ReportNameConstants.DispatchSlipReportName, new XFont("Arial", 18, XFontStyleEx.Bold), XBrushes.Black, 50, 70);
            var y = 110;
            foreach (var (label, value) in fields)
            {
                graphics.DrawString(label, labelFont, XBrushes.Black, 50, y);
                graphics.DrawString(value ?? "", valueFont, XBrushes.Black, 180, y);
                y += 20;
            }
        }
        using var stream = new MemoryStream();
        document.Save(stream);
        return stream.ToArray();
    }
}
