/*
 * Exchange rate entity: a rate with its value date. The constructor and UpdateWith both set the
 * two together, and Id cannot change once set.
 */
namespace Domain.Features.ExchangeRates;

public sealed class ExchangeRate
{
    public ExchangeRate(DateTime valueDate, decimal rate)
    {
        UpdateWith(valueDate, rate);
    }

    public int Id { get; init; }
    public DateTime ValueDate { get; private set; }
    public decimal Rate { get; private set; }

    public void UpdateWith(DateTime valueDate, decimal rate)
    {
        ValueDate = valueDate;
        Rate = rate;
    }
}
