/*
 * Reads companies; ExistsAsync answers false for an Id that has no row.
 */
namespace Domain.Features.Companies;

public interface ICompanyRepository
{
    ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken);
    ValueTask<List<Company>> GetAllAsync(CancellationToken cancellationToken);
}
