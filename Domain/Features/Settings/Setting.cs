/*
 * Settings entity holding the cabotage fee percentage and the daily rate; the constructor hands
 * both to the setter, so the two are assigned together.
 */
namespace Domain.Features.Settings;

public sealed class Setting
{
    public Setting(decimal cabotageFeeInPercentage, decimal dailyRate)
    {
        SetNewCabotageFeeInPercentage(cabotageFeeInPercentage, dailyRate);
    }

    public int Id { get; init; }
    public decimal CabotageFeeInPercentage { get; private set; }
    public decimal DailyRate { get; private set; }

    /// <summary>
    /// Sets the daily rate as well as the percentage, whatever the name suggests.
    /// </summary>
    public void SetNewCabotageFeeInPercentage(decimal cabotageFeeInPercentage, decimal dailyRate)
    {
        CabotageFeeInPercentage = cabotageFeeInPercentage;
        DailyRate = dailyRate;
    }
}
