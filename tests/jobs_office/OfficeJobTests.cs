/*
 * End-to-end tests of the office commands (drive, documents, tasks, bookings, servers and their
 * live chat), sent through the shared bridge to the in-process back end. SendOkAsync asserts
 * success and returns the payload. Tests that expect a refusal call backend.SendAsync directly and
 * check that Ok is false. Every test signs in first, so the fixture's account and organisation own
 * what gets made. Uploads need the static provider's native HTTP base URL pointed at the back
 * end's HTTP endpoint before the first upload. AsOtherAccountAsync moves the bridge session to a
 * second account and back, which lets one test check isolation between organisations.
 */
using System.Text;
using System.Text.Json;
using BrivaLor.Config;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsOffice;

/// <summary>JOBS.md 30–35 (Office) from the bridge, against the back-end stand-in.</summary>
public sealed class OfficeJobTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Unlike the fixture's Expect, a failure here is an assertion whose message names the command
    /// and its error.
    /// </summary>
    private async Task<JsonElement> SendOkAsync(string command, object? payload = null)
    {
        var response = await backend.SendAsync(command, payload);
        response.Ok.Should().BeTrue($"{command} answers ok, not: {response.Error}");
        return response.Payload!.Value;
    }

    /// <summary>
    /// Signs in, then creates a server named Team in one region with a fresh idempotency key for
    /// each call, and returns the new server's id.
    /// </summary>
    private async Task<string> CreateServerAsync()
    {
        await backend.SignInAsync();
        var created = await SendOkAsync("office.vellerex.createServer", new { geographicRegion = "EUROPE", idempotencyKey = Guid.NewGuid().ToString(), name = "Team" });
        return created.GetProperty("server").GetProperty("id").GetString()!;
    }

    /// <summary>Signs a new, onboarded account in on the same bridge, runs body, then signs the fixture's account back in.</summary>
    private async Task AsOtherAccountAsync(Func<Task> body)
    {
        // The letter o plus GUID hex, cut to twelve characters, gives a unique local part for the
        // address.
        var email = $"o{Guid.NewGuid():N}"[..12] + "@example.test";
        // The fixture's account is logged out first, so the same bridge then carries the other
        // session.
        BackendFixture.Expect(await backend.SendAsync("auth.logout"));
        BackendFixture.Expect(await backend.SendAsync("auth.legacy.register", new { username = email.Split('@')[0], email, password = backend.Password }));
        var otpId = (await SendOkAsync("auth.legacy.login", new { login = email, password = backend.Password })).GetProperty("otpId").GetString();
        // The second-factor code is the last one mailed to this new address.
        BackendFixture.Expect(await backend.SendAsync("auth.legacy.login2Fa", new { otpId, code = backend.Backend.Outbox.Last(m => m.To == email).Code }));
        // The three onboarding steps are sent in a fixed order, not by following routes as the
        // fixture's sign-in does.
        foreach (var (command, payload) in new (string, object)[] { ("init.profile.create", new { firstName = "Bo", lastName = "Other" }), ("init.metaOrg.create", new { }), ("init.namespace.create", new { name = "Other" }) })
            await SendOkAsync(command, payload);
        try
        {
            await body();
        }
        finally
        {
            // This runs in finally, so a failing body still puts the fixture's account back on the
            // bridge, ending with init.run as onboarding does.
            BackendFixture.Expect(await backend.SendAsync("auth.logout"));
            otpId = (await SendOkAsync("auth.legacy.login", new { login = backend.Email, password = backend.Password })).GetProperty("otpId").GetString();
            // LastCode returns the newest code mailed to the fixture's address, which is the one
            // this login just caused.
            BackendFixture.Expect(await backend.SendAsync("auth.legacy.login2Fa", new { otpId, code = backend.LastCode() }));
            await SendOkAsync("init.run");
        }
    }

    [Fact]
    public async Task Job30_32_34_another_organisation_neither_sees_nor_changes_the_drive_cards_and_servers_but_joins_a_browsable_one()
    {
        await backend.SignInAsync();
        // Uploads go over native HTTP, so the provider is pointed at the back end's HTTP endpoint
        // before the first upload.
        OfficeConfigurationProvider.SetOfficeNativeHttpBaseUrl(backend.Server.OfficeHttpUrl);
        // A two-byte upload of "hi" sent as one chunk; the chunk response carries the finished
        // file.
        await SendOkAsync("office.drive.uploadFile.begin", new { uploadId = "u9", fileName = "mine.txt", totalBytes = 2 });
        var fileId = (await SendOkAsync("office.drive.uploadFile.chunk", new { uploadId = "u9", offset = 0, chunkBase64 = Convert.ToBase64String("hi"u8) })).GetProperty("file").GetProperty("id").GetString();
        var boardId = (await SendOkAsync("office.tasks.createBoard", new { name = "Private" })).GetProperty("board").GetProperty("boardId").GetString();
        var cardId = (await SendOkAsync("office.tasks.createCard", new { boardId, columnId = "todo", title = "Ours" })).GetProperty("card").GetProperty("cardId").GetString();
        var serverId = await CreateServerAsync();
        // The server is made browsable and open to public join, so the other account can find and
        // join it while its own server list stays empty.
        await SendOkAsync("office.vellerex.updateServer", new { serverId, isBrowsable = true, allowPublicJoin = true });

        // Inside, the other account sees empty lists and fails to delete the file, comment on the
        // card or delete the server; afterwards the owner's file is not trashed, the card has no
        // comments and the server remains.
        await AsOtherAccountAsync(async () =>
        {
            (await SendOkAsync("office.drive.listFiles")).GetProperty("files").EnumerateArray().Should().BeEmpty();
            (await SendOkAsync("office.tasks.listBoards")).GetProperty("boards").EnumerateArray().Should().BeEmpty();
            (await SendOkAsync("office.vellerex.listServers")).GetProperty("servers").EnumerateArray().Should().BeEmpty();
            (await backend.SendAsync("office.drive.deleteFile", new { fileId })).Ok.Should().BeFalse();
            (await backend.SendAsync("office.tasks.addComment", new { cardId, body = "not yours" })).Ok.Should().BeFalse();
            (await backend.SendAsync("office.vellerex.deleteServer", new { serverId, confirmName = "Team" })).Ok.Should().BeFalse();

            (await SendOkAsync("office.vellerex.listBrowsableServers")).GetProperty("servers").EnumerateArray().Select(s => s.GetProperty("id").GetString()).Should().Contain(serverId);
            // Joining through the browse list grants access, so getServer now succeeds for the
            // other account.
            await SendOkAsync("office.vellerex.joinBrowsableServer", new { serverId });
            (await SendOkAsync("office.vellerex.getServer", new { serverId })).GetProperty("server").GetProperty("name").GetString().Should().Be("Team");
        });

        (await SendOkAsync("office.drive.getFile", new { fileId })).GetProperty("file").GetProperty("isInTrash").GetBoolean().Should().BeFalse();
        (await SendOkAsync("office.tasks.getCard", new { cardId })).GetProperty("card").GetProperty("comments").EnumerateArray().Should().BeEmpty();
        (await SendOkAsync("office.vellerex.getServer", new { serverId })).GetProperty("server").GetProperty("id").GetString().Should().Be(serverId);
    }

    [Fact]
    public async Task Job30_Drive_folder_created_comes_back_from_the_listing()
    {
        await backend.SignInAsync();

        // A folder made by name alone; the listing must hold it with the same id and name.
        var created = await SendOkAsync("office.drive.createDirectory", new { name = "Reports" });
        var list = await SendOkAsync("office.drive.listDirectories", new { });

        var id = created.GetProperty("directory").GetProperty("id").GetString();
        list.GetProperty("directories").EnumerateArray().Should().Contain(d => d.GetProperty("id").GetString() == id && d.GetProperty("name").GetString() == "Reports");

        // A path makes each folder under its parent; a file made from content lies in its path's folder, serves its bytes,
        // and a share of that folder lists its own files only.
        var nested = (await SendOkAsync("office.drive.createDirectory", new { directoryPath = new[] { "Archive", "2024" } })).GetProperty("directory");
        (await SendOkAsync("office.drive.listDirectories")).GetProperty("directories").EnumerateArray().Should().Contain(d => d.GetProperty("name").GetString() == "Archive" && d.GetProperty("id").GetString() == nested.GetProperty("parentDirectoryId").GetString());
        // This file has no path, so the filtered listing below shows that listing by folder id
        // leaves it out.
        await SendOkAsync("office.drive.createFile", new { fileName = "root.txt", base64 = Convert.ToBase64String("r"u8) });
        // The path ["Reports"] resolves to the folder made above, since the listing by that
        // folder's id returns exactly this file.
        var fileId = (await SendOkAsync("office.drive.createFile", new { fileName = "q1.txt", base64 = Convert.ToBase64String("q1"u8), directoryPath = new[] { "Reports" } })).GetProperty("file").GetProperty("id").GetString();
        (await SendOkAsync("office.drive.listFiles", new { directoryId = id })).GetProperty("files").EnumerateArray().Select(f => f.GetProperty("id").GetString()).Should().Equal(fileId);
        // The download URL serves the raw bytes, read back as the string q1.
        using (var http = new HttpClient())
            (await http.GetStringAsync((await SendOkAsync("office.drive.downloadUrl", new { fileId })).GetProperty("url").GetString())).Should().Be("q1");
        // A folder share returns a token URL plus the org and namespace ids that resolveShare
        // needs.
        var share = await SendOkAsync("office.drive.createShare", new { targetId = id, targetKind = "directory" });
        var resolved = await SendOkAsync("office.drive.resolveShare", new { token = share.GetProperty("url").GetString(), orgId = share.GetProperty("orgId").GetString(), namespaceId = share.GetProperty("namespaceId").GetString() });
        // Only q1.txt is a child of the shared folder, and it has no subfolders.
        resolved.GetProperty("childFiles").EnumerateArray().Select(f => f.GetProperty("name").GetString()).Should().Equal("q1.txt");
        resolved.GetProperty("childDirectories").EnumerateArray().Should().BeEmpty();
    }

    [Fact]
    public async Task Job30_Drive_upload_sends_its_bytes_to_the_upload_job()
    {
        await backend.SignInAsync();
        // As in the isolation test, the upload needs the native HTTP base URL set first.
        OfficeConfigurationProvider.SetOfficeNativeHttpBaseUrl(backend.Server.OfficeHttpUrl);

        // totalBytes is 5, the length of "hello", sent as one chunk at offset 0.
        var begin = await SendOkAsync("office.drive.uploadFile.begin", new { uploadId = "u1", fileName = "hello.txt", totalBytes = 5, directoryPath = new[] { "Reports" } });
        var chunk = await SendOkAsync("office.drive.uploadFile.chunk", new { uploadId = "u1", offset = 0, chunkBase64 = Convert.ToBase64String("hello"u8) });

        var jobId = begin.GetProperty("jobId").GetString();
        // The file id in the chunk response equals the jobId returned by begin.
        chunk.GetProperty("file").GetProperty("id").GetString().Should().Be(jobId);
        // The back end's file store is read directly to check that the bytes arrived.
        backend.Backend.Files.Values.Select(f => Encoding.UTF8.GetString(f.Bytes)).Should().Contain("hello");
    }

    [Fact]
    public async Task Job30_Drive_upload_ends_in_a_file_that_serves_its_bytes_and_goes_to_the_trash_and_back()
    {
        await backend.SignInAsync();
        OfficeConfigurationProvider.SetOfficeNativeHttpBaseUrl(backend.Server.OfficeHttpUrl);
        // This upload targets a folder by its id rather than by a path.
        var directoryId = (await SendOkAsync("office.drive.createDirectory", new { name = "Inbox" })).GetProperty("directory").GetProperty("id").GetString();

        await SendOkAsync("office.drive.uploadFile.begin", new { uploadId = "u2", fileName = "note.txt", totalBytes = 4, directoryId });
        var fileId = (await SendOkAsync("office.drive.uploadFile.chunk", new { uploadId = "u2", offset = 0, chunkBase64 = Convert.ToBase64String("note"u8) })).GetProperty("file").GetProperty("id").GetString();

        (await SendOkAsync("office.drive.listFiles", new { directoryId })).GetProperty("files").EnumerateArray().Select(f => f.GetProperty("name").GetString()).Should().Equal("note.txt");
        var url = (await SendOkAsync("office.drive.downloadUrl", new { fileId })).GetProperty("url").GetString();
        using (var http = new HttpClient())
            (await http.GetStringAsync(url)).Should().Be("note");
        // Delete moves the file to the trash instead of removing it: the file is then listed there
        // and can be restored.
        await SendOkAsync("office.drive.deleteFile", new { fileId });
        (await SendOkAsync("office.drive.listTrashedFiles")).GetProperty("files").EnumerateArray().Select(f => f.GetProperty("id").GetString()).Should().Contain(fileId);
        await SendOkAsync("office.drive.restoreFile", new { fileId });
        (await SendOkAsync("office.drive.getFile", new { fileId })).GetProperty("file").GetProperty("isInTrash").GetBoolean().Should().BeFalse();
    }

    [Fact]
    public async Task Job31_Xsdoc_document_created_opens_from_the_drive()
    {
        await backend.SignInAsync();

        // Creates an empty document from a stem and keeps its file id.
        var created = await SendOkAsync("office.drive.xsdoc.create", new { stem = "Notes" });
        var fileId = created.GetProperty("file").GetProperty("id").GetString();
        // Opened without a mode, the document is read-only, as the status call confirms.
        var opened = await SendOkAsync("office.drive.xsdoc.open", new { fileId });

        opened.GetProperty("file").GetProperty("id").GetString().Should().Be(fileId);
        (await SendOkAsync("office.drive.xsdoc.status", new { fileId })).GetProperty("status").GetString().Should().Be("readOnly");

        // Opened for writing, the granted lease starts a session whose edits the outbox saves.
        (await SendOkAsync("office.drive.xsdoc.open", new { fileId, mode = "write" })).GetProperty("leaseHeld").GetBoolean().Should().BeTrue();
        // applySource reports whether the new source is valid before it is flushed and the lease
        // is released.
        var applied = await SendOkAsync("office.drive.xsdoc.applySource", new { fileId, source = "% !xsdoc v1\n\\begin{xssection}\n\\xsempty\n\\end{xssection}\n" });
        applied.GetProperty("valid").GetBoolean().Should().BeTrue();
        (await SendOkAsync("office.drive.xsdoc.flush", new { fileId })).GetProperty("status").GetString().Should().Be("saved");
        (await SendOkAsync("office.drive.xsdoc.release", new { fileId })).GetProperty("unsavedChanges").GetBoolean().Should().BeFalse();

        // The saved edits persist: a reopen and the text export carry them.
        (await SendOkAsync("office.drive.xsdoc.open", new { fileId })).GetProperty("source").GetString().Should().Contain("\\xsempty");
        // A second write session on the same file, flushed but not released; exportText still sees
        // the new text.
        await SendOkAsync("office.drive.xsdoc.open", new { fileId, mode = "write" });
        await SendOkAsync("office.drive.xsdoc.applySource", new { fileId, source = "% !xsdoc v1\n\\begin{xssection}\nHello\n\\end{xssection}\n" });
        await SendOkAsync("office.drive.xsdoc.flush", new { fileId });
        (await SendOkAsync("office.drive.xsdoc.exportText", new { fileId })).GetProperty("text").GetString().Should().Contain("Hello");
    }

    [Fact]
    public async Task Job32_Tasks_card_created_on_a_board_comes_back_from_the_card_list_and_moves_to_the_top_of_a_column()
    {
        await backend.SignInAsync();

        // Cards are created and listed within this board only, so the list holds just the one new
        // card.
        var boardId = (await SendOkAsync("office.tasks.createBoard", new { name = "Roadmap" })).GetProperty("board").GetProperty("boardId").GetString();
        var card = await SendOkAsync("office.tasks.createCard", new { boardId, columnId = "todo", title = "Write tests" });
        var cards = await SendOkAsync("office.tasks.listCards", new { boardId });

        cards.GetProperty("cards").EnumerateArray().Select(c => c.GetProperty("cardId").GetString())
            .Should().Equal(card.GetProperty("card").GetProperty("cardId").GetString());

        // Moved to index 0 of another column, it answers and reads back there (an explicit 0, not none).
        var moved = (await SendOkAsync("office.tasks.moveCard", new { cardId = card.GetProperty("card").GetProperty("cardId").GetString(), columnId = "doing", columnIndex = 0 })).GetProperty("card");
        // Both the move's reply and the first card read back are formatted as "column index", so
        // one expectation covers each.
        foreach (var read in new[] { moved, (await SendOkAsync("office.tasks.listCards", new { boardId })).GetProperty("cards")[0] })
            $"{read.GetProperty("columnId")} {read.GetProperty("columnIndex")}".Should().Be("doing 0");
    }

    [Fact]
    public async Task Job32_Tasks_card_keeps_its_comments_and_bound_customer()
    {
        await backend.SignInAsync();
        var boardId = (await SendOkAsync("office.tasks.createBoard", new { name = "Support" })).GetProperty("board").GetProperty("boardId").GetString();
        // The body is set at creation and must survive the later comment and customer binding.
        var cardId = (await SendOkAsync("office.tasks.createCard", new { boardId, columnId = "todo", title = "Call back", body = "Asked for a quote" })).GetProperty("card").GetProperty("cardId").GetString();
        // A customer saved through the bridge; its display name must come back as first and last
        // name joined by a space.
        var customerId = (await SendOkAsync("customers.save", new { firstName = "Ana", lastName = "Lind" })).GetProperty("customer").GetProperty("id").GetString();

        await SendOkAsync("office.tasks.addComment", new { cardId, body = "Called, no answer" });
        await SendOkAsync("office.tasks.bindCustomer", new { cardId, customerId });
        var card = (await SendOkAsync("office.tasks.getCard", new { cardId })).GetProperty("card");

        card.GetProperty("body").GetString().Should().Be("Asked for a quote");
        card.GetProperty("comments").EnumerateArray().Select(c => c.GetProperty("body").GetString()).Should().Equal("Called, no answer");
        card.GetProperty("customer").GetProperty("customerId").GetString().Should().Be(customerId);
        card.GetProperty("customer").GetProperty("displayName").GetString().Should().Be("Ana Lind");

        // A promoted attachment is a Drive file of the new name in the named folder, found by a search.
        await SendOkAsync("office.tasks.uploadAttachment", new { cardId, fileName = "scan.txt", base64 = Convert.ToBase64String("scan"u8), contentType = "text/plain" });
        // The attachment's Drive file id is read from the card, then promoted under a new name
        // into the Quotes path.
        var fileId = (await SendOkAsync("office.tasks.getCard", new { cardId })).GetProperty("card").GetProperty("attachmentFileIds")[0].GetString();
        var promoted = await SendOkAsync("office.tasks.promoteAttachment", new { fileId, newFileName = "quote.txt", destinationDirectoryPath = new[] { "Quotes" } });
        (await SendOkAsync("office.drive.listFiles", new { directoryId = promoted.GetProperty("directoryId").GetString() })).GetProperty("files").EnumerateArray().Select(f => f.GetProperty("name").GetString()).Should().Equal("quote.txt");
        (await SendOkAsync("office.drive.searchFiles", new { query = "quote" })).GetProperty("folders").EnumerateArray().Select(f => f.GetProperty("displayName").GetString()).Should().Equal("Quotes");
    }

    [Fact]
    public async Task Job33_Bookings_schedule_created_and_updated_comes_back_by_id()
    {
        await backend.SignInAsync();

        var scheduleId = (await SendOkAsync("office.bookings.schedules.create", new { name = "Intro call", calendarConnectionId = "c1", timeZoneId = "Europe/Oslo" }))
            .GetProperty("schedule").GetProperty("scheduleId").GetString();
        // The update changes only the name, and get then reads back Demo.
        await SendOkAsync("office.bookings.schedules.update", new { scheduleId, name = "Demo", calendarConnectionId = "c1" });
        var got = await SendOkAsync("office.bookings.schedules.get", new { scheduleId });

        got.GetProperty("schedule").GetProperty("name").GetString().Should().Be("Demo");

        // The loopback return page completes the calendar sign-in with the code the stand-in's page gave for the begun state; the connection it made is listed.
        using var browser = new Browser();
        // With the fake opener on PATH, begin can open its authorize URL without a browser; the
        // state it returns is then authorized directly on the back end.
        var state = (await SendOkAsync("office.bookings.connections.oauth.begin", new { provider = "google" })).GetProperty("state").GetString()!;
        // The code is cut from the returned redirect text, between "code=" and the next "&".
        var code = backend.Backend.Authorize(state, null, null)!.Split("code=")[1].Split('&')[0];
        var connection = (await SendOkAsync("office.bookings.connections.oauth.complete", new { provider = "google", code, state })).GetProperty("connection");
        var listed = (await SendOkAsync("office.bookings.connections.list")).GetProperty("connections").EnumerateArray().ToArray();
        // Exactly one connection is listed, the completed one, with status active.
        listed.Select(c => (c.GetProperty("connectionId").GetString(), c.GetProperty("status").GetString())).Should().Equal((connection.GetProperty("connectionId").GetString(), "active"));
        listed[0].GetProperty("connectedAt").GetString().Should().NotBeNull();
        (await SendOkAsync("office.bookings.connections.revoke", new { connectionId = connection.GetProperty("connectionId").GetString() })).GetProperty("connection").GetProperty("status").GetString().Should().Be("revoked");
        (await SendOkAsync("office.bookings.connections.list")).GetProperty("connections").EnumerateArray().Should().BeEmpty();
    }

    [Fact]
    public async Task Job34_VelleRex_server_created_comes_back_from_the_server_list()
    {
        // Signs in and makes a new server; the list must include its id.
        var serverId = await CreateServerAsync();

        var list = await SendOkAsync("office.vellerex.listServers");

        list.GetProperty("servers").EnumerateArray().Select(s => s.GetProperty("id").GetString()).Should().Contain(serverId);
    }

    [Fact]
    public async Task Job34_VelleRex_invite_code_joins_and_a_deleted_server_is_gone()
    {
        var serverId = await CreateServerAsync();

        // An invite with two uses; the preview shows the server's name, and joining returns a
        // membership in this server.
        var code = (await SendOkAsync("office.vellerex.createInvite", new { serverId, maxUses = 2 })).GetProperty("invite").GetProperty("code").GetString();
        (await SendOkAsync("office.vellerex.previewInvite", new { code })).GetProperty("serverDisplayName").GetString().Should().Be("Team");
        (await SendOkAsync("office.vellerex.joinByInvite", new { code })).GetProperty("membership").GetProperty("serverId").GetString().Should().Be(serverId);
        (await backend.SendAsync("office.vellerex.deleteServer", new { serverId, confirmName = "not its name" })).Ok.Should().BeFalse();
        (await SendOkAsync("office.vellerex.listServers")).GetProperty("servers").EnumerateArray().Select(s => s.GetProperty("id").GetString()).Should().Contain(serverId);
        // Deletion needs the exact name: the wrong name failed just above and left the server
        // listed.
        await SendOkAsync("office.vellerex.deleteServer", new { serverId, confirmName = "Team" });

        (await backend.SendAsync("office.vellerex.getServer", new { serverId })).Ok.Should().BeFalse();
    }

    [Fact]
    public async Task Job35_Edge_connects_to_the_hub_and_a_sent_message_comes_back_as_a_chat_event()
    {
        var serverId = await CreateServerAsync();
        // Continuations run asynchronously, so setting the result from the hub callback does not
        // run the awaiting test code inline.
        var received = new TaskCompletionSource<JsonElement>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The subscription starts before connecting so no event is missed, and only MessageCreated
        // chat events are taken; Clone lets the element outlive the push.
        using var _ = ClientsV2UiEventHub.Default.Subscribe(push =>
        {
            if (push.Event == "office.vellerex.edge.chatEvent" && push.Payload is { } p && p.GetProperty("eventType").GetString() == "MessageCreated")
                received.TrySetResult(p.Clone());
        });

        (await SendOkAsync("office.vellerex.connectEdge", new { serverId })).GetProperty("edgeConnected").GetBoolean().Should().BeTrue();
        // A text channel is created and joined as a room before the message is sent, so the edge
        // receives the chat event.
        var channel = (await SendOkAsync("office.vellerex.edge.createChannel", new { serverId, name = "general", kind = "text" })).GetProperty("channel").GetProperty("id").GetString();
        await SendOkAsync("office.vellerex.edge.joinRoom", new { serverId, roomId = channel });
        await SendOkAsync("office.vellerex.edge.sendMessage", new { serverId, channelId = channel, body = "hello" });

        // Waits at most ten seconds for the sent message to come back through the hub.
        var message = await received.Task.WaitAsync(TimeSpan.FromSeconds(10));
        message.GetProperty("body").GetString().Should().Be("hello");
        message.GetProperty("roomId").GetString().Should().Be(channel);
        message.GetProperty("authorUserId").GetString().Should().NotBeNullOrEmpty("the hub knows the edge token it was given");
    }
}
