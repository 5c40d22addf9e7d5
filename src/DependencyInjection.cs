/*
 * Registers the infrastructure layer with the service container. It first runs the application
 * layer's registration, binds DatabaseOptions through DatabaseOptionsSetup, then registers
 * CabotageDbContext and one scoped repository per entity. Every repository here is scoped, so
 * within one scope they all share a single context and change tracker.
 */
using Application;

using Domain.Features.Agents;
using Domain.Features.Companies;
using Domain.Features.ExchangeRates;
using Domain.Features.Ports;
using Domain.Features.Settings;
using Domain.Features.Transactions;
using Domain.Features.Users;
using Domain.Features.VesselTypes;
using Domain.Features.Vessels;

using Infrastructure.Persistence;
using Infrastructure.Persistence.Configurations;
using Infrastructure.Persistence.Repositories;

using Microsoft.Extensions.DependencyInjection;

namespace Infrastructure;

public static class DependencyInjection
{
    public static IServiceCollection AddInfrastructure(this IServiceCollection services)
    {
        _ = services.AddApplication();
        _ = services.ConfigureOptions<DatabaseOptionsSetup>();
        _ = services.AddDbContext<CabotageDbContext>(contextLifetime: ServiceLifetime.Scoped, optionsLifetime: ServiceLifetime.Scoped);
        // IUnitOfWork maps to its own scoped CabotageDbContext. Each repository below takes
        // IUnitOfWork, so in one scope they all stage changes on that same instance.
        _ = services.AddScoped<Application.Common.Abstractions.Data.IUnitOfWork, CabotageDbContext>();
        _ = services.AddScoped<IVesselTypeRepository, VesselTypeRepository>();
        _ = services.AddScoped<IUserRepository, UserRepository>();
        _ = services.AddScoped<ICompanyRepository, CompanyRepository>();
        _ = services.AddScoped<IAgentRepository, AgentRepository>();
        _ = services.AddScoped<IPortRepository, PortRepository>();
        _ = services.AddScoped<IVesselRepository, VesselRepository>();
        _ = services.AddScoped<ISettingRepository, SettingRepository>();
        _ = services.AddScoped<IExchangeRateRepository, ExchangeRateRepository>();
        _ = services.AddScoped<ITransactionRepository, TransactionRepository>();

        return services;
    }
}
