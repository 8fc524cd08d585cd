using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using BrivaLor;
using BrivaLor.Services;
using PelvaVo.Extensions;
using PelvaVo.Types;
using Google.Protobuf;
using ValnoNor.ClientsV2.Updater;
using Google.Protobuf.Collections;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// Returns an empty array when the key is missing, the value is blank, the root is not a JSON
    /// array, or parsing throws JsonException. Array items that are not objects or whose trimmed id
    /// is empty are skipped. For example, [{"id":" a ","done":true}, 5, {"id":""}] yields a single
    /// item with id "a", text "" and done true.
    /// </summary>
    private IReadOnlyList<object> ReadStoredTodos(string serverId)
    {
        if (!_bootstrap.LocalStorage.TryGet(TodoListStorageKeyPrefix + serverId, out var raw) || string.IsNullOrWhiteSpace(raw))
        {
            return Array.Empty<object>();
        }

        try
        {
            // The document is disposed when the method returns, so only the values copied into the
            // anonymous objects are kept.
            using var doc = JsonDocument.Parse(raw);
            if (doc.RootElement.ValueKind != JsonValueKind.Array)
            {
                return Array.Empty<object>();
            }

            var list = new List<object>();
            foreach (var el in doc.RootElement.EnumerateArray())
            {
                if (el.ValueKind != JsonValueKind.Object)
                {
                    continue;
                }

                var id = (ReadString(el, "id") ?? string.Empty).Trim();
                if (id.Length == 0)
                {
                    continue;
                }

                var text = ReadString(el, "text") ?? string.Empty;
                // Only the JSON literal true counts as done; "true" as a string, 1, or a missing
                // property all give false.
                var done = el.TryGetProperty("done", out var doneEl) && doneEl.ValueKind == JsonValueKind.True;
                list.Add(new { id, text, done });
            }

            return list;
        }
        catch (JsonException)
        {
            // Malformed JSON degrades to an empty list. Exceptions other than JsonException still
            // propagate.
            return Array.Empty<object>();
        }
    }

    /// <summary>
    /// Callers use this as a guard. On false, fail holds a Fail response for the given
    /// correlationId with the localized not-logged-in text, and the caller returns that response as
    /// is.
    /// </summary>
    private bool TryResolveAuthenticated(string correlationId, out BridgeInvokeResponse? fail)
    {
        fail = null;
        // Initialization runs before the bearer is read, so the check sees the session as the
        // bootstrap has set it up.
        _bootstrap.EnsureInitialized();
        if (_bootstrap.Session.Bearer is not null)
        {
            return true;
        }

        fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
        return false;
    }

    /// <summary>
    /// Parsing runs in two steps: Enum.TryParse against the enum's member names, then an alias
    /// switch on the upper-cased input. For example, "East Asia" becomes "EastAsia", fails the
    /// first step, and maps through "EASTASIA" to EastAsia. "north america" becomes "NORTHAMERICA"
    /// and maps to Usa.
    /// </summary>
    private static bool TryParseGeographicRegion(string raw, out VelleRexGeographicRegionMessage region, out string error)
    {
        // Both out values are assigned before any return, so every failing path hands back Unknown
        // with a message, and success leaves error null.
        region = VelleRexGeographicRegionMessage.VellerexGeographicRegionUnknown;
        error = null;
        if (string.IsNullOrWhiteSpace(raw))
        {
            error = "geographicRegion is required.";
            return false;
        }

        // Accept a label such as "US" or "East Asia", or the exact enum name (EUROPE, USA, …). Spaces are
        // removed and enum matching is case-insensitive so neither form is required verbatim from the UI.
        var normalized = raw.Trim().Replace(" ", string.Empty, StringComparison.Ordinal);
        // Unknown is rejected even when it parses. Input naming the Unknown member falls through
        // to the switch, maps to Unknown there, and ends as invalid.
        if (Enum.TryParse(normalized, ignoreCase: true, out region) &&
            region != VelleRexGeographicRegionMessage.VellerexGeographicRegionUnknown)
        {
            return true;
        }


        // Map common user-friendly aliases onto the enum values.
        region = normalized.ToUpperInvariant() switch
        {
            "EUROPE" or "VELLEREX_GEOGRAPHIC_REGION_EUROPE" => VelleRexGeographicRegionMessage.VellerexGeographicRegionEurope,
            "USA" or "US" or "NORTHAMERICA" or "VELLEREX_GEOGRAPHIC_REGION_USA" => VelleRexGeographicRegionMessage.VellerexGeographicRegionUsa,
            "EASTASIA" or "ASIA" or "VELLEREX_GEOGRAPHIC_REGION_EAST_ASIA" => VelleRexGeographicRegionMessage.VellerexGeographicRegionEastAsia,
            "INDIA" or "VELLEREX_GEOGRAPHIC_REGION_INDIA" => VelleRexGeographicRegionMessage.VellerexGeographicRegionIndia,
            _ => VelleRexGeographicRegionMessage.VellerexGeographicRegionUnknown,
        };

        // Blank input reports "required" and unrecognised input reports "invalid", so the UI can
        // tell the two apart.
        if (region == VelleRexGeographicRegionMessage.VellerexGeographicRegionUnknown)
        {
            error = "geographicRegion is invalid.";
            return false;
        }

        return true;
    }

    /// <summary>
    /// DirectSuccess needs no follow-up in this variant and yields null. Every other type,
    /// including unlisted values, yields an action object. The Has* checks turn unset optional
    /// fields into null instead of the field's default value.
    /// </summary>
    internal static object? MapPaymentAction(VelleRexServerResponse response)
    {
        if (response.PaymentActionType == VelleRexPaymentActionTypeMessage.VellerexPaymentActionTypeDirectSuccess)
        {
            return null;
        }

        return MapPaymentAction(
            response.PaymentActionType,
            response.HasRedirectUrl ? response.RedirectUrl : null,
            response.HasInfoMessage ? response.InfoMessage : null);
    }

    /// <summary>
    /// Unlike the server-response variant, this one always returns an object, with type
    /// "DirectSuccess" included.
    /// </summary>
    private static object MapPaymentAction(VelleRexBillingActivationResponse response)
    {
        return MapPaymentAction(
            response.PaymentActionType,
            response.HasRedirectUrl ? response.RedirectUrl : null,
            response.HasInfoMessage ? response.InfoMessage : null);
    }

    /// <summary>
    /// Both public variants share this shape, {type, redirectUrl, infoMessage}, with type given as
    /// the string from MapPaymentActionType.
    /// </summary>
    private static object MapPaymentAction(VelleRexPaymentActionTypeMessage type, string? redirectUrl, string? infoMessage)
    {
        return new
        {
            type = MapPaymentActionType(type),
            redirectUrl,
            infoMessage,
        };
    }

    /// <summary>
    /// Any status not listed, including values added to the enum later, is sent as "Unknown". The
    /// server summary and the retry status probe both use this mapping.
    /// </summary>
    internal static string MapServerStatus(VelleRexServerStatusMessage status) => status switch
    {
        VelleRexServerStatusMessage.VellerexServerStatusProvisioning => "Provisioning",
        VelleRexServerStatusMessage.VellerexServerStatusRunning => "Running",
        VelleRexServerStatusMessage.VellerexServerStatusIdleDestroyed => "IdleDestroyed",
        VelleRexServerStatusMessage.VellerexServerStatusFailed => "Failed",
        VelleRexServerStatusMessage.VellerexServerStatusDeleting => "Deleting",
        VelleRexServerStatusMessage.VellerexServerStatusDestroyed => "Destroyed",
        VelleRexServerStatusMessage.VellerexServerStatusDeallocating => "Deallocating",
        VelleRexServerStatusMessage.VellerexServerStatusAwaitingPayment => "AwaitingPayment",
        _ => "Unknown",
    };

    /// <summary>
    /// Only Dedicated and Pooled have names; every other value becomes "Unknown".
    /// </summary>
    internal static string MapHostingMode(VelleRexHostingModeMessage mode) => mode switch
    {
        VelleRexHostingModeMessage.VellerexHostingModeDedicated => "Dedicated",
        VelleRexHostingModeMessage.VellerexHostingModePooled => "Pooled",
        _ => "Unknown",
    };

    internal static string MapPaymentActionType(VelleRexPaymentActionTypeMessage type) => type switch
    {
        VelleRexPaymentActionTypeMessage.VellerexPaymentActionTypeDirectSuccess => "DirectSuccess",
        VelleRexPaymentActionTypeMessage.VellerexPaymentActionTypeRedirect => "Redirect",
        VelleRexPaymentActionTypeMessage.VellerexPaymentActionTypeDeferred => "Deferred",
        VelleRexPaymentActionTypeMessage.VellerexPaymentActionTypeError => "Error",
        _ => "Unknown",
    };

    /// <summary>
    /// Timestamps use the round-trip "O" format and stay null when unset. The nested server is
    /// mapped with the same summary shape used elsewhere, or null when absent.
    /// </summary>
    private static object? MapMembership(VelleRexMembershipMessage? membership)
    {
        if (membership is null)
        {
            return null;
        }

        return new
        {
            id = membership.Id,
            orgId = membership.OrgId,
            serverId = membership.ServerId,
            userId = membership.UserId,
            role = MapMembershipRole(membership.Role),
            source = MapMembershipSource(membership.Source),
            createdAt = membership.CreatedAt?.ToDateTimeOffset().ToString("O"),
            server = membership.Server == null ? null : MapServerSummary(membership.Server),
        };
    }

    private static object? MapServer(VelleRexServerMessage? server)
    {
        return server is null ? null : MapServerSummary(server);
    }

    /// <summary>
    /// Optional flags that are absent become false, and optional strings and numbers become null.
    /// An absent hostingMode becomes "Unknown" rather than the mapped default value.
    /// geographicRegion and provider use enum ToString, so the bridge receives the C# member names
    /// rather than the short labels the other map methods produce.
    /// </summary>
    internal static object MapServerSummary(VelleRexServerMessage server)
    {
        return new
        {
            id = server.Id,
            orgId = server.OrgId,
            hostname = server.Hostname,
            name = server.HasName ? server.Name : null,
            status = MapServerStatus(server.Status),
            hostingMode = server.HasHostingMode ? MapHostingMode(server.HostingMode) : "Unknown",
            isPaidLicense = server.HasIsPaidLicense && server.IsPaidLicense,
            paidEver = server.HasPaidEver && server.PaidEver,
            dedicatedEver = server.HasDedicatedEver && server.DedicatedEver,
            geographicRegion = server.GeographicRegion.ToString(),
            provider = server.Provider.ToString(),
            licenseId = server.HasLicenseId ? server.LicenseId : null,
            isBrowsable = server.HasIsBrowsable && server.IsBrowsable,
            allowPublicJoin = server.HasAllowPublicJoin && server.AllowPublicJoin,
            publicIpv4 = server.HasPublicIpv4 ? server.PublicIpv4 : null,
            allocatedBlockVolumeGiB = server.HasAllocatedBlockVolumeGiB ? server.AllocatedBlockVolumeGiB : (long?)null,
            autoScaleBlockVolume = server.HasAutoScaleBlockVolume && server.AutoScaleBlockVolume,
            blockVolumeUsedGiB = server.HasBlockVolumeUsedGiB ? server.BlockVolumeUsedGiB : (long?)null,
            createdAt = server.CreatedAt?.ToDateTimeOffset().ToString("O"),
            maxMembers = server.MaxMembers,
            maxMembersUnlimited = server.MaxMembersUnlimited,
            memberCount = server.MemberCount,
            billingChannel = server.BillingChannel,
            effectiveDiskGiB = server.EffectiveDiskGiB,
            effectiveEgressBytesPerMonth = server.EffectiveEgressBytesPerMonth,
            overageAllowed = server.OverageAllowed,
        };
    }

    /// <summary>
    /// hostingMode here uses the enum member name via ToString, not the "Dedicated"/"Pooled"
    /// strings from MapHostingMode, so templates and server summaries carry different text for the
    /// same mode. supportedProviders is materialised into a list, so serialisation does not re-run
    /// the projection.
    /// </summary>
    internal static object MapTemplate(VelleRexLicenseTemplateMessage template)
    {
        return new
        {
            codeName = template.CodeName,
            localeKey = template.LocaleKey,
            maxUsers = template.MaxUsers,
            maxMessagesPerDay = template.MaxMessagesPerDay,
            maxEgressBandwidthPerWeekBytes = template.MaxEgressBandwidthPerWeekBytes,
            idleShutdownTimeoutMinutes = template.HasIdleShutdownTimeoutMinutes
                ? template.IdleShutdownTimeoutMinutes : (int?)null,
            pricePerMonth = template.PricePerMonth,
            pricePerWeek = template.PricePerWeek,
            hostingMode = template.HostingMode.ToString(),
            maxMessagesPerMinute = template.MaxMessagesPerMinute,
            messageBufferSize = template.MessageBufferSize,
            storageBytes = template.StorageBytes,
            egressOverageUsdPerTerabyte = template.HasEgressOverageUsdPerTerabyte ? template.EgressOverageUsdPerTerabyte : null,
            includedEgressBytesPerMonth = template.HasIncludedEgressBytesPerMonth ? template.IncludedEgressBytesPerMonth : (long?)null,
            blockVolumeOverageUsdPerGiBMonth = template.HasBlockVolumeOverageUsdPerGiBMonth ? template.BlockVolumeOverageUsdPerGiBMonth : null,
            overageCurrency = template.HasOverageCurrency ? template.OverageCurrency : null,
            maxMembers = template.MaxMembers,
            maxMembersUnlimited = template.MaxMembersUnlimited,
            supportedProviders = template.SupportedProviders
                .Select(o => new
                {
                    provider = o.Provider.ToString(),
                    sizeSlug = o.SizeSlug,
                    imageSlug = o.ImageSlug,
                    blockVolumeSizeGb = o.BlockVolumeSizeGb,
                })
                .ToList(),
        };
    }

    /// <summary>
    /// Null input yields null. An unset maxUses becomes null rather than 0, and unset timestamps
    /// stay null.
    /// </summary>
    private static object? MapInvite(VelleRexInviteMessage? invite)
    {
        if (invite is null)
        {
            return null;
        }

        return new
        {
            id = invite.Id,
            code = invite.Code,
            serverId = invite.ServerId,
            orgId = invite.OrgId,
            createdByUserId = invite.CreatedByUserId,
            createdAt = invite.CreatedAt?.ToDateTimeOffset().ToString("O"),
            expiresAtUtc = invite.ExpiresAtUtc?.ToDateTimeOffset().ToString("O"),
            maxUses = invite.HasMaxUses ? invite.MaxUses : (int?)null,
            useCount = invite.UseCount,
            revokedAtUtc = invite.RevokedAtUtc?.ToDateTimeOffset().ToString("O"),
        };
    }

    /// <summary>
    /// The state comes from enum ToString. The storage block is delegated and may itself be null.
    /// </summary>
    private static object? MapBillingSummary(VelleRexBillingSummaryMessage? summary)
    {
        if (summary is null)
        {
            return null;
        }

        return new
        {
            state = summary.State.ToString(),
            billingPeriodStart = summary.BillingPeriodStart?.ToDateTimeOffset().ToString("O"),
            billingPeriodEnd = summary.BillingPeriodEnd?.ToDateTimeOffset().ToString("O"),
            cancellationEffectiveAt = summary.CancellationEffectiveAt?.ToDateTimeOffset().ToString("O"),
            externalRevision = summary.HasExternalRevision ? summary.ExternalRevision : null,
            serverCount = summary.ServerCount,
            licensedServerSlots = summary.LicensedServerSlots,
            storage = MapStorageSummary(summary),
        };
    }

    /// <summary>
    /// The whole storage block is null when base bytes are not set. With base bytes present,
    /// usedBytes falls back to 0, capState and billingProvider fall back to "none", and an unset
    /// spend cap becomes null. For example, a summary with only base bytes set gives usedBytes 0
    /// and capState "none".
    /// </summary>
    internal static object? MapStorageSummary(VelleRexBillingSummaryMessage summary)
    {
        if (!summary.HasStorageBaseBytes)
        {
            return null;
        }

        return new
        {
            baseBytes = summary.StorageBaseBytes,
            usedBytes = summary.HasStorageUsedBytes ? summary.StorageUsedBytes : 0L,
            usedMeasuredAtUtc = summary.StorageUsedMeasuredAtUtc?.ToDateTimeOffset().ToString("O"),
            overageMilliGbMonthToDate = summary.StorageOverageMilliGbMonthToDate,
            estimatedCentsMonthToDate = summary.StorageEstimatedCentsMonthToDate,
            pricePerGbMonthUsdCents = summary.StoragePricePerGbMonthUsdCents,
            spendCapUsdCents = summary.HasStorageSpendCapUsdCents ? summary.StorageSpendCapUsdCents : (int?)null,
            spendCapMaxUsdCents = summary.StorageSpendCapMaxUsdCents,
            capState = summary.HasStorageCapState ? summary.StorageCapState : "none",
            billingProvider = summary.HasStorageBillingProvider ? summary.StorageBillingProvider : "none",
            overageEnabled = summary.StorageOverageEnabled,
            lapsed = summary.LicenseLapsed,
            lapsedAtUtc = summary.LapsedAtUtc?.ToDateTimeOffset().ToString("O"),
        };
    }

    /// <summary>
    /// Unlisted roles are sent as "Unknown".
    /// </summary>
    private static string MapMembershipRole(VelleRexMembershipRoleMessage role) => role switch
    {
        VelleRexMembershipRoleMessage.VellerexMembershipRoleOwner => "Owner",
        VelleRexMembershipRoleMessage.VellerexMembershipRoleMember => "Member",
        _ => "Unknown",
    };

    /// <summary>
    /// Unlisted sources are sent as "Unknown".
    /// </summary>
    private static string MapMembershipSource(VelleRexMembershipSourceMessage source) => source switch
    {
        VelleRexMembershipSourceMessage.VellerexMembershipSourceOrgAuto => "OrgAuto",
        VelleRexMembershipSourceMessage.VellerexMembershipSourceInvite => "Invite",
        VelleRexMembershipSourceMessage.VellerexMembershipSourcePublicJoin => "PublicJoin",
        _ => "Unknown",
    };

    /// <summary>
    /// This is the status probe handed to ExchangeWithRetryAsync. It returns null when the lookup
    /// errors or carries no server; otherwise it returns the mapped status, such as "Running" or
    /// "AwaitingPayment".
    /// </summary>
    private async Task<string?> ReadEdgeRetryServerStatusAsync(string serverId, CancellationToken cancellationToken)
    {
        var lookup = await _bootstrap.OfficeVelleRex.GetServerAsync(
                new GetVelleRexServerMessage { ServerId = serverId },
                cancellationToken)
            .ConfigureAwait(false);
        if (lookup.IsError || lookup.Value.Server is null)
        {
            return null;
        }

        return MapServerStatus(lookup.Value.Server.Status);
    }

    /// <summary>
    /// Connects a non-passive client and makes it the foreground session. Any client already held
    /// for the server is replaced and scheduled for disposal.
    /// </summary>
    private async Task ConnectEdgeSessionAsync(string serverId, string hostname, string nativeGrpcUrl, CancellationToken cancellationToken)
    {
        var client = await ConnectEdgeSessionClientAsync(serverId, hostname, nativeGrpcUrl, cancellationToken, passive: false)
            .ConfigureAwait(false);
        CommitForegroundSession(serverId, client);
    }

    /// <summary>
    /// Order matters here. The bearer check throws InvalidOperationException before any client
    /// exists. Events are bound before the exchange, then the exchange runs with retries, then chat
    /// connects. This method never stores the client; the caller commits it as a foreground or
    /// background session.
    /// </summary>
    private async Task<VelleRex.Client.VelleRexEdgeSessionClient> ConnectEdgeSessionClientAsync(
        string serverId,
        string hostname,
        string nativeGrpcUrl,
        CancellationToken cancellationToken,
        bool passive)
    {
        var bearerModel = _bootstrap.Session.Bearer
                          ?? throw new InvalidOperationException("Not logged in.");

        // The bearer is serialised once and reused on every exchange attempt.
        var bearer = bearerModel.ToJson();

        var edgeBase = BuildEdgeBaseUrl(hostname);

        // In the browser the edge session runs over gRPC-Web; desktop native .NET speaks HTTP/2 directly.
        var useGrpcWeb = OperatingSystem.IsBrowser();

        // Native gRPC base for message send; when it is absent the edge client falls back to gRPC-Web.
        var nativeGrpcBase = SelectNativeGrpcBase(nativeGrpcUrl, useGrpcWeb);
        // The fallback is logged only on native platforms, when no native base could be selected
        // from nativeGrpcUrl.
        if (!useGrpcWeb && nativeGrpcBase is null)
        {
            LogNativeGrpcFallback(serverId, nativeGrpcUrl);
        }

        var client = new VelleRex.Client.VelleRexEdgeSessionClient(edgeBase, new VelleRex.Client.VelleRexEdgeSessionClientOptions
        {
            UseGrpcWeb = useGrpcWeb,
            NativeGrpcBaseUrl = nativeGrpcBase,
            Passive = passive,
        });

        // Events raised during the exchange reach OnEdgeHubState, but they are logged as ignored
        // there because the client is not yet stored in _edgeSessions.
        BindEdgeSession(serverId, client);

        try
        {
            // Passes the exchange delegate, Task.Delay as the wait function, the logger, the
            // server id, the token, and the status probe.
            await ExchangeWithRetryAsync(
                    ct => client.ExchangeAsync(bearer, ct),
                    Task.Delay,
                    _bootstrap.Logger,
                    serverId,
                    cancellationToken,
                    ct => ReadEdgeRetryServerStatusAsync(serverId, ct))
                .ConfigureAwait(false);
            await client.ConnectChatAsync(cancellationToken).ConfigureAwait(false);
        }
        catch
        {
            // Any failure, cancellation included, hands the client to background disposal and
            // rethrows with the original stack. The caller never receives a half-connected client.
            ScheduleClosedDispose(client);
            throw;
        }

        return client;
    }

    /// <summary>
    /// AddOrUpdate stores the client whether or not an entry exists; the update delegate records
    /// the entry it displaced. Removing the background record afterwards marks the server's session
    /// as foreground. A replaced client is disposed unless it is the same instance, so committing
    /// one client twice does not dispose it.
    /// </summary>
    internal void CommitForegroundSession(string serverId, VelleRex.Client.VelleRexEdgeSessionClient client)
    {
        VelleRex.Client.VelleRexEdgeSessionClient? replaced = null;
        _edgeSessions.AddOrUpdate(
            serverId,
            client,
            (_, existing) =>
            {
                replaced = existing;
                return client;
            });
        _backgroundEdgeSessions.TryRemove(serverId, out _);

        if (replaced is not null && !ReferenceEquals(replaced, client))
        {
            ScheduleClosedDispose(replaced);
        }
    }

    /// <summary>
    /// Succeeds only when no session of any kind is held for the server; otherwise it returns null
    /// and leaves the client with the caller. On success it returns a new 32-hex-digit token ("N"
    /// format) stored alongside the client, so two background commits never share a token.
    /// </summary>
    internal string? TryCommitBackgroundSession(string serverId, VelleRex.Client.VelleRexEdgeSessionClient client)
    {
        if (!_edgeSessions.TryAdd(serverId, client))
        {
            return null;
        }

        var generation = Guid.NewGuid().ToString("N");
        _backgroundEdgeSessions[serverId] = new BackgroundEdgeSession(generation, client);
        return generation;
    }

    /// <summary>
    /// Each call adds another pair of handlers, and nothing here removes them. Binding one client
    /// twice would publish every chat event twice. The handlers capture serverId and client, which
    /// OnEdgeHubState needs for its current-client check.
    /// </summary>
    private void BindEdgeSession(string serverId, VelleRex.Client.VelleRexEdgeSessionClient client)
    {
        client.ChatEventReceived += (_, evt) => PublishEdgeChatEvent(serverId, evt);
        client.HubStateChanged += (_, state) => OnEdgeHubState(serverId, client, state);
    }

    /// <summary>
    /// For a client built elsewhere: it is wired and committed as the foreground session without
    /// any exchange or chat connect.
    /// </summary>
    internal void SeedEdgeSession(string serverId, VelleRex.Client.VelleRexEdgeSessionClient client)
    {
        BindEdgeSession(serverId, client);
        CommitForegroundSession(serverId, client);
    }

    /// <summary>
    /// True for both foreground and background sessions, since both live in _edgeSessions.
    /// </summary>
    internal bool HasEdgeSession(string serverId) => _edgeSessions.ContainsKey(serverId);

    /// <summary>
    /// Chat events are published for any bound client, whether or not it is the current one for the
    /// server. Hub-state events, by contrast, are filtered.
    /// </summary>
    internal void PublishEdgeChatEvent(string serverId, VelleRex.Client.ChatEventDto evt)
    {
        var payload = MapEdgeChatEvent(serverId, evt);
        _bootstrap.Hub.Publish(new BridgePushMessage(
            "office.vellerex.edge.chatEvent",
            JsonSerializer.SerializeToElement(payload, ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeJson.Options),
            serverId));
    }

    /// <summary>
    /// Guids are formatted "D" (hyphenated) and times "O". Null collections stay null instead of
    /// becoming empty arrays, so the UI can tell absent from empty.
    /// </summary>
    internal static object MapEdgeChatEvent(string serverId, VelleRex.Client.ChatEventDto evt)
    {
        return new
        {
            serverId,
            eventType = evt.EventType,
            roomId = evt.RoomId,
            occurredUtc = evt.OccurredUtc.ToString("O"),
            messageId = evt.MessageId,
            authorUserId = evt.AuthorUserId,
            body = evt.Body,
            userId = evt.UserId,
            online = evt.Online,
            voiceChannelId = evt.VoiceChannelId,
            muted = evt.Muted,
            deafened = evt.Deafened,
            videoOn = evt.VideoOn,
            screenSharing = evt.ScreenSharing,
            presenceVersion = evt.PresenceVersion,
            reconnecting = evt.Reconnecting,
            alias = evt.Alias,
            replyToMessageId = evt.ReplyToMessageId,
            replySnippet = evt.ReplySnippet,
            replyAuthorUserId = evt.ReplyAuthorUserId,
            replyDeleted = evt.ReplyDeleted,
            replyBlocked = evt.ReplyBlocked,
            reactionCodes = evt.ReactionCodes?.ToArray(),
            reactionCounts = evt.ReactionCounts?.Select(row => new { code = row.Code, count = row.Count }).ToArray(),
            mentionedUserIds = evt.MentionedUserIds?.Select(id => id.ToString("D")).ToArray(),
            mentionedRoleIds = evt.MentionedRoleIds?.Select(id => id.ToString("D")).ToArray(),
            mentionsEveryone = evt.MentionsEveryone,
            filterBlocked = evt.FilterBlocked,
            fileId = evt.FileId?.ToString("D"),
            fileName = evt.FileName,
            mediaType = evt.MediaType,
            byteLength = evt.ByteLength,
            inlineViewable = evt.InlineViewable,
            expiredMessageIds = evt.ExpiredMessageIds?.Select(id => id.ToString("D")).ToArray(),
            expiredAtUtc = evt.ExpiredAtUtc?.ToString("O"),
            expiryReason = evt.ExpiryReason,
        };
    }

    /// <summary>
    /// Every state other than Reconnecting and Reconnected, including Closed, is sent as "closed".
    /// </summary>
    internal static string MapHubState(VelleRex.Client.VelleRexHubState state) => state switch
    {
        VelleRex.Client.VelleRexHubState.Reconnecting => "reconnecting",
        VelleRex.Client.VelleRexHubState.Reconnected => "reconnected",
        _ => "closed",
    };

    /// <summary>Test seam: runs before a closed session is disposed.</summary>
    internal Action<VelleRex.Client.VelleRexEdgeSessionClient>? ClosedSessionDisposing { get; set; }

    /// <summary>
    /// Events from a client that is not the current one for the server are only logged, so a
    /// replaced or not-yet-committed client cannot push state or remove the current session. For
    /// the current client, the state is logged with its gap and published. A Closed state then
    /// removes the entry and disposes the client.
    /// </summary>
    internal void OnEdgeHubState(
        string serverId,
        VelleRex.Client.VelleRexEdgeSessionClient client,
        VelleRex.Client.VelleRexHubState state)
    {
        if (!_edgeSessions.TryGetValue(serverId, out var current) || !ReferenceEquals(current, client))
        {
            _bootstrap.Logger.LogDebugLazy(
                () => "VelleRex edge hub state ignored for a non-current client",
                eventName: "clientsv2.vellerex.edge.hub_state.ignored",
                dataLazy: () => new Dictionary<string, object?>
                {
                    ["serverId"] = serverId,
                    ["state"] = MapHubState(state),
                });
            return;
        }

        var wire = MapHubState(state);
        // For example, Reconnecting at tick 10,000 followed by Reconnected at tick 12,500 gives
        // gapMs 2500. The first state recorded for a server gives 0.
        var gapMs = NoteHubStateGap(serverId, state);
        _bootstrap.Logger.LogDebugLazy(
            () => "VelleRex edge hub state",
            eventName: "clientsv2.vellerex.edge.hub_state",
            dataLazy: () => new Dictionary<string, object?>
            {
                ["serverId"] = serverId,
                ["state"] = wire,
                ["gapMs"] = gapMs,
            });
        _bootstrap.Hub.Publish(new BridgePushMessage(
            "office.vellerex.edge.hubState",
            JsonSerializer.SerializeToElement(new { serverId, state = wire }, ValnoNor.ClientsV2.ClientLib.Bridge.ClientsV2BridgeJson.Options),
            serverId));

        // Only Closed tears the session down; reconnect states only notify.
        if (state != VelleRex.Client.VelleRexHubState.Closed)
        {
            return;
        }

        // The key/value overload removes the entry only if it still holds this client. If a
        // concurrent commit has already swapped in a new client, the new one stays and this one is
        // not disposed here.
        if (_edgeSessions.TryRemove(new KeyValuePair<string, VelleRex.Client.VelleRexEdgeSessionClient>(serverId, client)))
        {
            // The background record is cleared only when this method removed the entry, which
            // keeps the two dictionaries in step.
            _backgroundEdgeSessions.TryRemove(serverId, out _);
            ScheduleClosedDispose(client);
        }
    }

    /// <summary>
    /// Disposal runs on a thread-pool thread rather than inline, including when it is triggered
    /// from inside the client's own hub-state event. UnsafeQueueUserWorkItem does not flow the
    /// execution context. The static lambda takes its data through the ClosedDisposeWork state
    /// instead of a closure.
    /// </summary>
    private void ScheduleClosedDispose(VelleRex.Client.VelleRexEdgeSessionClient client)
    {
        ThreadPool.UnsafeQueueUserWorkItem(
            static state =>
            {
                var work = (ClosedDisposeWork)state!;
                // The test hook runs before disposal begins. The disposal task is started but not
                // awaited.
                work.Service.ClosedSessionDisposing?.Invoke(work.Client);
                _ = DisposeClosedEdgeSessionAsync(work.Client);
            },
            new ClosedDisposeWork(this, client));
    }

    /// <summary>
    /// Environment.TickCount64 is a monotonic millisecond counter, and Math.Max keeps the gap from
    /// going negative. Closed deletes the stored tick, so the first state after a later reconnect
    /// reports 0.
    /// </summary>
    private long NoteHubStateGap(string serverId, VelleRex.Client.VelleRexHubState state)
    {
        var now = Environment.TickCount64;
        var gapMs = _edgeHubStateTick.TryGetValue(serverId, out var previous) ? Math.Max(0, now - previous) : 0;

        if (state == VelleRex.Client.VelleRexHubState.Closed)
        {
            _edgeHubStateTick.TryRemove(serverId, out _);
        }
        else
        {
            _edgeHubStateTick[serverId] = now;
        }

        return gapMs;
    }

    /// <summary>
    /// Nothing awaits this task, so every exception from DisposeAsync is caught here rather than
    /// left unobserved.
    /// </summary>
    private static async Task DisposeClosedEdgeSessionAsync(VelleRex.Client.VelleRexEdgeSessionClient client)
    {
        try
        {
            await client.DisposeAsync().ConfigureAwait(false);
        }
        catch
        {
            // best-effort
        }
    }
}
