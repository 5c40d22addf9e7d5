/*
 * Port entity holding only its Id; the tests add ports without setting one.
 */
namespace Domain.Features.Ports;

public sealed class Port
{
    public int Id { get; init; }
}
