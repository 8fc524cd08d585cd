using System.Text.Json;
using System.Text.Json.Nodes;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsOffice;

/// <summary>JOBS.md 35 (VelleRex edge chat) from the bridge: what the hub and the edge calls keep is read back.</summary>
public sealed class EdgeChatJobTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Empty until ChannelAsync or the other-organisation test sets it. Every EdgeAsync call stamps
    /// this value into its body, so it decides which server an edge command reaches.
    /// </summary>
    private string _serverId = "";

    /// <summary>
    /// Fails the test with the command name and the bridge's error text. An ok answer is taken to
    /// carry a payload.
    /// </summary>
    private async Task<JsonElement> OkAsync(string command, object? payload = null)
    {
        var response = await backend.SendAsync(command, payload);
        response.Ok.Should().BeTrue($"{command} answers ok, not: {response.Error}");
        return response.Payload!.Value;
    }

    /// <summary>An office.vellerex.edge.* command on this test's server.</summary>
    private Task<JsonElement> EdgeAsync(string command, object? payload = null)
    {
        // The payload is turned into a JSON object so the server id can be added. A payload that
        // serializes to anything but an object throws here.
        var body = payload is null ? new JsonObject() : JsonSerializer.SerializeToNode(payload)!.AsObject();
        // Overwrites any serverId the payload carried. Calls that need another server id, or that
        // are expected to fail, go through backend.SendAsync directly.
        body["serverId"] = _serverId;
        return OkAsync("office.vellerex.edge." + command, body);
    }

    /// <summary>Signs in, creates a server, connects to its edge and makes a text channel; answers the channel id.</summary>
    private async Task<string> ChannelAsync()
    {
        await backend.SignInAsync();
        var created = await OkAsync("office.vellerex.createServer", new { geographicRegion = "EUROPE", idempotencyKey = Guid.NewGuid().ToString(), name = "Team" });
        // Kept before connecting, so that every later EdgeAsync call targets this server.
        _serverId = created.GetProperty("server").GetProperty("id").GetString()!;
        // The edge is connected before any edge command is sent.
        await OkAsync("office.vellerex.connectEdge", new { serverId = _serverId });
        var channel = await EdgeAsync("createChannel", new { name = "general", kind = "text" });
        return channel.GetProperty("channel").GetProperty("id").GetString()!;
    }

    /// <summary>
    /// The tests index the listing by send order: the first message sent is at index 0.
    /// </summary>
    private async Task<JsonElement[]> MessagesAsync(string channelId) =>
        (await EdgeAsync("listMessages", new { channelId })).GetProperty("messages").EnumerateArray().ToArray();

    /// <summary>
    /// Reads one string property from each array item. A JSON null gives null, and a missing
    /// property throws.
    /// </summary>
    private static string?[] Strings(JsonElement list, string property) =>
        list.EnumerateArray().Select(e => e.GetProperty(property).GetString()).ToArray();

    [Fact]
    public async Task Job35_Messages_sent_through_the_hub_are_listed_by_the_edge()
    {
        var channelId = await ChannelAsync();
        // A second server with its edge connected but no messages. Its activity item must show a
        // JSON null lastMessageId. It is made through OkAsync, so _serverId still points at
        // "Team".
        var quiet = await OkAsync("office.vellerex.createServer", new { geographicRegion = "EUROPE", idempotencyKey = Guid.NewGuid().ToString(), name = "Quiet" });
        var quietId = quiet.GetProperty("server").GetProperty("id").GetString();
        await OkAsync("office.vellerex.connectEdge", new { serverId = quietId });

        await EdgeAsync("sendMessage", new { channelId, body = "hello one" });
        await EdgeAsync("sendMessage", new { channelId, body = "hello two" });

        var messages = await MessagesAsync(channelId);
        messages.Select(m => m.GetProperty("body").GetString()).Should().Equal("hello one", "hello two");
        messages.Select(m => m.GetProperty("channelId").GetString()).Should().Equal(channelId, channelId);
        var activity = (await OkAsync("office.vellerex.listMyServerActivity")).GetProperty("items").EnumerateArray().ToArray();
        // The newest message on "Team" is the second one sent, so lastMessageId equals
        // messages[1].
        activity.Single(i => i.GetProperty("serverId").GetString() == _serverId).GetProperty("lastMessageId").GetString().Should().Be(messages[1].GetProperty("id").GetString());
        activity.Single(i => i.GetProperty("serverId").GetString() == quietId).GetProperty("lastMessageId").ValueKind.Should().Be(JsonValueKind.Null);
    }

    [Fact]
    public async Task Reactions_replies_and_deletes_show_on_their_listed_message()
    {
        var channelId = await ChannelAsync();
        await EdgeAsync("sendMessage", new { channelId, body = "first" });
        var messageId = (await MessagesAsync(channelId))[0].GetProperty("id").GetString();

        await EdgeAsync("addReaction", new { channelId, messageId, code = "thumbsup" });
        await EdgeAsync("addReaction", new { channelId, messageId, code = "heart" });
        // The removal answers the codes still on the message: adding thumbsup and heart, then
        // removing heart, leaves only thumbsup.
        var removed = await EdgeAsync("removeReaction", new { channelId, messageId, code = "heart" });
        await EdgeAsync("sendReply", new { channelId, body = "answer", replyToMessageId = messageId });
        // Deleted after the reply was sent, so the reply must show that its target is gone.
        await EdgeAsync("deleteMessage", new { messageId });

        removed.GetProperty("codes").EnumerateArray().Select(c => c.GetString()).Should().Equal("thumbsup");
        var messages = await MessagesAsync(channelId);
        messages[0].GetProperty("reactions")[0].GetProperty("emoji").EnumerateArray().Select(c => c.GetString()).Should().Equal("thumbsup");
        // A deleted message stays in the listing, with a deletion time and an emptied body.
        messages[0].GetProperty("deletedAtUtc").GetString().Should().NotBeNull();
        messages[0].GetProperty("body").GetString().Should().BeEmpty();
        // The reply keeps its reference to the deleted message and flags it with replyDeleted.
        messages[1].GetProperty("replyToMessageId").GetString().Should().Be(messageId);
        messages[1].GetProperty("replyDeleted").GetBoolean().Should().BeTrue();
    }

    [Fact]
    public async Task Read_state_is_kept_per_channel_and_counts_what_came_after()
    {
        var channelId = await ChannelAsync();
        var otherId = (await EdgeAsync("createChannel", new { name = "random", kind = "text" })).GetProperty("channel").GetProperty("id").GetString();
        await EdgeAsync("sendMessage", new { channelId, body = "one" });
        await EdgeAsync("sendMessage", new { channelId, body = "two" });
        var firstId = (await MessagesAsync(channelId))[0].GetProperty("id").GetString();

        await EdgeAsync("markChannelRead", new { channelId, messageId = firstId });
        // The other channel is marked with a message id from the first channel. Only its listing
        // is checked, not its count.
        await EdgeAsync("markChannelRead", new { channelId = otherId, messageId = firstId });

        var states = (await EdgeAsync("listMyChannelReadStates")).GetProperty("states").EnumerateArray().ToArray();
        var state = states.Single(s => s.GetProperty("channelId").GetString() == channelId);
        (state.GetProperty("lastReadMessageId").GetString(), state.GetProperty("unreadCount").GetInt32()).Should().Be((firstId, 1));
        states.Select(s => s.GetProperty("channelId").GetString()).Should().Contain(otherId);
    }

    [Fact]
    public async Task Grants_are_kept_per_role_and_per_user_and_a_role_is_deleted()
    {
        await ChannelAsync();
        var roleId = (await EdgeAsync("createRole", new { name = "mods" })).GetProperty("role").GetProperty("id").GetString();
        // A random user id that is not a member. Overrides are still kept and listed for it.
        var userId = Guid.NewGuid().ToString();

        // Role grants and user overrides are stored apart. listGrants is asked by roleId or by
        // userId to read each one back.
        var set = await EdgeAsync("setRoleGrants", new { roleId, grants = new[] { new { permission = "ChannelRead", effect = "Allow" } } });
        await EdgeAsync("setUserOverrides", new { userId, grants = new[] { new { permission = "FileUpload", effect = "Deny" } } });

        set.GetProperty("accepted").GetBoolean().Should().BeTrue();
        Strings((await EdgeAsync("listGrants", new { roleId })).GetProperty("grants"), "permission").Should().Equal("ChannelRead");
        Strings((await EdgeAsync("listGrants", new { userId })).GetProperty("grants"), "effect").Should().Equal("Deny");
        (await EdgeAsync("deleteRole", new { roleId })).GetProperty("deleted").GetBoolean().Should().BeTrue();
        Strings((await EdgeAsync("listRoles")).GetProperty("roles"), "id").Should().NotContain(roleId);
    }

    [Fact]
    public async Task Grants_for_a_channel_id_that_is_no_id_are_refused_not_kept_server_wide()
    {
        await ChannelAsync();
        var roleId = (await EdgeAsync("createRole", new { name = "mods" })).GetProperty("role").GetProperty("id").GetString();

        // Sent directly because a refused call would fail OkAsync. "general" is the channel's
        // name, not its id.
        var set = await backend.SendAsync("office.vellerex.edge.setRoleGrants", new { serverId = _serverId, roleId, channelId = "general", grants = new[] { new { permission = "ChannelRead", effect = "Allow" } } });

        // The refusal must also leave nothing on the role server-wide, so its grant list stays
        // empty.
        set.Ok.Should().BeFalse();
        (await EdgeAsync("listGrants", new { roleId })).GetProperty("grants").EnumerateArray().Should().BeEmpty();
    }

    [Fact]
    public async Task Reports_bans_and_blocks_are_kept_until_resolved_or_lifted()
    {
        var channelId = await ChannelAsync();
        await EdgeAsync("sendMessage", new { channelId, body = "spam spam" });
        var messageId = (await MessagesAsync(channelId))[0].GetProperty("id").GetString();
        var userId = Guid.NewGuid().ToString();

        // The report id must parse as a non-empty Guid.
        var reportId = (await EdgeAsync("reportMessage", new { channelId, messageId, reason = "spam" })).GetProperty("reportId").GetString();
        // Read before resolving, while the report is still open.
        var open = (await EdgeAsync("listReports", new { status = "open" })).GetProperty("reports");
        // The resolution given here becomes the status that the report is listed under later.
        await EdgeAsync("resolveReport", new { reportId, resolution = "ignored" });
        await EdgeAsync("banUser", new { userId, reason = "spam" });
        await EdgeAsync("blockUser", new { userId });

        Guid.Parse(reportId!).Should().NotBeEmpty();
        Strings(open, "id").Should().Contain(reportId);
        // The report keeps an excerpt of the reported message's body.
        Strings((await EdgeAsync("listReports", new { status = "ignored" })).GetProperty("reports"), "messageExcerpt").Should().Contain("spam spam");
        Strings((await EdgeAsync("listBans")).GetProperty("bans"), "userId").Should().Contain(userId);
        Strings((await EdgeAsync("listMyBlocks")).GetProperty("blocks"), "userId").Should().Contain(userId);
        // Lifting the ban and the block removes the user from both listings.
        await EdgeAsync("unbanUser", new { userId });
        await EdgeAsync("unblockUser", new { userId });
        Strings((await EdgeAsync("listBans")).GetProperty("bans"), "userId").Should().NotContain(userId);
        Strings((await EdgeAsync("listMyBlocks")).GetProperty("blocks"), "userId").Should().NotContain(userId);
    }

    [Fact]
    public async Task Content_filter_updates_and_terms_are_kept_and_applied_to_messages()
    {
        var channelId = await ChannelAsync();
        var listId = (await EdgeAsync("createContentFilterList", new { name = "words" })).GetProperty("id").GetString();

        // Renamed and disabled before terms are added. The list must still count and keep its
        // terms while disabled.
        await EdgeAsync("updateContentFilterList", new { listId, name = "banned words", isEnabled = false });
        // "FOO" counts as a duplicate of "foo", so the answer is 2 added and 1 duplicate.
        var added = await EdgeAsync("addContentFilterTerms", new { listId, terms = new[] { "foo", "bar", "FOO" } });
        // termIds[..1] holds only the first listed id. Removing it leaves "bar", so "foo" was
        // listed first.
        var termIds = Strings((await EdgeAsync("listContentFilterTerms", new { listId })).GetProperty("terms"), "id");
        var removed = await EdgeAsync("removeContentFilterTerms", new { listId, termIds = termIds[..1] });

        (added.GetProperty("added").GetInt32(), added.GetProperty("duplicates").GetInt32(), removed.GetProperty("removed").GetInt32()).Should().Be((2, 1, 1));
        Strings((await EdgeAsync("listContentFilterTerms", new { listId })).GetProperty("terms"), "term").Should().Equal("bar");
        var list = (await EdgeAsync("listContentFilterLists")).GetProperty("lists").EnumerateArray().Single(l => l.GetProperty("id").GetString() == listId);
        (list.GetProperty("name").GetString(), list.GetProperty("isEnabled").GetBoolean(), list.GetProperty("termCount").GetInt32()).Should().Be(("banned words", false, 1));
        // Enabled again before sending, so the filter applies. "Bar" in the body matches the term
        // "bar" regardless of case.
        await EdgeAsync("updateContentFilterList", new { listId, isEnabled = true });
        await EdgeAsync("sendMessage", new { channelId, body = "a Bar here" });
        (await MessagesAsync(channelId))[0].GetProperty("filterListName").GetString().Should().Be("banned words");
    }

    [Fact]
    public async Task Media_settings_set_are_read_back()
    {
        var channelId = await ChannelAsync();

        // Server-wide settings. The channel's media config must reflect them, with the video
        // bitrate under the name maxBitrateKbps.
        await EdgeAsync("setMediaSettings", new { maxVideoBitrateKbps = 2500, maxVoiceParticipants = 8 });
        var settings = await EdgeAsync("getMediaSettings");
        var config = (await EdgeAsync("getMediaConfig", new { channelId })).GetProperty("config");

        (settings.GetProperty("maxVideoBitrateKbps").GetInt32(), settings.GetProperty("maxVoiceParticipants").GetInt32()).Should().Be((2500, 8));
        (config.GetProperty("maxBitrateKbps").GetInt32(), config.GetProperty("maxVoiceParticipants").GetInt32()).Should().Be((2500, 8));
        // The sample rate is not set by this test, so it is only required to be positive.
        config.GetProperty("audioSampleRateHz").GetInt32().Should().BePositive();
    }

    [Fact]
    public async Task Deleted_channel_is_trashed_and_restored_as_it_was()
    {
        var channelId = await ChannelAsync();

        (await EdgeAsync("deleteChannel", new { channelId })).GetProperty("deleted").GetBoolean().Should().BeTrue();
        // A deleted channel leaves the channel list and shows in the deleted list.
        Strings((await EdgeAsync("listChannels")).GetProperty("channels"), "id").Should().NotContain(channelId);
        Strings((await EdgeAsync("listDeletedChannels")).GetProperty("channels"), "id").Should().Contain(channelId);
        (await backend.SendAsync("office.vellerex.edge.sendMessage", new { serverId = _serverId, channelId, body = "anyone?" })).ErrorCode.Should().Be("channel_not_found");
        // The restored channel keeps its id and name, and its kind reads back as "Text".
        var restored = (await EdgeAsync("restoreChannel", new { channelId })).GetProperty("channel");

        (restored.GetProperty("id").GetString(), restored.GetProperty("name").GetString(), restored.GetProperty("kind").GetString()).Should().Be((channelId, "general", "Text"));
        Strings((await EdgeAsync("listChannels")).GetProperty("channels"), "id").Should().Contain(channelId);
        Strings((await EdgeAsync("listDeletedChannels")).GetProperty("channels"), "id").Should().NotContain(channelId);
    }

    [Fact]
    public async Task Another_organisation_sees_none_of_a_channels_messages()
    {
        var channelId = await ChannelAsync();
        await EdgeAsync("sendMessage", new { channelId, body = "ours only" });
        var email = $"o{Guid.NewGuid():N}"[..12] + "@example.test";
        // Declared outside try so the checks can run after the fixture's account is signed back
        // in.
        JsonElement[] seen;
        string? sent, joined;
        try
        {
            BackendFixture.Expect(await backend.SendAsync("auth.logout"));
            BackendFixture.Expect(await backend.SendAsync("auth.legacy.register", new { username = email.Split('@')[0], email, password = backend.Password }));
            var login = await OkAsync("auth.legacy.login", new { login = email, password = backend.Password });
            await OkAsync("auth.legacy.login2Fa", new { otpId = login.GetProperty("otpId").GetString(), code = backend.Backend.Outbox.Last(m => m.To == email).Code });
            await OkAsync("init.profile.create", new { firstName = "Bo", lastName = "Other" });
            await OkAsync("init.metaOrg.create");
            var created = await OkAsync("office.vellerex.createServer", new { geographicRegion = "EUROPE", idempotencyKey = Guid.NewGuid().ToString(), name = "Theirs" });
            // Now points at the other account's server. The reads below ask that server for the
            // first server's channel id.
            _serverId = created.GetProperty("server").GetProperty("id").GetString()!;
            await OkAsync("office.vellerex.connectEdge", new { serverId = _serverId });
            seen = await MessagesAsync(channelId);
            sent = (await backend.SendAsync("office.vellerex.edge.sendMessage", new { serverId = _serverId, channelId, body = "intruder" })).ErrorCode;
            // joinRoom's error text is checked with Contain. sendMessage's error code is checked
            // exactly.
            joined = (await backend.SendAsync("office.vellerex.edge.joinRoom", new { serverId = _serverId, roomId = channelId })).Error;
        }
        finally
        {
            // The logout result is not checked. Signing the fixture's account back in must
            // succeed.
            await backend.SendAsync("auth.logout");
            var login = await OkAsync("auth.legacy.login", new { login = backend.Email, password = backend.Password });
            await OkAsync("auth.legacy.login2Fa", new { otpId = login.GetProperty("otpId").GetString(), code = backend.LastCode() });
        }

        seen.Should().BeEmpty();
        sent.Should().Be("channel_not_found");
        joined.Should().Contain("channel_not_found");
    }
}
