/*
 * Reads agents through the shared IUnitOfWork. GetAllAsync returns every row untracked, so edits
 * to the returned objects are not saved by the context.
 */
using Application.Common.Abstractions.Data;

using Domain.Features.Agents;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class AgentRepository : IAgentRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public AgentRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public async ValueTask<List<Agent>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.Agents.AsNoTracking()
            .ToListAsync(cancellationToken);
    }
}
