/*
 * Reads vessels through the unit of work's Vessels set without change tracking. It offers a full
 * list with each vessel's type loaded, or an existence check by id.
 */
using Application.Common.Abstractions.Data;
using Domain.Features.Vessels;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class VesselRepository : IVesselRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public VesselRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask<List<Vessel>> GetAllAsync(CancellationToken cancellationToken)
    {
        // Include loads VesselType in the same query. The entities are untracked, so edits made to
        // them are not saved by a later save.
        return await _unitOfWork.Vessels.Include(x => x.VesselType).AsNoTracking().ToListAsync(cancellationToken);
    }
    
    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        // AnyAsync becomes an existence query, so no vessel row is materialized.
        return await _unitOfWork.Vessels.AsNoTracking().AnyAsync(x => x.Id == id, cancellationToken);
    }
}
