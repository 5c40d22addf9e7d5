/*
 * User store. Each of the three changes by Id returns UserErrors.NotFound for an unknown Id, and
 * IsInitialized and its async twin turn true once a user is saved.
 */
using Domain.Common.Abstractions;

namespace Domain.Features.Users;

public interface IUserRepository
{
    /// <summary>
    /// Only stages the user; it is written when the unit of work saves.
    /// </summary>
    void Add(User user);
    ValueTask<Result> ChangeAccountStatusAsync(int userId);
    ValueTask<Result> ChangePasswordAsync(int userId, string newPassword);
    ValueTask<bool> EmailExistsAsync(string email, CancellationToken cancellationToken);
    ValueTask<User> GetByUsernameAsync(string username, CancellationToken cancellationToken);
    ValueTask<Result> IncreaseNoOfFailedLogInAttemptsByOneAsync(int userId);
    ValueTask<bool> IsInitializedAsync(CancellationToken cancellationToken);
    bool IsInitialized();
    ValueTask<bool> UsernameExistsAsync(string username, CancellationToken cancellationToken);
    ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken);
}
