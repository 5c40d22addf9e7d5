/*
 * Maps the Port entity to the Ports table and makes its Id property the primary key when applied
 * to a model builder.
 */
using Domain.Features.Ports;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Persistence.Configurations;

internal sealed class PortsConfiguration : IEntityTypeConfiguration<Port>
{
    public void Configure(EntityTypeBuilder<Port> builder)
    {
        builder
            .ToTable("Ports")
            .HasKey(x => x.Id);
    }
}
