/*
 * Maps VesselType to the VesselTypes table with Id as primary key. The context's
 * ApplyConfigurationsFromAssembly picks this class up.
 */
using Domain.Features.VesselTypes;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure;

internal sealed class VesselTypesConfiguration : IEntityTypeConfiguration<VesselType>
{
    public void Configure(EntityTypeBuilder<VesselType> builder)
    {
        _ = builder.ToTable("VesselTypes")
            .HasKey(x => x.Id);
        _ = builder.Property(x => x.Id);
    }
}
