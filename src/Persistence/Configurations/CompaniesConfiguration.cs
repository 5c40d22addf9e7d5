/*
 * Maps the Company entity to the Companies table and makes its Id property the primary key when
 * applied to a model builder.
 */
using Domain.Features.Companies;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Persistence.Configurations;

internal sealed class CompaniesConfiguration : IEntityTypeConfiguration<Company>
{
    public void Configure(EntityTypeBuilder<Company> builder)
    {
        builder
            .ToTable("Companies")
            .HasKey(x => x.Id);
    }
}
