/*
 * Holds the Error the exchange rate repository returns when an update's Id matches no row.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class ExchangeRateErrors
{
    public static readonly Error NotFound = new("ExchangeRate.NotFound", "No exchange rate has this Id.");
}
