/*
 * Groups four Results for a session: the profile, the organisation paired with a flag, the
 * subscription and the namespace list.
 */
using PelvaVo.Models;
using PelvaVo.Types;

namespace LorviZo.Services;

public record GetSessionResult(
    Result<UserProfile, string> Profile,
    Result<(bool, MetaOrg), string> Org,
    Result<OrgSubscription, string> Sub,
    Result<List<Namespace>, string> Namespaces);
