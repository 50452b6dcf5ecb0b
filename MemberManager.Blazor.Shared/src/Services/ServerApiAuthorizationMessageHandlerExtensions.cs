/*
 * Adds DI registrations for the authorization handler. The IHttpClientBuilder overload pulls the
 * handler from the container, so the IServiceCollection overload must also be called to register
 * it.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace MemberManager.Blazor.Shared.Services;

public static class ServerApiAuthorizationMessageHandlerExtensions
{
	public static IServiceCollection AddApiAuthorizationMessageHandler(this IServiceCollection services)
	{
		ArgumentNullException.ThrowIfNull(services, "services");
		services.AddScoped<ServerApiAuthorizationMessageHandler>();
		return services;
	}

	public static IHttpClientBuilder AddApiAuthorizationMessageHandler(this IHttpClientBuilder httpClientBuilder)
	{
		ArgumentNullException.ThrowIfNull(httpClientBuilder, "httpClientBuilder");
		// Adds the token handler to this client's pipeline. Each time the client's handler chain
		// is built, the handler is resolved from the container.
		httpClientBuilder.AddHttpMessageHandler<ServerApiAuthorizationMessageHandler>();
		return httpClientBuilder;
	}
}
