/*
 * An EF Core context over SQL Server that also implements the application's IUnitOfWork, giving
 * repositories one DbSet per domain entity. It takes no DbContextOptions in its constructor.
 * Instead, OnConfiguring reads the connection string from configuration and its tuning values from
 * the bound DatabaseOptions. Entity mappings come from the IEntityTypeConfiguration classes in
 * this assembly, which are applied when the model is built.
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

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;

namespace Infrastructure.Persistence;

public class CabotageDbContext : DbContext, IUnitOfWork
{
    private readonly IConfiguration _configuration;
    private readonly DatabaseOptions _databaseOptions;

    public CabotageDbContext(IConfiguration configuration, IOptions<DatabaseOptions> databaseOptions)
    {
        _configuration = configuration;
        _databaseOptions = databaseOptions.Value;
    }

    public DbSet<VesselType> VesselTypes { get; set; }
    public DbSet<User> Users { get; set; }
    public DbSet<Company> Companies { get; set; }
    public DbSet<Agent> Agents { get; set; }
    public DbSet<Port> Ports { get; set; }
    public DbSet<Vessel> Vessels { get; set; }
    public DbSet<Setting> Settings { get; set; }
    public DbSet<ExchangeRate> ExchangeRates { get; set; }
    public DbSet<Transaction> Transactions { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        _ = modelBuilder.ApplyConfigurationsFromAssembly(typeof(CabotageDbContext).Assembly);

        base.OnModelCreating(modelBuilder);
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // DatabaseOptions.ConnectionString is the key name. GetConnectionString looks it up under
        // the ConnectionStrings configuration section.
        string connectionString = _configuration.GetConnectionString(DatabaseOptions.ConnectionString);

        _ = optionsBuilder.UseSqlServer(connectionString, sqlServerOptionsAction: sqlServerOptionsBuilder =>
        {
            // Transient SQL Server failures are retried up to MaxRetryPolicy times. With this
            // execution strategy, user-started transactions must run inside the strategy.
            _ = sqlServerOptionsBuilder.EnableRetryOnFailure(_databaseOptions.MaxRetryPolicy);
            // EF Core reads this timeout in seconds.
            _ = sqlServerOptionsBuilder.CommandTimeout(_databaseOptions.CommandTimeout);
        });

        _ = optionsBuilder.EnableDetailedErrors(_databaseOptions.EnableDetailedError);
        // When enabled, parameter values and entity data appear in logs and exception messages.
        _ = optionsBuilder.EnableSensitiveDataLogging(_databaseOptions.EnableSensitiveDataLogging);

        base.OnConfiguring(optionsBuilder);
    }
}
