/*
 * Maps the Setting entity to the Settings table and makes its Id property the primary key when
 * applied to a model builder.
 */
using Domain.Features.Settings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Persistence.Configurations;

internal sealed class SettingsConfiguration : IEntityTypeConfiguration<Setting>
{
    public void Configure(EntityTypeBuilder<Setting> builder)
    {
        builder
            .ToTable("Settings")
            .HasKey(x => x.Id);
    }
}
