/*
 * Adds, updates and queries vessel types through the unit of work's VesselTypes set. AddAsync and
 * Update only mark entities in the change tracker, so no database write happens in this class.
 */
using Application.Common.Abstractions.Data;
using Domain.Features.VesselTypes;
using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class VesselTypeRepository : IVesselTypeRepository
{
    private readonly IUnitOfWork _unitOfWork;
    
    public VesselTypeRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask AddAsync(VesselType vesselType, CancellationToken cancellationToken) {
        await _unitOfWork.VesselTypes.AddAsync(vesselType, cancellationToken);
    }

    /// <summary>
    /// Update marks the entity as Modified even if this context never loaded it, so all its columns
    /// are written on save.
    /// </summary>
    public void Update(VesselType vesselType) {
        _unitOfWork.VesselTypes.Update(vesselType);
    }

    public async ValueTask<bool> ExistsAsync(string vesselType, CancellationToken cancellationToken) {
        // This is an exact match on Description, and whether case matters depends on the database
        // collation.
        return await _unitOfWork.VesselTypes.AsNoTracking().AnyAsync(x => x.Description == vesselType, cancellationToken);
    }
    
    public async ValueTask<bool> ExistsAsync(int id, string vesselType, CancellationToken cancellationToken) {
        // Rows with the given id are excluded, so keeping a type's own current description does
        // not count as a duplicate. For example, id 3 named X matches only other rows named X.
        return await _unitOfWork.VesselTypes.AsNoTracking().AnyAsync(x => x.Description == vesselType && x.Id != id, cancellationToken);
    }

    public async ValueTask<List<VesselType>> GetAsync(CancellationToken cancellationToken) {
        // Returns every vessel type untracked, and an empty table gives an empty list.
        return await _unitOfWork.VesselTypes.AsNoTracking().ToListAsync(cancellationToken);
    }
}
