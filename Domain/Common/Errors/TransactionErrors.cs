/*
 * Holds the Error returned when a transaction update names an Id that has no row.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class TransactionErrors
{
    public static readonly Error NotFound = new("Transaction.NotFound", "No transaction has this Id.");
}
