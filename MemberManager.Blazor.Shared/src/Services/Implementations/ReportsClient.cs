/*
 * Requests a report from the server by posting a JSON payload and returns the downloaded content
 * as a rewound MemoryStream. A Bad Gateway response becomes an ExternalWebServiceException, which
 * carries the server's error detail when the body parses. Any other failure status raises through
 * EnsureSuccessStatusCode.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIRIA.Core.Exceptions;
using static MemberManager.Blazor.Shared.Models.MemberManagerClientConstants;
using MemberManager.Blazor.Shared.Models;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common;
using MemberManager.Common.Extensions;
using Microsoft.Extensions.Logging;

namespace MemberManager.Blazor.Shared.Services.Implementations;

public class ReportsClient : ServerApiClientBase, IReportsClient
{
    private const string BaseUrl = "Reports";
    private readonly ILogger<ReportsClient> logger;

    public ReportsClient(ILogger<ReportsClient> logger, IHttpClientFactory httpFactory) : base(httpFactory, HttpClientNames.ServerApi)
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<MemoryStream> DownloadReportAsync(ReportRequestDto reportRequest)
    {
        var jsonPayload = CreateJsonStringContent(reportRequest);

        var reportDownloadResponse = await HttpClient.PostAsync($"{BaseUrl}/download", jsonPayload);

        if (reportDownloadResponse.StatusCode == HttpStatusCode.BadGateway)
        {
            string content = await reportDownloadResponse.Content.ReadAsStringAsync();

            // If the body does not parse as a ServerErrorResponse, a generic message is used;
            // otherwise its Detail is passed on with the status code.
            if (!content.TryParseJson(out ServerErrorResponse? serverErrorResponse))
                throw new ExternalWebServiceException("Sorry, but this report can't be downloaded because the report " +
                                                      "service failed. Please contact support.", reportDownloadResponse.StatusCode);

            throw new ExternalWebServiceException(serverErrorResponse.Detail, reportDownloadResponse.StatusCode);
        }

        reportDownloadResponse.EnsureSuccessStatusCode();

        // The content stream is cast to MemoryStream and moved back to position 0 so the caller
        // reads the report from its start.
        var responseStream = (MemoryStream) await reportDownloadResponse.Content.ReadAsStreamAsync();
        responseStream.Seek(0, SeekOrigin.Begin);
        return responseStream;
    }
}
