/*
 * Stores vessel types. The Id overload of ExistsAsync skips the type with that Id, and Update only
 * stages the change.
 */
namespace Domain.Features.VesselTypes;

public interface IVesselTypeRepository
{
    ValueTask AddAsync(VesselType vesselType, CancellationToken cancellationToken);
    void Update(VesselType vesselType);
    ValueTask<bool> ExistsAsync(string vesselType, CancellationToken cancellationToken);
    ValueTask<bool> ExistsAsync(int id, string vesselType, CancellationToken cancellationToken);
    ValueTask<List<VesselType>> GetAsync(CancellationToken cancellationToken);
}
