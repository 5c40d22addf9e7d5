/*
 * Tests the user repository with one user, who is added and then read back by username in separate
 * saved scopes. Each change is followed by a fresh read, so the assertion sees what was written.
 * Unknown Ids must give NotFound without touching the stored user.
 */
using Domain.Common.Abstractions;
using Domain.Common.Errors;
using Domain.Features.Users;

namespace Tests;

public sealed class UserTests : DatabaseTest
{
    private async Task<User> AddUserAsync()
    {
        // Add returns nothing, so the synchronous Scope overload is used; the save at the end of
        // that scope writes the user.
        await Scope<IUserRepository>(repository => repository.Add(new User("ada", "ada@example.com", "secret")));
        // Read back to learn the Id the database assigned.
        return await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("ada", default));
    }

    [Fact]
    public async Task A_user_is_added_found_and_given_a_new_password()
    {
        // With no users saved yet, both forms report false.
        Assert.False(await Scope<IUserRepository, bool>(repository => repository.IsInitializedAsync(default)));
        // IsInitialized is synchronous, so its result is wrapped in a ValueTask to fit Scope.
        Assert.False(await Scope<IUserRepository, bool>(repository => ValueTask.FromResult(repository.IsInitialized())));

        User user = await AddUserAsync();

        Assert.True(user.IsActive);
        Assert.True(await Scope<IUserRepository, bool>(repository => repository.IsInitializedAsync(default)));
        Assert.True(await Scope<IUserRepository, bool>(repository => ValueTask.FromResult(repository.IsInitialized())));
        // An unknown username gives null rather than an error.
        Assert.Null(await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("bob", default)));
        Assert.True(await Scope<IUserRepository, bool>(repository => repository.UsernameExistsAsync("ada", default)));
        Assert.False(await Scope<IUserRepository, bool>(repository => repository.UsernameExistsAsync("bob", default)));
        Assert.True(await Scope<IUserRepository, bool>(repository => repository.EmailExistsAsync("ada@example.com", default)));
        Assert.False(await Scope<IUserRepository, bool>(repository => repository.EmailExistsAsync("bob@example.com", default)));
        Assert.True(await Scope<IUserRepository, bool>(repository => repository.ExistsAsync(user.Id, default)));
        Assert.False(await Scope<IUserRepository, bool>(repository => repository.ExistsAsync(user.Id + 1, default)));

        Assert.True((await Scope<IUserRepository, Result>(repository => repository.ChangePasswordAsync(user.Id, "new secret"))).IsSuccess);
        // The password is read back exactly as it was given.
        Assert.Equal("new secret", (await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("ada", default))).Password);
    }

    [Fact]
    public async Task Account_status_toggles_both_ways_and_failed_attempts_add_up()
    {
        User user = await AddUserAsync();

        _ = await Scope<IUserRepository, Result>(repository => repository.ChangeAccountStatusAsync(user.Id));
        Assert.False((await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("ada", default))).IsActive);
        // A second toggle restores true, so the method flips the flag rather than just clearing
        // it.
        _ = await Scope<IUserRepository, Result>(repository => repository.ChangeAccountStatusAsync(user.Id));
        Assert.True((await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("ada", default))).IsActive);

        _ = await Scope<IUserRepository, Result>(repository => repository.IncreaseNoOfFailedLogInAttemptsByOneAsync(user.Id));
        _ = await Scope<IUserRepository, Result>(repository => repository.IncreaseNoOfFailedLogInAttemptsByOneAsync(user.Id));
        // Each call is saved in its own scope, so the count goes 0, 1, 2.
        Assert.Equal(2, (await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("ada", default))).NoOfFailedLoginAttempts);
    }

    [Fact]
    public async Task Changes_to_an_unknown_user_return_NotFound_and_change_nothing()
    {
        User user = await AddUserAsync();
        // The test user is the only user, so that Id plus one names no row.
        int unknownId = user.Id + 1;

        Assert.Equal(UserErrors.NotFound, (await Scope<IUserRepository, Result>(repository => repository.ChangeAccountStatusAsync(unknownId))).Error);
        Assert.Equal(UserErrors.NotFound, (await Scope<IUserRepository, Result>(repository => repository.ChangePasswordAsync(unknownId, "new secret"))).Error);
        // All three changes give the same error for the unknown Id.
        Assert.Equal(UserErrors.NotFound, (await Scope<IUserRepository, Result>(repository => repository.IncreaseNoOfFailedLogInAttemptsByOneAsync(unknownId))).Error);

        User unchanged = await Scope<IUserRepository, User>(repository => repository.GetByUsernameAsync("ada", default));
        // The user keeps the constructor's values: active, the first password and no failed
        // attempts.
        Assert.Equal((true, "secret", 0), (unchanged.IsActive, unchanged.Password, unchanged.NoOfFailedLoginAttempts));
        // A failed change creates no row for the unknown Id.
        Assert.False(await Scope<IUserRepository, bool>(repository => repository.ExistsAsync(unknownId, default)));
    }
}
