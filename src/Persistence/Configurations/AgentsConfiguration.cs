/*
 * Maps the Agent entity to the Agents table and makes its Id property the primary key when applied
 * to a model builder.
 */
using Domain.Features.Agents;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Persistence.Configurations;

internal sealed class AgentsConfiguration : IEntityTypeConfiguration<Agent>
{
    public void Configure(EntityTypeBuilder<Agent> builder)
    {
        builder
            .ToTable("Agents")
            .HasKey(x => x.Id);
    }
}
