/*
 * Reads vessels; ExistsAsync answers false for an Id that has no row.
 */
namespace Domain.Features.Vessels;

public interface IVesselRepository
{
    ValueTask<List<Vessel>> GetAllAsync(CancellationToken cancellationToken);
    ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken);
}
