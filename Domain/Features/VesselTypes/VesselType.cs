/*
 * Vessel type entity: a description that the repository can check for duplicates.
 */
namespace Domain.Features.VesselTypes;

public sealed class VesselType
{
    public int Id { get; init; }
    public string Description { get; init; }
}
