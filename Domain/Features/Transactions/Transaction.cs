/*
 * Transaction entity: it holds a charter's vessel, company, places, dates, duration and daily
 * rate, and it derives a cabotage fee from them. The fee depends on a percentage and an exchange
 * rate that the entity does not keep, so it cannot be worked out again later from its own fields.
 * Any change therefore goes through Update with fresh values.
 */
using Domain.Features.Companies;
using Domain.Features.Users;
using Domain.Features.Vessels;

namespace Domain.Features.Transactions;

public sealed class Transaction
{
    /// <summary>
    /// Gives a way to create an instance with no arguments, as EF Core needs to read a row: the
    /// public constructor takes a percentage and a rate that map to no property.
    /// </summary>
    private Transaction()
    {
    }

    /// <summary>
    /// The cabotage fee is calculated as Update calculates it. ModifiedBy is given for a transaction
    /// that is the argument of an update.
    /// </summary>
    public Transaction(string invoiceNumber, int vesselId, int companyId, string timeCharter, string placeOfDelivery, string placeOfReDelivery, DateTime dateOfDelivery, DateTime dateOfReDelivery, int durationOfContractInDays, decimal dailyRate, decimal cabotageFeeInPercentage, decimal exchangeRate, int? modifiedBy = null)
    {
        Update(invoiceNumber, vesselId, companyId, timeCharter, placeOfDelivery, placeOfReDelivery, dateOfDelivery, dateOfReDelivery, durationOfContractInDays, dailyRate, cabotageFeeInPercentage, exchangeRate, modifiedBy);
    }

    /// <summary>
    /// The tests set Id in an object initializer to aim an update at an existing row. Zero leaves
    /// it for the database to assign on add.
    /// </summary>
    public int Id { get; init; }
    public string InvoiceNumber { get; private set; }
    public int VesselId { get; private set; }
    /// <summary>
    /// Vessel and Company are navigations that the repository's reads fill in; the constructor
    /// never sets them, so they are null on a new instance.
    /// </summary>
    public Vessel Vessel { get; private set; }
    public int CompanyId { get; private set; }
    public Company Company { get; private set; }
    public string TimeCharter { get; private set; }
    public string PlaceOfDelivery { get; private set; }
    public string PlaceOfReDelivery { get; private set; }
    public DateTime DateOfDelivery { get; private set; }
    public DateTime DateOfReDelivery { get; private set; }
    public int DurationOfContractInDays { get; private set; }
    public decimal DailyRate { get; private set; }
    public decimal CabotageFee { get; private set; }
    public int? ModifiedBy { get; private set; }
    public User CreatedByUser { get; init; }

    /// <summary>
    /// The fee is DurationOfContractInDays x DailyRate x cabotageFeeInPercentage / 100, converted at
    /// exchangeRate.
    /// </summary>
    public void Update(string invoiceNumber, int vesselId, int companyId, string timeCharter, string placeOfDelivery, string placeOfReDelivery, DateTime dateOfDelivery, DateTime dateOfReDelivery, int durationOfContractInDays, decimal dailyRate, decimal cabotageFeeInPercentage, decimal exchangeRate, int? modifiedBy)
    {
        InvoiceNumber = invoiceNumber;
        VesselId = vesselId;
        CompanyId = companyId;
        TimeCharter = timeCharter;
        PlaceOfDelivery = placeOfDelivery;
        PlaceOfReDelivery = placeOfReDelivery;
        DateOfDelivery = dateOfDelivery;
        DateOfReDelivery = dateOfReDelivery;
        DurationOfContractInDays = durationOfContractInDays;
        DailyRate = dailyRate;
        // The expression is worked out left to right in decimal. For example, 10 days x 500 =
        // 5000, x 5 = 25000, / 100 = 250, x 1.5 = 375. A result beyond decimal's range throws
        // OverflowException.
        CabotageFee = durationOfContractInDays * dailyRate * cabotageFeeInPercentage / 100 * exchangeRate;
        ModifiedBy = modifiedBy;
    }
}
