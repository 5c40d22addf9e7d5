namespace Domain.Common.Abstractions;

/// <summary>
/// Why an operation failed: a code a caller can match on, and a description for people.
/// </summary>
public sealed record Error(string Code, string Description);
