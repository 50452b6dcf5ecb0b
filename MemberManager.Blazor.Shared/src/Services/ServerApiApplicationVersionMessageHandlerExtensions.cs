/*
 * Adds DI registrations for the version-checking handler. The IHttpClientBuilder overload resolves
 * the handler from the container, so the IServiceCollection overload must also be called to
 * register it.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace MemberManager.Blazor.Shared.Services;

public static class ServerApiApplicationVersionMessageHandlerExtensions
{
	public static IServiceCollection AddApplicationVersionMessageHandler(this IServiceCollection services)
	{
		ArgumentNullException.ThrowIfNull(services, "services");
		// Registered as scoped so that each HTTP client pipeline gets the handler through DI
		// together with its IApplicationStateContainer dependency.
		services.AddScoped<ServerApiApplicationVersionMessageHandler>();
		return services;
	}

	public static IHttpClientBuilder AddApplicationVersionMessageHandler(this IHttpClientBuilder httpClientBuilder)
	{
		ArgumentNullException.ThrowIfNull(httpClientBuilder, "httpClientBuilder");
		httpClientBuilder.AddHttpMessageHandler<ServerApiApplicationVersionMessageHandler>();
		return httpClientBuilder;
	}
}
