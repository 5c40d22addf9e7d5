/*
 * Reads ports through the shared IUnitOfWork. GetAllAsync returns every row untracked, so changes
 * to the returned objects are not saved.
 */
using Application.Common.Abstractions.Data;

using Domain.Features.Ports;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class PortRepository : IPortRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public PortRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask<List<Port>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.Ports.AsNoTracking()
            .ToListAsync(cancellationToken);
    }
}
