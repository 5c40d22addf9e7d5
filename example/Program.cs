// The start: does a host's part. Adds the vessel type named by the argument, unless it is there already,
// and prints every vessel type.
using Application.Common.Abstractions.Data;

using Domain.Features.VesselTypes;

using Infrastructure;
using Infrastructure.Persistence;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

// Without an argument there is no description to add, so the program prints its usage and exits
// with code 1.
if (args.Length == 0)
{
    Console.WriteLine("Usage: dotnet run --project example -- <vessel type description>");
    return 1;
}

HostApplicationBuilder builder = Host.CreateApplicationBuilder();
_ = builder.Services.AddInfrastructure();
using IHost host = builder.Build();
using IServiceScope scope = host.Services.CreateScope();
// Builds the schema from the model if the database is missing, and leaves an existing database as
// it is.
_ = scope.ServiceProvider.GetRequiredService<CabotageDbContext>().Database.EnsureCreated();

IVesselTypeRepository vesselTypes = scope.ServiceProvider.GetRequiredService<IVesselTypeRepository>();
string description = args[0];

if (await vesselTypes.ExistsAsync(description, CancellationToken.None))
{
    Console.WriteLine($"Vessel type '{description}' is already there.");
}
else
{
    // AddAsync only stages the type. The save on this same scope's unit of work writes it, and
    // without that save nothing would reach the database.
    await vesselTypes.AddAsync(new VesselType { Description = description }, CancellationToken.None);
    _ = await scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChangesAsync(CancellationToken.None);
    Console.WriteLine($"Added vessel type '{description}'.");
}

// Runs after any save, so a newly added type is listed with the Id the database assigned it.
foreach (VesselType vesselType in await vesselTypes.GetAsync(CancellationToken.None))
{
    Console.WriteLine($"{vesselType.Id}: {vesselType.Description}");
}

return 0;
