/*
 * Base class for the integration tests. Each test gets its own temporary database file, service
 * provider and schema, so no test sees another's rows. The Scope overloads for value-returning,
 * ValueTask and synchronous lambdas all end in the generic one. So every call resolves one service
 * in a new scope, runs the lambda and saves once.
 */
using Application.Common.Abstractions.Data;

using Infrastructure;
using Infrastructure.Persistence;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Tests;

/// <summary>
/// Joins the code as a host does: a configuration pointing at a fresh SQLite file, AddInfrastructure and the
/// schema from the model. Each Scope call is one unit of work, saved through IUnitOfWork at its end.
/// </summary>
public abstract class DatabaseTest : IDisposable
{
    /// <summary>
    /// A new Guid for each instance keeps tests that run side by side off the same file.
    /// </summary>
    private readonly string _file = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");

    protected DatabaseTest()
    {
        // The keys follow the sections the infrastructure binds. EnableSensitiveDataLogging is
        // left out, so it binds as false.
        IConfiguration configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:CabotageConnectionString"] = $"Data Source={_file}",
            ["DatabaseOptions:MaxRetryPolicy"] = "3",
            ["DatabaseOptions:CommandTimeout"] = "30",
            ["DatabaseOptions:EnableDetailedError"] = "true",
            ["DatabaseOptions:MaxCacheTimeInMinutes"] = "5",
        }).Build();
        Services = new ServiceCollection().AddSingleton(configuration).AddInfrastructure().BuildServiceProvider();
        using IServiceScope scope = Services.CreateScope();
        _ = scope.ServiceProvider.GetRequiredService<CabotageDbContext>().Database.EnsureCreated();
    }

    protected ServiceProvider Services { get; }

    protected async Task<TResult> Scope<TService, TResult>(Func<TService, ValueTask<TResult>> action)
    {
        using IServiceScope scope = Services.CreateScope();
        TResult result = await action(scope.ServiceProvider.GetRequiredService<TService>());
        // Runs only after the action completes. If the action throws, nothing from that scope is
        // saved.
        _ = await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync(default);
        return result;
    }

    protected Task Scope<TService>(Func<TService, ValueTask> action)
    {
        return Scope<TService, bool>(async service =>
        {
            await action(service);
            return true;
        });
    }

    protected Task Scope<TService>(Action<TService> action)
    {
        return Scope<TService>(service =>
        {
            action(service);
            return ValueTask.CompletedTask;
        });
    }

    public void Dispose()
    {
        Services.Dispose();
        // Comes after the provider is disposed, which ends the contexts that used the file.
        File.Delete(_file);
    }
}
