/*
 * Persists and reads transactions through the shared IUnitOfWork. Reads are untracked and load the
 * related Vessel and Company with Include. UpdateAsync loads the tracked row and passes the edited
 * fields to the entity's Update, together with the fee percentage and exchange rate supplied by
 * the caller rather than taken from the passed transaction. A missing Id gives
 * TransactionErrors.NotFound, and AddAsync and UpdateAsync only stage changes.
 */
using Application.Common.Abstractions.Data;

using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Transactions;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class TransactionRepository : ITransactionRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public TransactionRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask AddAsync(Transaction transaction, CancellationToken cancellationToken)
    {
        await _unitOfWork.Transactions.AddAsync(transaction, cancellationToken);
    }

    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        return await _unitOfWork.Transactions.AsNoTracking()
            .AnyAsync(x => x.Id == id, cancellationToken);
    }

    /// <summary>
    /// Uses exact equality in the query, so case sensitivity follows the column's database
    /// collation.
    /// </summary>
    public async ValueTask<bool> ExistsAsync(string invoiceNumber, CancellationToken cancellationToken)
    {
        return await _unitOfWork.Transactions.AsNoTracking()
            .AnyAsync(x => x.InvoiceNumber == invoiceNumber, cancellationToken);
    }

    public async ValueTask<List<Transaction>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.Transactions.AsNoTracking()
            .Include(x => x.Vessel)
            .Include(x => x.Company)
            .OrderByDescending(x => x.Id)
            .ToListAsync(cancellationToken);
    }

    public async ValueTask<Transaction> GetByIdAsync(int id, CancellationToken cancellationToken)
    {
        // Returns null when no transaction has this Id.
        return await _unitOfWork.Transactions.AsNoTracking()
            .Include(x => x.Vessel)
            .Include(x => x.Company)
            .FirstOrDefaultAsync(x => x.Id == id, cancellationToken);
    }

    public async ValueTask<Result> UpdateAsync(Transaction transaction, decimal cabotageFeeInPercentage, decimal currentExchangeRate, CancellationToken cancellationToken)
    {
        // This query is tracked, so Update below works on the instance the context already holds.
        Transaction transactionToUpdate = await _unitOfWork.Transactions.FirstOrDefaultAsync(x => x.Id == transaction.Id, cancellationToken);

        if (transactionToUpdate is null)
        {
            return TransactionErrors.NotFound;
        }

        // ModifiedBy is read through .Value, so the caller must set it before calling.
        transactionToUpdate.Update(transaction.InvoiceNumber, transaction.VesselId, transaction.CompanyId, transaction.TimeCharter, transaction.PlaceOfDelivery, transaction.PlaceOfReDelivery, transaction.DateOfDelivery, transaction.DateOfReDelivery, transaction.DurationOfContractInDays, transaction.DailyRate, cabotageFeeInPercentage, currentExchangeRate, transaction.ModifiedBy.Value);

        _unitOfWork.Transactions.Update(transactionToUpdate);

        return Result.Success();
    }
}
