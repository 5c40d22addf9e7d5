/*
 * Maps the ExchangeRate entity to the ExchangeRates table and makes its Id property the primary
 * key when applied to a model builder.
 */
using Domain.Features.ExchangeRates;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Persistence.Configurations;

internal sealed class ExchangeRatesConfiguration : IEntityTypeConfiguration<ExchangeRate>
{
    public void Configure(EntityTypeBuilder<ExchangeRate> builder)
    {
        builder
            .ToTable("ExchangeRates")
            .HasKey(x => x.Id);
    }
}
