/*
 * Checks the service wiring. Every repository resolves from one scope, and staged changes stay
 * unwritten until that scope's unit of work saves. DatabaseOptions binds from configuration.
 */
using Application.Common.Abstractions.Data;

using Domain.Features.Agents;
using Domain.Features.Companies;
using Domain.Features.ExchangeRates;
using Domain.Features.Ports;
using Domain.Features.Settings;
using Domain.Features.Transactions;
using Domain.Features.Users;
using Domain.Features.VesselTypes;
using Domain.Features.Vessels;

using Infrastructure.Persistence.Configurations;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Tests;

public sealed class WiringTests : DatabaseTest
{
    [Fact]
    public async Task A_scope_resolves_every_repository_and_writes_what_they_stage_when_it_saves()
    {
        using IServiceScope scope = Services.CreateScope();
        foreach (Type repository in new[] { typeof(IAgentRepository), typeof(ICompanyRepository), typeof(IExchangeRateRepository), typeof(IPortRepository), typeof(ISettingRepository), typeof(ITransactionRepository), typeof(IUserRepository), typeof(IVesselRepository) })
        {
            // GetRequiredService throws for an unregistered type, which fails the test.
            _ = scope.ServiceProvider.GetRequiredService(repository);
        }

        await scope.ServiceProvider.GetRequiredService<IVesselTypeRepository>().AddAsync(new VesselType { Description = "Tug" }, default);
        // Read through a new scope, so the staged type is not yet in the database.
        Assert.Empty(await Scope<IVesselTypeRepository, List<VesselType>>(repository => repository.GetAsync(default)));

        // Saving this scope's unit of work writes what this scope's repository staged, so the two
        // share the staged changes.
        _ = await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync(default);
        Assert.Single(await Scope<IVesselTypeRepository, List<VesselType>>(repository => repository.GetAsync(default)));
    }

    [Fact]
    public void DatabaseOptions_are_bound_from_their_section()
    {
        DatabaseOptions options = Services.GetRequiredService<IOptions<DatabaseOptions>>().Value;

        // 3, 30, true and 5 are the configured values; the flag that is not configured stays
        // false.
        Assert.Equal((3, 30, true, false, 5), (options.MaxRetryPolicy, options.CommandTimeout, options.EnableDetailedError, options.EnableSensitiveDataLogging, options.MaxCacheTimeInMinutes));
    }
}
