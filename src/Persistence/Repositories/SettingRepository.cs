/*
 * Reads and changes the settings row through the shared IUnitOfWork. GetAsync returns the first
 * row untracked and throws InvalidOperationException when the table is empty.
 */
using Application.Common.Abstractions.Data;

using Domain.Features.Settings;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class SettingRepository : ISettingRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public SettingRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask<Setting> GetAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.Settings.AsNoTracking()
            .FirstAsync(cancellationToken);
    }

    public async ValueTask UpdateAsync(Setting setting, CancellationToken cancellationToken)
    {
        // This query is tracked, so the change applies to the context's instance. FirstAsync
        // throws when no row has this Id instead of returning an error.
        Setting settingToUpdate = await _unitOfWork.Settings.FirstAsync(x => x.Id == setting.Id, cancellationToken);
        // Only CabotageFeeInPercentage and DailyRate are taken from the passed setting.
        settingToUpdate.SetNewCabotageFeeInPercentage(setting.CabotageFeeInPercentage, setting.DailyRate);
        _unitOfWork.Settings.Update(settingToUpdate);
    }
}
