/*
 * Gives the repositories and the tests one EF Core DbSet per entity and a single save. A
 * repository and this unit of work resolved from the same scope share what has been staged, as
 * WiringTests shows.
 */
using Domain.Features.Agents;
using Domain.Features.Companies;
using Domain.Features.ExchangeRates;
using Domain.Features.Ports;
using Domain.Features.Settings;
using Domain.Features.Transactions;
using Domain.Features.Users;
using Domain.Features.VesselTypes;
using Domain.Features.Vessels;

using Microsoft.EntityFrameworkCore;

namespace Application.Common.Abstractions.Data;

/// <summary>
/// The repositories stage changes in these sets; nothing is written until a caller saves.
/// </summary>
public interface IUnitOfWork
{
    DbSet<VesselType> VesselTypes { get; }
    DbSet<User> Users { get; }
    DbSet<Company> Companies { get; }
    DbSet<Agent> Agents { get; }
    DbSet<Port> Ports { get; }
    DbSet<Vessel> Vessels { get; }
    DbSet<Setting> Settings { get; }
    DbSet<ExchangeRate> ExchangeRates { get; }
    DbSet<Transaction> Transactions { get; }

    /// <summary>
    /// The tests and the example call this once per scope, after the staging is done, on the
    /// instance from that same scope.
    /// </summary>
    Task<int> SaveChangesAsync(CancellationToken cancellationToken);
}
