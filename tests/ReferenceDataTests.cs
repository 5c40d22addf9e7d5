/*
 * Tests the reference-data repositories. Vessel types go through add, rename, listing and both
 * duplicate checks. Then vessels, companies, agents and ports are read back after being saved
 * through the unit of work.
 */
using Application.Common.Abstractions.Data;

using Domain.Features.Agents;
using Domain.Features.Companies;
using Domain.Features.Ports;
using Domain.Features.VesselTypes;
using Domain.Features.Vessels;

namespace Tests;

public sealed class ReferenceDataTests : DatabaseTest
{
    [Fact]
    public async Task Vessel_types_are_added_updated_listed_and_checked_for_duplicates()
    {
        await Scope<IVesselTypeRepository>(repository => repository.AddAsync(new VesselType { Description = "Tug" }, default));
        await Scope<IVesselTypeRepository>(repository => repository.AddAsync(new VesselType { Description = "Barge" }, default));
        // Read back to learn the Id the database gave Tug.
        VesselType tug = (await Scope<IVesselTypeRepository, List<VesselType>>(repository => repository.GetAsync(default))).Single(x => x.Description == "Tug");

        // Update takes a detached type carrying Tug's Id, so the row is renamed rather than added.
        await Scope<IVesselTypeRepository>(repository => repository.Update(new VesselType { Id = tug.Id, Description = "Pusher tug" }));

        // Order() sorts before the comparison, so the test does not depend on the order GetAsync
        // returns.
        Assert.Equal(["Barge", "Pusher tug"], (await Scope<IVesselTypeRepository, List<VesselType>>(repository => repository.GetAsync(default))).Select(x => x.Description).Order());
        Assert.True(await Scope<IVesselTypeRepository, bool>(repository => repository.ExistsAsync("Barge", default)));
        // The old description is gone after the rename.
        Assert.False(await Scope<IVesselTypeRepository, bool>(repository => repository.ExistsAsync("Tug", default)));
        // A type keeps its own description on update without counting as a duplicate; another's counts.
        Assert.False(await Scope<IVesselTypeRepository, bool>(repository => repository.ExistsAsync(tug.Id, "Pusher tug", default)));
        Assert.True(await Scope<IVesselTypeRepository, bool>(repository => repository.ExistsAsync(tug.Id, "Barge", default)));
    }

    [Fact]
    public async Task Vessels_are_listed_with_their_type_and_checked_by_Id()
    {
        // Adding the vessel with a new VesselType attached inserts both rows in one save.
        await Scope<IUnitOfWork>(unitOfWork => unitOfWork.Vessels.Add(new Vessel { VesselType = new VesselType { Description = "Tug" } }));

        // Assert.Single checks that there is exactly one vessel and also returns it.
        Vessel vessel = Assert.Single(await Scope<IVesselRepository, List<Vessel>>(repository => repository.GetAllAsync(default)));
        // Passes only if GetAllAsync loads the VesselType navigation; otherwise the navigation
        // would be null.
        Assert.Equal("Tug", vessel.VesselType.Description);
        Assert.True(await Scope<IVesselRepository, bool>(repository => repository.ExistsAsync(vessel.Id, default)));
        // With one vessel saved, its Id plus one names no row.
        Assert.False(await Scope<IVesselRepository, bool>(repository => repository.ExistsAsync(vessel.Id + 1, default)));
    }

    [Fact]
    public async Task Companies_agents_and_ports_are_listed_from_the_database()
    {
        await Scope<IUnitOfWork>(unitOfWork =>
        {
            // Neither company sets an Id, so the database assigns both.
            unitOfWork.Companies.AddRange(new Company(), new Company());
            _ = unitOfWork.Agents.Add(new Agent());
            _ = unitOfWork.Ports.Add(new Port());
        });

        List<Company> companies = await Scope<ICompanyRepository, List<Company>>(repository => repository.GetAllAsync(default));
        Assert.Equal(2, companies.Count);
        Assert.True(await Scope<ICompanyRepository, bool>(repository => repository.ExistsAsync(companies[1].Id, default)));
        // One above the largest Id cannot belong to any saved company.
        Assert.False(await Scope<ICompanyRepository, bool>(repository => repository.ExistsAsync(companies.Max(x => x.Id) + 1, default)));
        Assert.Single(await Scope<IAgentRepository, List<Agent>>(repository => repository.GetAllAsync(default)));
        Assert.Single(await Scope<IPortRepository, List<Port>>(repository => repository.GetAllAsync(default)));
    }
}
