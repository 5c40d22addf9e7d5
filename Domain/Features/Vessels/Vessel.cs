/*
 * Vessel entity linked to its type by VesselTypeId and by the VesselType navigation.
 */
using Domain.Features.VesselTypes;

namespace Domain.Features.Vessels;

public sealed class Vessel
{
    public int Id { get; init; }
    public int VesselTypeId { get; init; }
    public VesselType VesselType { get; init; }
}
