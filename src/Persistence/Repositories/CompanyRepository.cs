/*
 * Gives read-only access to companies through the shared IUnitOfWork. It offers an existence check
 * by Id and a full list, both untracked.
 */
using Application.Common.Abstractions.Data;

using Domain.Features.Companies;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class CompanyRepository : ICompanyRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public CompanyRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    /// <summary>
    /// AnyAsync becomes an EXISTS query, so no company row is loaded. A missing Id gives false.
    /// </summary>
    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        return await _unitOfWork.Companies.AsNoTracking()
            .AnyAsync(x => x.Id == id, cancellationToken);
    }

    public async ValueTask<List<Company>> GetAllAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.Companies.AsNoTracking()
            .ToListAsync(cancellationToken);
    }
}
