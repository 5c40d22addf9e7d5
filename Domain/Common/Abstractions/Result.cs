namespace Domain.Common.Abstractions;

/// <summary>
/// The outcome of an operation that returns no value: a success, or a failure with its Error.
/// </summary>
public sealed class Result
{
    private Result(Error error)
    {
        Error = error;
    }

    /// <summary>
    /// Null on a success.
    /// </summary>
    public Error Error { get; }

    public bool IsSuccess => Error is null;

    public static Result Success()
    {
        return new Result(null);
    }

    public static implicit operator Result(Error error)
    {
        return new Result(error);
    }
}
