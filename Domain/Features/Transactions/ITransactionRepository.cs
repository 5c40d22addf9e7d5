/*
 * Stores transactions. ExistsAsync checks by Id or by invoice number, GetByIdAsync returns null
 * for an unknown Id, and GetAllAsync lists the newest first.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Transactions;

public interface ITransactionRepository
{
    ValueTask AddAsync(Transaction transaction, CancellationToken cancellationToken);
    ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken);
    ValueTask<bool> ExistsAsync(string invoiceNumber, CancellationToken cancellationToken);
    ValueTask<List<Transaction>> GetAllAsync(CancellationToken cancellationToken);
    ValueTask<Transaction> GetByIdAsync(int id, CancellationToken cancellationToken);
    /// <summary>
    /// Recomputes the fee from the percentage and rate passed here, not from the argument's own
    /// fee; an unknown Id gives TransactionErrors.NotFound.
    /// </summary>
    ValueTask<Result> UpdateAsync(Transaction transaction, decimal cabotageFeeInPercentage, decimal currentExchangeRate, CancellationToken cancellationToken);
}
