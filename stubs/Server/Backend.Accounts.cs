// Stand-in rules for accounts and organisations: each stored entity belongs to the account that stored it
// and to that account's organisation (the one it was in then, else the one it is in now); a call sees the
// entities of its own account and organisation, and those stored without a caller.
namespace StandInServer;

public sealed partial class Backend
{
    /// <summary>The account of the call being answered (set under the gate by Reply).</summary>
    private Account? _caller;

    private bool Visible(Stored e) =>
        e.Owner is null || e.Owner == _caller || ((e.Org ?? e.Owner.OrgId) is { } org && org == _caller?.OrgId);
}
