/*
 * Reads ports: GetAllAsync returns the stored ports as a List.
 */
namespace Domain.Features.Ports;

public interface IPortRepository
{
    ValueTask<List<Port>> GetAllAsync(CancellationToken cancellationToken);
}
