/*
 * Company entity holding only its Id; a transaction refers to one by CompanyId.
 */
namespace Domain.Features.Companies;

public sealed class Company
{
    public int Id { get; init; }
}
