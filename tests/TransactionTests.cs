/*
 * Tests the transaction repository on a database seeded with two vessels of one type and one
 * company, so the vessel Ids 1 and 2 and company Id 1 used by NewTransaction exist. The reads
 * check ordering, navigations and lookups. The updates check that the fee is recomputed from the
 * arguments and that an unknown Id leaves every row as it was.
 */
using Application.Common.Abstractions.Data;

using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Companies;
using Domain.Features.Transactions;
using Domain.Features.VesselTypes;
using Domain.Features.Vessels;

namespace Tests;

public sealed class TransactionTests : DatabaseTest
{
    /// <summary>
    /// The defaults give 10 days at 500 a day, 5 % and a rate of 1.5, so the fee is 375. An id of 0
    /// lets the database assign one, and a real Id aims an update at that row.
    /// </summary>
    private static Transaction NewTransaction(string invoiceNumber, int id = 0, int vesselId = 1, int days = 10, int? modifiedBy = null)
    {
        return new Transaction(invoiceNumber, vesselId, 1, "Time charter", "Lagos", "Onne", new DateTime(2026, 12, 1), new DateTime(2026, 12, 11), days, 500, 5, 1.5m, modifiedBy) { Id = id };
    }

    private async Task<List<Transaction>> AddTwoTransactionsAsync()
    {
        await Scope<IUnitOfWork>(unitOfWork =>
        {
            VesselType tug = new() { Description = "Tug" };
            // The shared tug instance is inserted once, and both vessels refer to it.
            unitOfWork.Vessels.AddRange(new Vessel { VesselType = tug }, new Vessel { VesselType = tug });
            _ = unitOfWork.Companies.Add(new Company());
        });
        await Scope<ITransactionRepository>(repository => repository.AddAsync(NewTransaction("INV-1"), default));
        // Saved after INV-1, so INV-2 gets the later Id and is listed first.
        await Scope<ITransactionRepository>(repository => repository.AddAsync(NewTransaction("INV-2"), default));
        return await Scope<ITransactionRepository, List<Transaction>>(repository => repository.GetAllAsync(default));
    }

    [Fact]
    public async Task Transactions_are_added_found_and_listed_newest_first_with_vessel_and_company()
    {
        List<Transaction> transactions = await AddTwoTransactionsAsync();

        Assert.Equal(["INV-2", "INV-1"], transactions.Select(x => x.InvoiceNumber));
        Assert.All(transactions, x => Assert.Equal((1, 1), (x.Vessel.Id, x.Company.Id)));
        // 10 days x 500 x 5 % x 1.5.
        Assert.Equal(375m, transactions[0].CabotageFee);

        // transactions[1] is INV-1, because the list is newest first.
        Transaction found = await Scope<ITransactionRepository, Transaction>(repository => repository.GetByIdAsync(transactions[1].Id, default));
        Assert.Equal(("INV-1", 1, 1), (found.InvoiceNumber, found.Vessel.Id, found.Company.Id));
        // transactions[0] holds the highest Id, so one more names no row.
        Assert.Null(await Scope<ITransactionRepository, Transaction>(repository => repository.GetByIdAsync(transactions[0].Id + 1, default)));
        Assert.True(await Scope<ITransactionRepository, bool>(repository => repository.ExistsAsync(transactions[0].Id, default)));
        Assert.False(await Scope<ITransactionRepository, bool>(repository => repository.ExistsAsync(transactions[0].Id + 1, default)));
        Assert.True(await Scope<ITransactionRepository, bool>(repository => repository.ExistsAsync("INV-1", default)));
        Assert.False(await Scope<ITransactionRepository, bool>(repository => repository.ExistsAsync("INV-3", default)));
    }

    [Fact]
    public async Task An_update_recalculates_the_fee_at_the_percentage_and_rate_passed_in()
    {
        Transaction first = (await AddTwoTransactionsAsync())[1];

        // The argument's own fee would be 20 x 500 x 5 % x 1.5 = 750. The stored 2000 shows that
        // the repository recomputes the fee with the 10 and 2 passed here.
        Result result = await Scope<ITransactionRepository, Result>(repository => repository.UpdateAsync(NewTransaction("INV-1A", first.Id, 2, 20, 7), 10, 2, default));

        Assert.True(result.IsSuccess);
        Transaction updated = await Scope<ITransactionRepository, Transaction>(repository => repository.GetByIdAsync(first.Id, default));
        // 20 days x 500 x 10 % x 2.
        Assert.Equal(("INV-1A", 2, 20, 2000m, (int?)7), (updated.InvoiceNumber, updated.VesselId, updated.DurationOfContractInDays, updated.CabotageFee, updated.ModifiedBy));
    }

    [Fact]
    public async Task An_update_of_an_unknown_transaction_returns_NotFound_and_changes_nothing()
    {
        List<Transaction> transactions = await AddTwoTransactionsAsync();

        Result result = await Scope<ITransactionRepository, Result>(repository => repository.UpdateAsync(NewTransaction("INV-3", transactions[0].Id + 1, modifiedBy: 7), 10, 2, default));

        Assert.Equal(TransactionErrors.NotFound, result.Error);
        // Compares invoice and fee pairs in order, so a changed row and an added row would both
        // make it fail.
        Assert.Equal(transactions.Select(x => (x.InvoiceNumber, x.CabotageFee)), (await Scope<ITransactionRepository, List<Transaction>>(repository => repository.GetAllAsync(default))).Select(x => (x.InvoiceNumber, x.CabotageFee)));
    }
}
