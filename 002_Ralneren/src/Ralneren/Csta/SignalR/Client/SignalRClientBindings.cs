/*
 * Dependency-injection extensions that register a CSTA SignalR client. Each generic public
 * overload forwards to the generic core method, which adds one descriptor mapping the service type
 * to the implementation with the chosen lifetime. It then calls the non-generic core, which
 * registers the hub connection factory as a singleton and binds SignalROptions to a configuration
 * section. The overloads differ only in whether the service type defaults to ICstaSignalRClient,
 * whether a lifetime is given (Singleton otherwise), and the section key, which defaults to
 * SignalROptions.SectionName.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using System.Diagnostics.CodeAnalysis;
using Ralneren.Csta.SignalR.Abstractions;

namespace Ralneren.Csta.SignalR.Client;



public static class SignalRClientBindings
{
    /// <summary>
    /// Registers TService as the implementation of ICstaSignalRClient, always as a singleton.
    /// </summary>
    public static IServiceCollection AddSignalRClient<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicMethods)] TService>(
        this IServiceCollection services,
        IConfiguration configuration,
        string appsettingsKey = SignalROptions.SectionName)
        where TService : BaseCstaSignalRClient
    {
        services.AddSignalRClientCore<ICstaSignalRClient, TService>(configuration, appsettingsKey, ServiceLifetime.Singleton);
        return services;
    }

    /// <summary>
    /// Registers only the hub connection factory and the bound options, with no client type, so
    /// callers supply their own client registration.
    /// </summary>
    public static IServiceCollection AddSignalRClient(
        this IServiceCollection services,
        IConfiguration configuration,
        string appsettingsKey = SignalROptions.SectionName)
    {
        services.AddSignalRClientCore(configuration, appsettingsKey);
        return services;
    }

    /// <summary>
    /// Same as the first overload, but the caller picks the lifetime; the lifetime parameter comes
    /// before the section key here.
    /// </summary>
    public static IServiceCollection AddSignalRClient<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicMethods)] TService>(
        this IServiceCollection services,
        IConfiguration configuration,
        ServiceLifetime serviceLifetime = ServiceLifetime.Singleton,
        string appsettingsKey = SignalROptions.SectionName)
        where TService : BaseCstaSignalRClient
    {
        services.AddSignalRClientCore<ICstaSignalRClient, TService>(configuration, appsettingsKey, serviceLifetime);
        return services;
    }

    /// <summary>
    /// Lets callers expose the client through their own interface TService, which must extend
    /// ICstaSignalRClient; TImplementation must derive from BaseCstaSignalRClient and implement
    /// TService.
    /// </summary>
    public static IServiceCollection AddSignalRClient<
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicMethods | DynamicallyAccessedMemberTypes.PublicConstructors | DynamicallyAccessedMemberTypes.Interfaces)] TService,
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicMethods | DynamicallyAccessedMemberTypes.PublicConstructors)] TImplementation>(
    this IServiceCollection services,
    IConfiguration configuration,
    string appsettingsKey = SignalROptions.SectionName)
    where TService : class, ICstaSignalRClient
    where TImplementation : BaseCstaSignalRClient, TService
    {
        services.AddSignalRClientCore<TService, TImplementation>(configuration, appsettingsKey, ServiceLifetime.Singleton);
        return services;
    }

    /// <summary>
    /// Same mapping as the previous overload, with the section key before the lifetime, so a custom
    /// key can be passed without naming a lifetime.
    /// </summary>
    public static IServiceCollection AddSignalRClient<TService, TImplementation>(
        this IServiceCollection services,
        IConfiguration configuration,
        string appsettingsKey = SignalROptions.SectionName,
        ServiceLifetime serviceLifetime = ServiceLifetime.Singleton)
        where TService : class, ICstaSignalRClient
        where TImplementation : BaseCstaSignalRClient, TService
    {
        services.AddSignalRClientCore<TService, TImplementation>(configuration, appsettingsKey, serviceLifetime);
        return services;
    }

    private static IServiceCollection AddSignalRClientCore<[DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicMethods)] TService,
    [DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicMethods | DynamicallyAccessedMemberTypes.PublicConstructors)] TImplementation>
    (
    this IServiceCollection services,
     IConfiguration configuration,
     string appsettingsKey,
     ServiceLifetime serviceLifetime)
    where TService : class, ICstaSignalRClient
    where TImplementation : BaseCstaSignalRClient, TService
    {
        // Uses Add rather than TryAdd, so each call appends another descriptor; resolving TService
        // then returns the one added last.
        services.Add(new ServiceDescriptor(typeof(TService), typeof(TImplementation), serviceLifetime));
        // Factory and options are registered after the client so that every generic overload
        // shares the same base registrations as the non-generic one.
        services.AddSignalRClientCore(configuration, appsettingsKey);
        return services;
    }

    private static IServiceCollection AddSignalRClientCore(this IServiceCollection services,IConfiguration configuration, string appsettingsKey)
    {
        // AddSingleton also appends on every call, so one factory instance per container is
        // resolved, coming from the last registration.
        services.AddSingleton<ISignalRHubConnectionFactory, SignalRHubConnectionFactory>();
        // If the section does not exist, binding leaves BaseUrl, CstaUrl and AuthUrl null.
        services.Configure<SignalROptions>(configuration.GetSection(appsettingsKey));
        return services;
    }
}
