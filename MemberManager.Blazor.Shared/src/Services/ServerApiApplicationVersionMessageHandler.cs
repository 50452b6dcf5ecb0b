/*
 * Watches every API response for a product version header and compares it with the version of the
 * running client assembly. When both values are present, it records in the shared application
 * state whether the two differ, so the rest of the UI can read IsClientVersionOutOfDate. Responses
 * are always returned unchanged. When the header or either version is missing, the flag is left as
 * it was.
 */
using MemberManager.Blazor.Shared.Services.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace MemberManager.Blazor.Shared.Services;

public class ServerApiApplicationVersionMessageHandler : DelegatingHandler
{
	private const string ProductVersionResponseHeaderName = "X-Product-Version";

	private readonly ILogger<ServerApiApplicationVersionMessageHandler> logger;

	private readonly IApplicationStateContainer applicationStateContainer;

	/// <summary>
	/// Read once in the constructor from the entry assembly. It is null when the entry assembly or
	/// its version cannot be found, and in that case every response is passed through without
	/// touching the flag.
	/// </summary>
	private readonly string? clientVersion;

	public ServerApiApplicationVersionMessageHandler(ILogger<ServerApiApplicationVersionMessageHandler> logger, IApplicationStateContainer applicationStateContainer)
	{
		this.logger = logger ?? throw new ArgumentNullException("logger");
		this.applicationStateContainer = applicationStateContainer ?? throw new ArgumentNullException("applicationStateContainer");
		clientVersion = Assembly.GetEntryAssembly()?.GetName()?.Version?.ToString();
	}

	protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
	{
		// The request goes to the inner handler first. Only the response is inspected, and the
		// request itself is not changed.
		HttpResponseMessage response = await base.SendAsync(request, cancellationToken);
		if (!response.Headers.Contains("X-Product-Version"))
		{
			return response;
		}
		// If the header repeats, only its first value is used.
		string serverVersion = response.Headers.GetValues("X-Product-Version").FirstOrDefault();
		if (string.IsNullOrWhiteSpace(serverVersion))
		{
			return response;
		}
		if (string.IsNullOrWhiteSpace(clientVersion))
		{
			return response;
		}
		applicationStateContainer.IsClientVersionOutOfDate = clientVersion != serverVersion;
		return response;
	}
}
