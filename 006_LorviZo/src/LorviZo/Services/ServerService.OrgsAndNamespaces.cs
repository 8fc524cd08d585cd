/*
 * Wraps the organization, member, metered-session-plan and namespace remote calls behind async
 * methods that return results. Each method builds a new exchange client over the shared
 * _handler.Invoker, fills a request, awaits one call and maps the proto reply to a model. When the
 * reply signals failure, the method returns the server's error text instead. Replies signal
 * failure in two ways: some carry a Status/Info pair and others carry Meta.IsError/Meta.Info.
 * Methods with a try block turn thrown exceptions into the localized unknown-error text, while the
 * rest let exceptions reach the caller. Namespace-scoped calls read the current namespace from
 * _sessionData, so a namespace must be selected first.
 */
using ValnoNor.Proto;
using static ValnoNor.Proto.MetaOrgExchange;
using static ValnoNor.Proto.MetaOrgUserExchange;
using static ValnoNor.Proto.MeteredSessionsExchange;
using static ValnoNor.Proto.NamespaceExchange;
using PelvaVo;
using PelvaVo.Extensions;
using PelvaVo.Models;
using PelvaVo.Models.Tbo;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorviZo.Services
{
    public partial class ServerService
    {
        /// <summary>
        /// Returns a pair so that "no organization" (false, null) stays distinct from a failure.
        /// Only a Fail status counts as an error, so any other status falls through to the HasOrg
        /// check.
        /// </summary>
        public async Task<Result<(bool, MetaOrg?), string>> GetMyMetaOrgAsync()
        {
            MetaOrgExchangeClient client = new(_handler.Invoker);
            var res = await client.GetMyOrgRpcAsync(new());

            if (res.Status is CtStatusCode.Fail)
            {
                // Failures are shown to the user through the shared alert before the text is
                // returned, which the other organization methods here do not do.
                _sharedEvents.ErrorAlert(res.Info);
                return new(res.Info);
            }

            if (res.HasOrg)
                return new((true, MetaOrg.FromProto(res.Org)));

            return new((false, null));
        }

        public async Task<Result<string, string>> SetOrgBillIdPrefixAsync(string prefix)
        {
            MetaOrgExchangeClient client = new(_handler.Invoker);
            // The call has no try block, so transport exceptions reach the caller rather than
            // becoming an error result.
            var res = await client.SetOrgBillIdPrefixRpcAsync(new()
            {
                BillIdPrefix = prefix
            });

            if (res.Meta.IsError)
                return Result<string, string>.AsError(res.Meta.Info);

            // The value returned is the reply's EffectivePrefix, the prefix the server reports,
            // and nothing here requires it to equal the prefix argument.
            return Result<string, string>.AsValue(res.EffectivePrefix);
        }

        public async Task<Result<IEnumerable<MetaOrgInvite>, string>> GetOrgInvitesAsync()
        {
            try
            {
                var client = new MetaOrgExchangeClient(_handler.Invoker);
                var res = await client.GetOrgInvitesRpcAsync(new());

                // Select is lazy, so the invites are converted only when the caller enumerates the
                // result, after this method and its try block have returned.
                return new(res.Invites.Select(MetaOrgInvite.FromProto));
            }
            catch (Exception)
            {
                // Any exception from the call, including transport errors, becomes the generic
                // localized message and is also raised as an alert.
                string error = _localeService.Repo.UnknownError;
                _sharedEvents.ErrorAlert(error);
                return new(error);
            }
        }
        public async Task<Result<string, string>> GetOrgNameAsync(Guid orgId)
        {
            MetaOrgExchangeClient client = new(_handler.Invoker);
            // The Guid is sent in its default hyphenated string form; server-side errors come back
            // through Meta rather than as exceptions.
            var res = await client.GetOrgNameRpcAsync(new() { OrgId = orgId.ToString() });

            if (res.Meta.IsError)
                return Result<string, string>.AsError(res.Meta.Info);

            return Result<string, string>.AsValue(res.Name);
        }

        public async Task<Result<MetaOrg, string>> CreateOrgAsync()
        {
            try
            {
                MetaOrgExchangeClient client = new(_handler.Invoker);
                var res = await client.CreateOrgRpcAsync(new());
                // Unlike the Fail-only check in GetMyMetaOrgAsync, every status other than Ok is
                // treated as an error here.
                if (res.Status is not CtStatusCode.Ok)
                {
                    return new(res.Info);
                }

                return new(MetaOrg.FromProto(res.Org));
            }
            catch (Exception)
            {
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<MetaOrg, string>> AcceptOrgInviteAsync(Guid inviteId)
        {
            MetaOrgExchangeClient client = new(_handler.Invoker);
            var res = await client.AcceptInviteRpcAsync(new()
            {
                InviteId = inviteId.ToString()
            });

            // Any non-Ok status returns the server's Info text as the error; no try block
            // surrounds the call.
            if (res.Status is not CtStatusCode.Ok)
            {
                return new(res.Info);
            }

            return new(MetaOrg.FromProto(res.Org));
        }

        public async Task<VoidResult<string>> RefuseOrgInviteAsync(Guid inviteId)
        {
            MetaOrgExchangeClient client = new(_handler.Invoker);
            var res = await client.RefuseInviteRpcAsync(new()
            {
                InviteId = inviteId.ToString()
            });

            return new();
        }

        public async Task<VoidResult<string>> SendOrgInviteAsync(string email, string message)
        {
            MetaOrgExchangeClient client = new(_handler.Invoker);
            var res = await client.InviteOrgMemberRpcAsync(new()
            {
                Email = email,
                Message = message
            });

            // A Meta error returns its Info text; otherwise the shared Success instance is
            // returned.
            if (res.Meta.IsError)
            {
                return new(res.Meta.Info);
            }
            return VoidResult<string>.Success;
        }

        public async Task<Result<(List<UserLite> users, List<MetaOrgInvite> invites, List<Guid> admins), string>> GetOrgMembersAsync()
        {
            try
            {
                var res = await new MetaOrgExchangeClient(_handler.Invoker).GetOrgMembersRpcAsync(new());
                if (res.Meta.IsError)
                {
                    return new(res.Meta.Info);
                }
                // The three lists are materialized here, inside the try. A malformed admin id
                // therefore makes Guid.Parse throw a FormatException, which is logged and reported
                // as the unknown error.
                return new((res.Users.Select(UserLite.FromProto).ToList(),
                                res.Invites.Select(MetaOrgInvite.FromProto).ToList(),
                                res.Admins.Select(Guid.Parse).ToList()));

            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<(List<Guid> namespaceRoles, List<ValnoNorPermissionType> orgPermissions), string>> GetOrgMemberRolesAsync(Guid userId)
        {
            try
            {
                var res = await new MetaOrgUserExchangeClient(_handler.Invoker).GetUserRolesRpcAsync(new()
                {
                    UserId = userId.ToString()
                });

                if (res.Meta.IsError)
                {
                    return new(res.Meta.Info);
                }

                // Role ids are parsed as Guids and each permission value is mapped to
                // ValnoNorPermissionType by a plain numeric cast. A parse failure lands in the
                // catch below.
                return new((res.NamespaceRoles.Select(Guid.Parse).ToList(),
                    res.OrgPermissions.Select(x => (ValnoNorPermissionType)x).ToList()));
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<UserLite, string>> GetOrgUserAsync(Guid userId)
        {
            try
            {
                var res = await new MetaOrgUserExchangeClient(_handler.Invoker).GetUserRpcAsync(new()
                {
                    UserId = userId.ToString()
                });
                if (res.Meta.IsError)
                {
                    return new(res.Meta.Info);
                }
                // The single user is mapped with the same UserLite.FromProto used for the member
                // list.
                return new(UserLite.FromProto(res.User));

            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<VoidResult<string>> RemoveOrgMemberAsync(Guid userId)
        {
            try
            {
                // Removal is addressed by user id; success carries no payload, only the shared
                // Success instance.
                var res = await new MetaOrgUserExchangeClient(_handler.Invoker).RemoveMemberRpcAsync(new()
                {
                    UserId = userId.ToString()
                });
                if (res.Meta.IsError)
                {
                    return new(res.Meta.Info);
                }
                return VoidResult<string>.Success;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<MeteredSessionPlan[], string>> GetMeteredSessionPlansAsync()
        {
            try
            {
                // Plans are scoped to the selected namespace. The null-forgiving access throws
                // when none is selected, and that exception is caught and reported as the unknown
                // error.
                var response = await new MeteredSessionsExchangeClient(_handler.Invoker).GetMeteredSessionsPlansRpcAsync(new()
                {
                    NamespaceId = _sessionData.SelectedNamespace!.Id.ToString()
                });
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }
                return new(response.Plans.Select(MeteredSessionPlan.FromProto).ToArray());
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<MeteredSessionPlan, string>> CreateMeteredSessionPlanAsync(string name)
        {
            try
            {
                // The new plan is created in the currently selected namespace under the given
                // name, and the reply's plan is returned as mapped.
                var response = await new MeteredSessionsExchangeClient(_handler.Invoker).CreateMeteredSessionsPlanRpcAsync(new()
                {
                    NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                    Name = name
                });
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }
                return new(MeteredSessionPlan.FromProto(response.Plan));
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        /// <summary>
        /// Both optional parts are independent: a null updateData sends no update block and a null
        /// delete sends no delete flag, so one call can carry an update, a delete flag, both or
        /// neither.
        /// </summary>
        public async Task<Result<MeteredSessionPlan?, string>> UpdateMeteredSessionPlanAsync(Guid planId, UpdateMeteredSessionsPlanData? updateData, bool? delete)
        {
            try
            {
                var client = new MeteredSessionsExchangeClient(_handler.Invoker);
                // Prices travel as strings formatted with Formats.DecimalFormat, and the two time
                // spans travel as protobuf Timestamps. ToTimestamp accepts only UTC DateTime
                // values and throws otherwise, which the catch below reports as the unknown error.
                var request = new UpdateMeteredSessionMessage()
                {
                    PlanId = planId.ToString(),
                    UpdateData = updateData != null ? new()
                    {
                        DisplayName = updateData.DisplayName,
                        InitialPrice = updateData.InitialPrice.ToString(Formats.DecimalFormat),
                        InitialTimeSpan = updateData.InitialTimeSpan.ToDateTime().ToTimestamp(),
                        PricePerMeteredTimeSpan = updateData.PricePerMeteredTimeSpan.ToString(Formats.DecimalFormat),
                        MeteredTimeSpan = updateData.MeteredTimeSpan.ToDateTime().ToTimestamp()
                    } : null,
                    Delete = delete
                };
                var response = await client.UpdateMeteredSessionPlanRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // A successful reply without a plan yields a success result holding null, not an
                // error, which is why the value type is nullable.
                if (response.Plan == null)
                {
                    return Result<MeteredSessionPlan?, string>.AsValue(null);
                }
                return new(MeteredSessionPlan.FromProto(response.Plan));
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        #region Namespace

        public async Task<Result<TimeZoneInfo, string>> GetNamespaceTimezoneAsync()
        {
            try
            {
                // Polls once per second until a namespace is selected, with no upper bound, so the
                // call waits as long as the selection stays empty.
                while (_sessionData.SelectedNamespace is null)
                    await Task.Delay(1000);

                var request = new GetNamespaceTimezoneMessage
                {
                    NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
                };

                var client = new NamespaceExchangeClient(_handler.Invoker);
                var response = await client.GetNamespaceTimezoneRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                try
                {
                    // The server's id must name a time zone known to this machine; otherwise
                    // FindSystemTimeZoneById throws.
                    return new(TimeZoneInfo.FindSystemTimeZoneById(response.TimezoneId));
                }
                catch (Exception ex)
                {
                    // The fallback still returns success, holding the local time zone, so callers
                    // can tell it apart from a real server setting only through the log.
                    _logger.LogError(ex, "Could not convert server TimeZoneInfo ID");
                    return new(TimeZoneInfo.Local);
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<VoidResult<string>> SetNamespaceTimezoneAsync(string timezoneId)
        {
            try
            {
                // Validates the id locally before any request. An unknown id throws
                // TimeZoneNotFoundException, which is reported as the unknown error without
                // contacting the server.
                _ = TimeZoneInfo.FindSystemTimeZoneById(timezoneId);

                var request = new SetNamespaceTimezoneMessage
                {
                    NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                    TimezoneId = timezoneId
                };

                var client = new NamespaceExchangeClient(_handler.Invoker);
                var response = await client.SetNamespaceTimezoneRpcAsync(request);
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }

                // The cached namespace is updated only after the server confirms the change, so a
                // failed call leaves the local time zone unchanged.
                _sessionData.SelectedNamespace.TimeZoneId = timezoneId;
                return VoidResult<string>.Success;
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<Namespace, string>> CreateNamespaceAsync(string name)
        {
            try
            {
                var response = await new NamespaceExchangeClient(_handler.Invoker).CreateNamespaceRpcAsync(new()
                {
                    Name = name
                });
                if (response.Meta.IsError)
                {
                    return new(response.Meta.Info);
                }
                // The created namespace is returned but not broadcast; NamespacesUpdated is raised
                // only by GetNamespacesAsync.
                var ns = Namespace.FromProto(response.Namespace);

                return new(ns);
            }
            catch (Exception e)
            {
                _logger.LogError(e);
                return new(_localeService.Repo.UnknownError);
            }
        }

        public async Task<Result<List<Namespace>, string>> GetNamespacesAsync()
        {
            // This method has no try block, so transport exceptions reach the caller.
            var response = await new NamespaceExchangeClient(_handler.Invoker).GetNamespacesRpcAsync(new());
            if (response.Meta.IsError)
            {
                return new(response.Meta.Info);
            }

            var namespaces = response.Namespaces.Select(Namespace.FromProto).ToList();
            // Listeners receive the fresh list before the caller does, and only on success.
            _sharedEvents.NamespacesUpdated(namespaces);
            return new(namespaces);
        }

        public async Task<VoidResult<string>> UpdateNamespaceAsync(string newName)
        {
            // Renames the selected namespace. A missing selection throws here and, with no try
            // block, the exception reaches the caller; the cached namespace name is not changed
            // locally.
            var response = await new NamespaceExchangeClient(_handler.Invoker).UpdateNamespaceRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                NewName = newName
            });
            if (response.Meta.IsError)
            {
                return new(response.Meta.Info);
            }
            return VoidResult<string>.Success;
        }

        public async Task<VoidResult<string>> SetNamespaceDefaultTaxScheme(TaxScheme scheme)
        {
            // The tax scheme is sent as its underlying int value, and it applies to the selected
            // namespace.
            var response = await new NamespaceExchangeClient(_handler.Invoker).SetNamespaceTaxSchemeRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace!.Id.ToString(),
                TaxScheme = (int)scheme
            });
            if (response.Meta.IsError)
            {
                return new(response.Meta.Info);
            }
            return VoidResult<string>.Success;
        }

        #endregion
    }
}
