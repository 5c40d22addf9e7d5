/*
 * User entity holding credentials, an active flag and a count of failed log-ins. Each method
 * changes one field, and the unit of work writes the change.
 */
namespace Domain.Features.Users;

public sealed class User
{
    /// <summary>
    /// A new user starts active, with no failed log-in attempts.
    /// </summary>
    public User(string username, string email, string password)
    {
        Username = username;
        Email = email;
        Password = password;
        IsActive = true;
    }

    public int Id { get; init; }
    public string Username { get; private set; }
    public string Email { get; private set; }
    public string Password { get; private set; }
    public bool IsActive { get; private set; }
    /// <summary>
    /// Starts at zero, because the constructor never sets it.
    /// </summary>
    public int NoOfFailedLoginAttempts { get; private set; }

    public void ReverseActiveStatus()
    {
        // Flips the flag, so two calls in a row restore it.
        IsActive = !IsActive;
    }

    public void NewPassword(string password)
    {
        Password = password;
    }

    public void IncreaseNoOfFailedLoginAttempts()
    {
        NoOfFailedLoginAttempts++;
    }
}
