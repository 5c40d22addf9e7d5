/*
 * Maps the Transaction entity to the Transactions table, keyed by Id.
 */
using Domain.Features.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Infrastructure.Persistence.Configurations;

internal sealed class TransactionsConfiguration : IEntityTypeConfiguration<Transaction>
{
    public void Configure(EntityTypeBuilder<Transaction> builder)
    {
        builder
            .ToTable("Transactions")
            .HasKey(x => x.Id);

        // CreatedByUser is left out of the model, so it gets no column or relationship and is
        // never loaded or saved.
        builder.Ignore(x => x.CreatedByUser);
    }
}
