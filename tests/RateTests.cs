/*
 * Tests the settings row and the exchange rates against a real database. Each step runs in its own
 * saved scope, so every read sees only what was written.
 */
using Application.Common.Abstractions.Data;

using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.ExchangeRates;
using Domain.Features.Settings;

namespace Tests;

public sealed class RateTests : DatabaseTest
{
    [Fact]
    public async Task The_settings_row_takes_a_new_fee_percentage_and_daily_rate()
    {
        // ISettingRepository cannot add, so the row goes in directly through the unit of work.
        await Scope<IUnitOfWork>(unitOfWork => unitOfWork.Settings.Add(new Setting(10, 500)));
        Setting setting = await Scope<ISettingRepository, Setting>(repository => repository.GetAsync(default));

        // A detached Setting carrying the existing Id replaces the stored values: 10 and 500
        // become 12.5 and 750.
        await Scope<ISettingRepository>(repository => repository.UpdateAsync(new Setting(12.5m, 750) { Id = setting.Id }, default));

        Setting updated = await Scope<ISettingRepository, Setting>(repository => repository.GetAsync(default));
        Assert.Equal((setting.Id, 12.5m, 750m), (updated.Id, updated.CabotageFeeInPercentage, updated.DailyRate));
    }

    [Fact]
    public async Task The_current_exchange_rate_is_the_one_with_the_latest_value_date()
    {
        Assert.Null(await Scope<IExchangeRateRepository, ExchangeRate>(repository => repository.GetCurrentAsync(default)));

        await Scope<IExchangeRateRepository>(repository => repository.AddAsync(new ExchangeRate(new DateTime(2026, 12, 1), 1.5m), default));
        // Inserted after the later-dated rate, so getting 1.5 as current shows that the value date
        // picks the current rate, not the insertion order.
        await Scope<IExchangeRateRepository>(repository => repository.AddAsync(new ExchangeRate(new DateTime(2026, 11, 1), 1.4m), default));
        Assert.Equal(1.5m, (await Scope<IExchangeRateRepository, ExchangeRate>(repository => repository.GetCurrentAsync(default))).Rate);

        ExchangeRate older = (await Scope<IExchangeRateRepository, List<ExchangeRate>>(repository => repository.GetAllAsync(default))).Single(x => x.Rate == 1.4m);
        // Moves the older row to 2 Dec, past the 1.5 rate, so it becomes the current rate under
        // the same Id.
        Assert.True((await Scope<IExchangeRateRepository, Result>(repository => repository.UpdateAsync(new ExchangeRate(new DateTime(2026, 12, 2), 1.6m) { Id = older.Id }, default))).IsSuccess);

        ExchangeRate current = await Scope<IExchangeRateRepository, ExchangeRate>(repository => repository.GetCurrentAsync(default));
        Assert.Equal((older.Id, new DateTime(2026, 12, 2), 1.6m), (current.Id, current.ValueDate, current.Rate));
        // older was inserted last, so its Id plus one names no row.
        Result unknown = await Scope<IExchangeRateRepository, Result>(repository => repository.UpdateAsync(new ExchangeRate(new DateTime(2026, 12, 3), 1.7m) { Id = older.Id + 1 }, default));
        Assert.Equal(ExchangeRateErrors.NotFound, unknown.Error);
        // The failed update added nothing, so there are still two rows.
        Assert.Equal(2, (await Scope<IExchangeRateRepository, List<ExchangeRate>>(repository => repository.GetAllAsync(default))).Count);
    }
}
