using LorviZo.Net;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Accounts;

/// <summary>
/// One remembered sign-in: the labels shown in the account list and the bearer to switch back to.
/// </summary>
public sealed record SavedAccount(string DisplayName, string Email, Bearer Bearer);

/// <summary>
/// Remembers signed-in accounts in local storage (LiteDB on native hosts), one entry per user id,
/// so the UI can list them, switch to one or forget one. Storage, session and shared events are
/// resolved through SharedServiceProvider, which the bootstrap fills before building this.
/// </summary>
public sealed class AccountManager
{
    private const string SavedAccountsKey = "CT-SAVED-ACCOUNTS";

    private readonly ICtLocalStorageService _storage;
    private readonly SessionService _session;
    private readonly CtSharedEventsService _sharedEvents;

    public AccountManager()
    {
        _storage = SharedServiceProvider.Provider.GetService<ICtLocalStorageService>();
        _session = SharedServiceProvider.Provider.GetService<SessionService>();
        _sharedEvents = SharedServiceProvider.Provider.GetService<CtSharedEventsService>();
    }

    public IReadOnlyList<SavedAccount> GetSavedAccounts() =>
        _storage.TryGet<List<SavedAccount>>(SavedAccountsKey, out var saved) ? saved : [];

    /// <summary>
    /// Saving again for the same user replaces the earlier entry, so labels and token stay current.
    /// </summary>
    public void SaveAccount(string displayName, string email, Bearer bearer)
    {
        var saved = GetSavedAccounts().Where(a => a.Bearer.UserId != bearer.UserId).ToList();
        saved.Add(new SavedAccount(displayName, email, bearer));
        _storage.Set(SavedAccountsKey, saved);
    }

    public void DeleteAccount(Guid userId)
    {
        var saved = GetSavedAccounts().Where(a => a.Bearer.UserId != userId).ToList();
        _storage.Set(SavedAccountsKey, saved);
    }

    /// <summary>
    /// Signs in with the saved bearer through the shared login event (which also persists it as the
    /// current bearer), then reloads the session info for that user.
    /// </summary>
    public async Task<VoidResult<string>> LoadAccountAsync(Guid userId)
    {
        var account = GetSavedAccounts().FirstOrDefault(a => a.Bearer.UserId == userId);
        if (account is null)
        {
            return new VoidResult<string>("Saved account not found.");
        }

        _sharedEvents.LoggedIn(this, new LoginStateChangeEventArgs(true, account.Bearer));
        var info = await _session.GetAndCacheSessionInfo().ConfigureAwait(false);
        return info.IsError ? new VoidResult<string>(info.Error) : new VoidResult<string>();
    }

    /// <summary>
    /// The display name is the profile's first and last name, else the username, else the user id;
    /// the email is the session user's when the session belongs to the bearer's user.
    /// </summary>
    public static (string DisplayName, string Email) ResolveAccountLabels(SessionService session, Bearer bearer)
    {
        var user = session.User?.Id == bearer.UserId ? session.User : null;
        var profile = session.Data.Profile?.UserId == bearer.UserId ? session.Data.Profile : null;
        var name = ((profile?.FirstName ?? string.Empty).Trim() + " " + (profile?.LastName ?? string.Empty).Trim()).Trim();
        if (name.Length == 0)
        {
            name = string.IsNullOrWhiteSpace(user?.Username) ? bearer.UserId.ToString() : user.Username;
        }

        return (name, user?.Email ?? string.Empty);
    }
}
