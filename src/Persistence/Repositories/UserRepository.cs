/*
 * Manages user accounts through the shared IUnitOfWork. Lookups and existence checks run
 * untracked. The three state-changing methods (account status, password, failed login count) load
 * the user untracked, apply a domain method, then call Update. Update attaches the detached copy
 * as Modified, so every column is written at the next save. A missing Id yields
 * UserErrors.NotFound, and these methods take no CancellationToken.
 */
using Application.Common.Abstractions.Data;

using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Users;

using Microsoft.EntityFrameworkCore;

namespace Infrastructure.Persistence.Repositories;

internal sealed class UserRepository : IUserRepository
{
    private readonly IUnitOfWork _unitOfWork;

    public UserRepository(IUnitOfWork unitOfWork)
    {
        _unitOfWork = unitOfWork;
    }

    public void Add(User user)
    {
        // Only stages the insert; the user is written when the context's changes are saved.
        _unitOfWork.Users.Add(user);
    }

    public async ValueTask<Result> ChangeAccountStatusAsync(int userId)
    {
        // This copy is untracked. Update below attaches it, which fails if the context already
        // tracks a user with this Id.
        User userToChangeAccountStatus = await _unitOfWork.Users.AsNoTracking().FirstOrDefaultAsync(x => x.Id == userId);

        if (userToChangeAccountStatus is null)
        {
            return UserErrors.NotFound;
        }

        userToChangeAccountStatus.ReverseActiveStatus();
        _unitOfWork.Users.Update(userToChangeAccountStatus);

        return Result.Success();
    }

    public async ValueTask<Result> ChangePasswordAsync(int userId, string newPassword)
    {
        User userToChangePassword = await _unitOfWork.Users.AsNoTracking().FirstOrDefaultAsync(x => x.Id == userId);

        if (userToChangePassword is null)
        {
            return UserErrors.NotFound;
        }

        userToChangePassword.NewPassword(newPassword);
        _unitOfWork.Users.Update(userToChangePassword);

        return Result.Success();
    }

    public async ValueTask<bool> EmailExistsAsync(string email, CancellationToken cancellationToken)
    {
        // The match follows the column's database collation, so case handling depends on the
        // database.
        return await _unitOfWork.Users.AsNoTracking()
            .AnyAsync(x => x.Email == email, cancellationToken);
    }

    public async ValueTask<User> GetByUsernameAsync(string username, CancellationToken cancellationToken)
    {
        // Returns null when no user has this username.
        return await _unitOfWork.Users.AsNoTracking()
            .FirstOrDefaultAsync(x => x.Username == username, cancellationToken);
    }

    public async ValueTask<Result> IncreaseNoOfFailedLogInAttemptsByOneAsync(int userId)
    {
        User userToIncreaseNoOfFailedAttempts = await _unitOfWork.Users.AsNoTracking().FirstOrDefaultAsync(x => x.Id == userId);

        if (userToIncreaseNoOfFailedAttempts is null)
        {
            return UserErrors.NotFound;
        }

        userToIncreaseNoOfFailedAttempts.IncreaseNoOfFailedLoginAttempts();
        _unitOfWork.Users.Update(userToIncreaseNoOfFailedAttempts);

        return Result.Success();
    }

    /// <summary>
    /// Returns true once any user row exists. Projecting to Id keeps the query on the key column.
    /// </summary>
    public async ValueTask<bool> IsInitializedAsync(CancellationToken cancellationToken)
    {
        return await _unitOfWork.Users.AsNoTracking()
            .Select(x => x.Id)
            .AnyAsync(cancellationToken);
    }

    /// <summary>
    /// A synchronous counterpart to IsInitializedAsync that blocks the calling thread during the
    /// database round trip.
    /// </summary>
    public bool IsInitialized()
    {
        return _unitOfWork.Users.AsNoTracking().Any();
    }

    public async ValueTask<bool> UsernameExistsAsync(string username, CancellationToken cancellationToken)
    {
        return await _unitOfWork.Users.AsNoTracking()
            .AnyAsync(x => x.Username == username, cancellationToken);
    }

    public async ValueTask<bool> ExistsAsync(int id, CancellationToken cancellationToken)
    {
        return await _unitOfWork.Users.AsNoTracking()
            .AnyAsync(x => x.Id == id, cancellationToken);
    }
}
