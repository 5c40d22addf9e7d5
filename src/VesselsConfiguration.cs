/*
 * Maps Vessel to the Vessels table with Id as primary key. The context applies it through
 * ApplyConfigurationsFromAssembly.
 */
using Domain.Features.Vessels;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure;

internal sealed class VesselsConfiguration : IEntityTypeConfiguration<Vessel>
{
    public void Configure(EntityTypeBuilder<Vessel> builder)
    {
        _ = builder.ToTable("Vessels")
            .HasKey(x => x.Id);
        _ = builder.Property(x => x.Id);
    }
}
