/*
 * Stores and reads exchange rates through the shared IUnitOfWork. AddAsync and UpdateAsync only
 * stage changes on the context, and nothing is written until its changes are saved.
 */
using Application.Common.Abstractions.Data;

using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.ExchangeRates;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class ExchangeRateRepository : IExchangeRateRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public ExchangeRateRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask<List<ExchangeRate>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.ExchangeRates.AsNoTracking()
            .ToListAsync(cancellationToken);
    }

    public async ValueTask AddAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken)
    {
        await _unitOfWork.ExchangeRates.AddAsync(exchangeRate, cancellationToken);
    }

    /// <summary>
    /// Copies ValueDate and Rate from the passed object onto the stored entity. If the Id is
    /// missing, it returns a NotFound error result instead of throwing.
    /// </summary>
    public async ValueTask<Result> UpdateAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken)
    {
        // FindAsync returns an entity already tracked in this context before querying the
        // database, so the change applies to that instance; null when no row has this Id.
        ExchangeRate exchangeRateToUpdate = await _unitOfWork.ExchangeRates.FindAsync([exchangeRate.Id], cancellationToken);

        if (exchangeRateToUpdate is null)
        {
            return ExchangeRateErrors.NotFound;
        }

        exchangeRateToUpdate.UpdateWith(exchangeRate.ValueDate, exchangeRate.Rate);
        // Update marks every column Modified, so all columns are written at save, not only the two
        // changed.
        _unitOfWork.ExchangeRates.Update(exchangeRateToUpdate);

        return Result.Success();
    }

    /// <summary>
    /// The row with the latest ValueDate wins: with value dates D1 &lt; D2, the D2 row is returned.
    /// An empty table gives null, and equal ValueDates have no fixed order.
    /// </summary>
    public async ValueTask<ExchangeRate> GetCurrentAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.ExchangeRates.AsNoTracking()
            .OrderByDescending(x => x.ValueDate)
            .FirstOrDefaultAsync(cancellationToken);
    }
}
