/*
 * Reads the settings row and writes a replacement that is matched by its Id.
 */
namespace Domain.Features.Settings;

public interface ISettingRepository
{
    ValueTask<Setting> GetAsync(CancellationToken cancellationToken);
    ValueTask UpdateAsync(Setting setting, CancellationToken cancellationToken);
}
