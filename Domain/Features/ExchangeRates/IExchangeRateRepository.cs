/*
 * Stores exchange rates. GetCurrentAsync returns the rate with the latest value date, or null when
 * there are none, and UpdateAsync returns ExchangeRateErrors.NotFound for an unknown Id.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.ExchangeRates;

public interface IExchangeRateRepository
{
    ValueTask<List<ExchangeRate>> GetAllAsync(CancellationToken cancellationToken);
    ValueTask AddAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken);
    ValueTask<Result> UpdateAsync(ExchangeRate exchangeRate, CancellationToken cancellationToken);
    ValueTask<ExchangeRate> GetCurrentAsync(CancellationToken cancellationToken);
}
