/*
 * Holds the Error returned when a change to a user names an Id that has no row.
 */
using Domain.Common.Abstractions;

namespace Domain.Common.Errors;

public static class UserErrors
{
    public static readonly Error NotFound = new("User.NotFound", "No user has this Id.");
}
