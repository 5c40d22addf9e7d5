/*
 * Agent entity holding only its Id; the tests add agents without setting one.
 */
namespace Domain.Features.Agents;

public sealed class Agent
{
    public int Id { get; init; }
}
