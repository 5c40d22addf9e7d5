/*
 * Reads agents: GetAllAsync returns the stored agents as a List.
 */
namespace Domain.Features.Agents;

public interface IAgentRepository
{
    ValueTask<List<Agent>> GetAllAsync(CancellationToken cancellationToken);
}
