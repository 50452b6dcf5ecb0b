/*
 * Sets up the WebAssembly access-token handler so that tokens are attached only to requests sent
 * to the server API base URL and to any extra URLs listed in SecurityTokenOptions. Each token is
 * requested with the scopes configured there. All of this is set in the constructor.
 */
using MemberManager.Blazor.Shared.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;

namespace MemberManager.Blazor.Shared.Services;

public class ServerApiAuthorizationMessageHandler : AuthorizationMessageHandler
{
	public ServerApiAuthorizationMessageHandler(IAccessTokenProvider provider, NavigationManager navigation, IConfiguration configuration, SecurityTokenOptions securityTokenOptions)
		: base(provider, navigation)
	{
		// The base constructor has already received provider and navigation, so these checks run
		// after it, not before it.
		if (provider == null)
		{
			throw new ArgumentNullException("provider");
		}
		if (navigation == null)
		{
			throw new ArgumentNullException("navigation");
		}
		if (configuration == null)
		{
			throw new ArgumentNullException("configuration");
		}
		if (securityTokenOptions == null)
		{
			throw new ArgumentNullException("securityTokenOptions");
		}
		List<string> authorizedUrls = new List<string>();
		authorizedUrls.Add(configuration.GetValue<string>("ServerApiBaseUrl").TrimEnd('/'));
		authorizedUrls.AddRange(securityTokenOptions.AdditionalAuthorizedUrls);
		// Requests to URLs that do not start with one of these authorized URLs are sent without an
		// access token.
		ConfigureHandler(authorizedUrls, securityTokenOptions.AccessTokenScopes);
	}
}
