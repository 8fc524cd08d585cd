/*
 * Drives the account and organisation jobs end to end by sending named bridge actions through the
 * shared back-end fixture and checking the payloads that come back. The fixture's account is the
 * default session, and tests that need a second account switch to it with AsOtherAccountAsync,
 * which always restores the fixture's account afterwards. Redirect-based flows are run without a
 * real browser: AuthorizeAsync posts the back-end's authorize form and reads the redirect target,
 * and At re-points that target at a local loopback listener so the client handles the return page.
 * All tests share one back-end instance, so account state such as the password or org data carries
 * over between them.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Reflection;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Grpc.Net.Client;
using ValnoNor.ClientsV2.ClientLib.Auth;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Logging;
using ValnoNor.ClientsV2.NativeHost;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using ValnoNor.Tests.Support;

namespace ValnoNor.Tests.JobsAccount;

/// <summary>Jobs 8–15 (account and organisation) through the bridge against the back-end stand-in.</summary>
public sealed class AccountJobTests(BackendFixture backend) : IClassFixture<BackendFixture>
{
    /// <summary>
    /// Reads a named property of a payload that must be present; throws if the payload is null or
    /// lacks the property. ToString rather than GetString is used so numbers and booleans also come
    /// back as text, e.g. a numeric tax rate of 15 yields "15".
    /// </summary>
    private static string Str(JsonElement? payload, string name) => payload!.Value.GetProperty(name).ToString();

    /// <summary>
    /// Same lookup for an element already taken out of a payload, such as an item in an array.
    /// </summary>
    private static string Str(JsonElement element, string name) => element.GetProperty(name).ToString();

    /// <summary>Follows onboarding as the UI does; answers the routes it went through.</summary>
    private async Task<List<string>> OnboardAsync()
    {
        // The first route comes from init.run, and each later route is the answer to the action
        // for the route before it.
        var routes = new List<string> { Str(BackendFixture.Expect(await backend.SendAsync("init.run")).Payload, "routeId") };
        // The pattern binds tighter than &&, so the loop runs while the last route is one of the
        // four onboarding steps and fewer than 8 routes are held, which caps the list at 8. For
        // example, init.run answering profile leads to init.profile.create; if that answers
        // metaOrg, init.metaOrg.create follows, and so on until a route outside the four, such as
        // subscription, ends the loop. The same payload goes with every step and holds the fields
        // of all of them.
        while (routes[^1] is "profile" or "metaOrg" or "namespace" or "timezone" && routes.Count < 8)
            routes.Add(Str(BackendFixture.Expect(await backend.SendAsync(routes[^1] switch
            {
                "profile" => "init.profile.create",
                "metaOrg" => "init.metaOrg.create",
                "namespace" => "init.namespace.create",
                _ => "init.timezone.set",
            }, new { firstName = "Bo", lastName = "Other", name = "Other", timezoneId = "Europe/Oslo" })).Payload, "routeId"));
        // The list includes the route the loop stopped on, so callers can see where onboarding
        // ended.
        return routes;
    }

    /// <summary>The program's loopback listener (return pages) on a free port.</summary>
    private ClientsV2NativeOAuthLoopback Loopback(out int port)
    {
        // Binding to port 0 lets the operating system pick a free port, which is read back and
        // released so the loopback can bind it.
        using var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // The listener is given the fixture's bridge, so return pages it serves act on the same
        // client session the tests drive.
        var loopback = new ClientsV2NativeOAuthLoopback(backend.Bridge, () => null, new ClientsV2NativeCtLogger(backend.LogPath));
        loopback.Start(port);
        // Callers dispose the listener with using, which frees the port at the end of the test.
        return loopback;
    }

    /// <summary>A return address the stand-in sent the browser to, on the test's loopback port.</summary>
    private static string At(int port, string back) => ClientsV2NativeLoopback.BaseUrlFor(port) + new Uri(back).PathAndQuery;

    /// <summary>Submits the stand-in's authorize form; answers where it sends the browser back to.</summary>
    private static async Task<string> AuthorizeAsync(string url, Dictionary<string, string> form)
    {
        // Redirects are not followed, so the redirect's Location header stays readable instead of
        // being fetched.
        using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        // The authorize form must echo the state of the URL it was opened with; this copies the
        // query text after the first "state=" into the caller's dictionary, which is changed in
        // place.
        form["state"] = new Uri(url).Query.Split("state=")[1];
        var answer = await http.PostAsync(url, new FormUrlEncodedContent(form));
        // A response without a Location header means the form was not accepted, and the status
        // code goes into the exception text.
        return answer.Headers.Location?.ToString() ?? throw new InvalidOperationException($"authorize answered {answer.StatusCode}");
    }

    /// <summary>Signs a new account in on the same bridge, runs body, then signs the fixture's account back in.</summary>
    private async Task<T> AsOtherAccountAsync<T>(Func<Task<T>> body, string? email = null)
    {
        email ??= $"o{Guid.NewGuid():N}"[..12] + "@example.test";
        // Any failure in registering, signing in or running body still reaches the finally block,
        // so later tests never start signed in as the other account.
        try
        {
            // The fixture's session is ended first so registration and login run for the new
            // account alone.
            BackendFixture.Expect(await backend.SendAsync("auth.logout"));
            // The username is the part of the address before the @, and the new account shares the
            // fixture's password.
            BackendFixture.Expect(await backend.SendAsync("auth.legacy.register", new { username = email.Split('@')[0], email, password = backend.Password }));
            var login = BackendFixture.Expect(await backend.SendAsync("auth.legacy.login", new { login = email, password = backend.Password }));
            // The second-factor code is the one last sent to this address, read from the
            // back-end's outbox.
            BackendFixture.Expect(await backend.SendAsync("auth.legacy.login2Fa", new { otpId = Str(login.Payload, "otpId"), code = backend.Backend.Outbox.Last(m => m.To == email).Code }));
            // The result is whatever body returns, so tests can hand back tuples of values read
            // while the other account is signed in.
            return await body();
        }
        finally
        {
            // Runs on both success and failure of body.
            await SignBackInAsync();
        }
    }

    /// <summary>Signs the fixture's account back in, with the fixture's password (job 8 may have changed it).</summary>
    private async Task SignBackInAsync()
    {
        // The result is not checked, so this also works when nothing is signed in.
        await backend.SendAsync("auth.logout");
        // A password reset runs before login because an earlier test may have changed the
        // fixture's password; resetting to the fixture's password makes the following login
        // succeed in either case.
        var reset = BackendFixture.Expect(await backend.SendAsync("auth.legacy.reset.begin", new { credential = backend.Email }));
        // LastCode is read right after reset.begin, before login sends a new code.
        BackendFixture.Expect(await backend.SendAsync("auth.legacy.reset.complete", new { otpId = Str(reset.Payload, "otpId"), code = backend.LastCode(), newPassword = backend.Password }));
        var login = BackendFixture.Expect(await backend.SendAsync("auth.legacy.login", new { login = backend.Email, password = backend.Password }));
        // The login step only hands out an otp id; the session exists only after this second
        // factor.
        BackendFixture.Expect(await backend.SendAsync("auth.legacy.login2Fa", new { otpId = Str(login.Payload, "otpId"), code = backend.LastCode() }));
        // Fails the calling test if the session did not come up.
        BackendFixture.Expect(await backend.SendAsync("auth.session.check"));
    }

    /// <summary>
    /// Changes the fixture's password, which later sign-ins undo through SignBackInAsync.
    /// </summary>
    [Fact]
    public async Task Job08_register_login_2fa_then_reset_password_and_log_in_with_the_new_one()
    {
        // The session check just below confirms the sign-in took before the reset starts.
        await backend.SignInAsync();
        (await backend.SendAsync("auth.session.check")).Payload!.Value.GetProperty("isLoggedIn").GetBoolean().Should().BeTrue();

        // The reset is begun while signed in; the code it sends is read just below with LastCode.
        var begin = BackendFixture.Expect(await backend.SendAsync("auth.legacy.reset.begin", new { credential = backend.Email }));
        BackendFixture.Expect(await backend.SendAsync("auth.legacy.reset.complete", new { otpId = Str(begin.Payload, "otpId"), code = backend.LastCode(), newPassword = "Other-Pass-2" }));
        // Logging out here makes the login attempts below run against the new password and not an
        // open session.
        BackendFixture.Expect(await backend.SendAsync("auth.logout"));
        (await backend.SendAsync("auth.session.check")).Payload!.Value.GetProperty("isLoggedIn").GetBoolean().Should().BeFalse();

        (await backend.SendAsync("auth.legacy.login", new { login = backend.Email, password = backend.Password })).Ok.Should().BeFalse();
        // The old password was refused just above; the new one must get as far as the second
        // factor.
        var login = BackendFixture.Expect(await backend.SendAsync("auth.legacy.login", new { login = backend.Email, password = "Other-Pass-2" }));
        BackendFixture.Expect(await backend.SendAsync("auth.legacy.login2Fa", new { otpId = Str(login.Payload, "otpId"), code = backend.LastCode() }));
        (await backend.SendAsync("auth.session.check")).Payload!.Value.GetProperty("isLoggedIn").GetBoolean().Should().BeTrue();
    }

    /// <summary>
    /// Calls the client's session service directly rather than through a bridge action, to see the
    /// result before it is turned into a payload.
    /// </summary>
    [Fact]
    public async Task Job08_session_load_passes_on_the_unpaid_subscription_as_failed_not_as_an_empty_success()
    {
        await backend.SignInAsync();
        var bootstrap = backend.Bridge.GetBootstrap();

        // Loads the session info and keeps it in the client's cache.
        var info = await bootstrap.Session.GetAndCacheSessionInfo();

        // The load as a whole succeeds, while the subscription part inside it carries its own
        // error.
        info.IsError.Should().BeFalse();
        info.Value.Sub.IsError.Should().BeTrue();
    }

    /// <summary>
    /// Restores the fixture's password first, because the authorize form below signs in with it.
    /// </summary>
    [Fact]
    public async Task Job09_external_sign_in_goes_through_the_stand_ins_page_and_the_loopback_return_page()
    {
        // Restores the fixture's password first, since the authorize form below signs in with it.
        await SignBackInAsync();
        // The redirect back from the authorize page is replayed against this listener through At.
        using var loopback = Loopback(out var port);
        using var browser = new Browser();
        // The session is ended so that only the external sign-in can make the later session check
        // report signed in.
        BackendFixture.Expect(await backend.SendAsync("auth.logout"));
        // Declared outside try so they can be asserted after finally has restored the fixture's
        // session.
        string wrongState, wrongCode, page, back, state;
        JsonElement? check;
        try
        {
            // Begin answers the state the client expects back and the authorize URL inside
            // options.
            var begin = BackendFixture.Expect(await backend.SendAsync("auth.melvotec.begin", new { }));
            state = Str(begin.Payload, "state");
            back = await AuthorizeAsync(Str(begin.Payload!.Value.GetProperty("options"), "url"), new() { ["login"] = backend.Email, ["password"] = backend.Password });
            using var http = new HttpClient();
            // Inserting x after "&state=" puts x before the state's value, so the return carries a
            // state the client did not issue.
            wrongState = await http.GetStringAsync(At(port, back.Replace("&state=", "&state=x")));
            // Puts x before the code's value while the state stays right, so the client gets past
            // the state check and the code is refused.
            wrongCode = await http.GetStringAsync(At(port, back.Replace("code=", "code=x")));
            // The unchanged return goes last, after the two altered ones, while the sign-in begun
            // above is still open.
            page = await http.GetStringAsync(At(port, back));
            // Read here, before finally runs SignBackInAsync, so it reflects what the loopback
            // return page did.
            check = (await backend.SendAsync("auth.session.check")).Payload;
        }
        finally
        {
            await SignBackInAsync();
        }

        // The state is carried URL-escaped in the redirect, so it is escaped before the
        // comparison.
        back.Should().Contain("state=" + Uri.EscapeDataString(state));
        wrongState.Should().Contain("Invalid OAuth state.");
        wrongCode.Should().Contain("Invalid or expired authorization.");
        // The genuine return page must show neither error message.
        page.Should().NotContain("Invalid");
        check!.Value.GetProperty("isLoggedIn").GetBoolean().Should().BeTrue();
    }

    /// <summary>
    /// Checks that the client rejects a completion for which it holds no begin, even when the
    /// payload carries a real session id and the callback's state.
    /// </summary>
    [Fact]
    public async Task Job09_external_sign_in_completed_where_no_begin_was_kept_is_refused_by_the_client()
    {
        // Restores the fixture's password first, because the authorize form below signs in with
        // it.
        await SignBackInAsync();
        using var browser = new Browser();
        BackendFixture.Expect(await backend.SendAsync("auth.logout"));
        BridgeInvokeResponse complete;
        try
        {
            // Begin is still sent through the bridge, so the back-end has a real session for the
            // completion to name.
            var begin = BackendFixture.Expect(await backend.SendAsync("auth.melvotec.begin", new { }));
            var back = await AuthorizeAsync(Str(begin.Payload!.Value.GetProperty("options"), "url"), new() { ["login"] = backend.Email, ["password"] = backend.Password });
            // A restarted client: nothing kept in memory or in the pending store; the payload has the session id and the callback's state.
            var bootstrap = backend.Bridge.GetBootstrap();
            // Clearing the pending store through the client's own local storage leaves the new
            // service below with nothing to match the state against.
            ClientsV2MelvotecOAuthPendingStore.Clear(bootstrap.LocalStorage);
            // The code and state are taken from the real redirect, so only the missing begin can
            // cause the refusal.
            var query = new Uri(back).Query;
            // A new service is built on the same bootstrap, so it shares the storage just cleared.
            complete = await new ClientsV2MelvotecAuthService(bootstrap, new ClientsV2NativeCtLogger(backend.LogPath)).CompleteAsync("t", JsonSerializer.SerializeToElement(new
            {
                satCode = query.Split("code=")[1].Split('&')[0],
                state = Uri.UnescapeDataString(query.Split("state=")[1].Split('&')[0]),
                sessionId = Str(begin.Payload, "sessionId"),
            }), default);
        }
        finally
        {
            // Runs even if the completion throws, so the fixture account is signed in for later
            // tests.
            await SignBackInAsync();
        }

        complete.Ok.Should().BeFalse();
        // The exact error text is part of what is checked.
        complete.Error.Should().Be("OAuth session not started.");
    }

    /// <summary>
    /// Covers two redirect flows that return through the loopback: connecting a calendar, and an
    /// identity check that is refused and then passes.
    /// </summary>
    [Fact]
    public async Task Job09_calendar_oauth_and_identity_check_open_the_stand_ins_page_and_complete_with_what_it_issued()
    {
        await backend.SignInAsync();
        using var loopback = Loopback(out var port);
        using var browser = new Browser();

        // The begin answers the authorize URL and the state that the completion below has to
        // match.
        var begin = BackendFixture.Expect(await backend.SendAsync("office.bookings.connections.oauth.begin", new { provider = "google" }));
        // An empty form is enough for this authorize page; the state is still added by
        // AuthorizeAsync.
        var back = await AuthorizeAsync(Str(begin.Payload, "authorizeUrl"), []);
        using var http = new HttpClient();
        // The number of connections is counted before the return page runs, so the check below
        // sees exactly one new connection.
        var before = BackendFixture.Expect(await backend.SendAsync("office.bookings.connections.list")).Payload!.Value.GetProperty("connections").GetArrayLength();
        // Fetching the return page makes the client complete the connection itself with the code
        // from the redirect.
        await http.GetStringAsync(At(port, back));
        // The code is good once: the client's second completion with it is refused.
        var again = await backend.SendAsync("office.bookings.connections.oauth.complete", new { code = new Uri(back).Query.Split("code=")[1].Split('&')[0], state = Str(begin.Payload, "state"), provider = "google" });
        var after = BackendFixture.Expect(await backend.SendAsync("office.bookings.connections.list")).Payload!.Value.GetProperty("connections").GetArrayLength();
        var identity = BackendFixture.Expect(await backend.SendAsync("einvoicing.identity.start", new { }));
        // A wrong password on the authorize form, with the return still fetched through the
        // loopback, makes the check end as refused.
        await http.GetStringAsync(At(port, await AuthorizeAsync(Str(identity.Payload, "verificationUrl"), new() { ["login"] = backend.Email, ["password"] = "wrong" })));
        // Status is read right after the return page, before the session is restored on the next
        // line.
        var refused = BackendFixture.Expect(await backend.SendAsync("einvoicing.identity.status")).Payload;
        // Restores the fixture account's session before the retry.
        await SignBackInAsync();
        var retry = BackendFixture.Expect(await backend.SendAsync("einvoicing.identity.start", new { }));
        // The same flow again with the right password.
        await http.GetStringAsync(At(port, await AuthorizeAsync(Str(retry.Payload, "verificationUrl"), new() { ["login"] = backend.Email, ["password"] = backend.Password })));
        var verified = BackendFixture.Expect(await backend.SendAsync("einvoicing.identity.status")).Payload;

        after.Should().Be(before + 1);
        again.Ok.Should().BeFalse();
        // The verification URL is expected on the back-end's edge address with state as the first
        // query parameter.
        Str(identity.Payload, "verificationUrl").Should().StartWith(backend.Backend.EdgeUrl + "/oauth/authorize?state=");
        Str(refused, "status").Should().Be("refused");
        Str(verified, "status").Should().Be("verified");
    }

    [Fact]
    public async Task Job10_signed_in_account_is_saved_locally_under_its_profile_name()
    {
        // The fixture account signs in first, so it is a saved account to be expected in the list
        // below.
        await backend.SignInAsync();
        // "s" plus 11 hex digits of a new Guid, the same shape AsOtherAccountAsync builds by
        // default.
        var email = $"s{Guid.NewGuid():N}"[..12] + "@example.test";
        // beginAdd is sent while the other account is signed in and after onboarding has given it
        // a name; the tuple returned is not used.
        await AsOtherAccountAsync(async () => (await OnboardAsync(), BackendFixture.Expect(await backend.SendAsync("accounts.saved.beginAdd"))), email);

        // Listed after the fixture's account is back, so both accounts are expected in the list.
        var list = BackendFixture.Expect(await backend.SendAsync("accounts.saved.list"));

        list.Payload!.Value.GetProperty("accounts").EnumerateArray().Select(a => a.GetProperty("email").GetString()).Should().Contain(backend.Email);
        // The display name is built from the first and last names that OnboardAsync sends.
        Str(list.Payload!.Value.GetProperty("accounts").EnumerateArray().Single(a => Str(a, "email") == email), "displayName").Should().Be("Bo Other");
    }

    /// <summary>
    /// Compares the fixture account, which stops at the subscription step, with a second account
    /// that goes through onboarding on its own.
    /// </summary>
    [Fact]
    public async Task Job11_onboarding_ends_at_the_subscription_step_while_unpaid_and_a_second_account_onboards_its_own_org()
    {
        // The fixture's org id and namespace id are read first, to compare with the other
        // account's below.
        await backend.SignInAsync();
        var hub = BackendFixture.Expect(await backend.SendAsync("settings.hubContext")).Payload;
        var namespaceId = Str(BackendFixture.Expect(await backend.SendAsync("app.context.get")).Payload, "namespaceId");

        // The fixture account's own init.run, whose route is checked to be subscription.
        var run = BackendFixture.Expect(await backend.SendAsync("init.run"));
        // The other account onboards and reads its own org and namespace before the fixture's
        // session is restored.
        var (routes, other, otherNamespace) = await AsOtherAccountAsync(async () => (await OnboardAsync(),
            BackendFixture.Expect(await backend.SendAsync("settings.hubContext")).Payload, Str(BackendFixture.Expect(await backend.SendAsync("app.context.get")).Payload, "namespaceId")));

        Str(run.Payload, "routeId").Should().Be("subscription");
        (await backend.SendAsync("init.timezone.list")).Payload!.Value.GetProperty("timezones").GetArrayLength().Should().BeGreaterThan(0);
        Str(hub, "namespaceTimeZoneId").Should().Be("Europe/Oslo");
        // Only the start is fixed, so onboarding may add further routes after these three.
        routes.Should().StartWith(["profile", "metaOrg", "namespace"]);
        // The org ids are compared as Guids, so a difference in text format alone cannot make the
        // check pass.
        Guid.Parse(Str(other, "orgId")).Should().NotBe(Guid.Parse(Str(hub, "orgId")));
        otherNamespace.Should().NotBe(namespaceId);
    }

    /// <summary>
    /// Both the rename and the new role are read back through list actions, not from the answers of
    /// the changing calls.
    /// </summary>
    [Fact]
    public async Task Job12_renamed_namespace_and_new_role_come_back_from_the_server()
    {
        await backend.SignInAsync();

        // Renames the namespace the fixture account is using.
        BackendFixture.Expect(await backend.SendAsync("app.namespace.rename", new { name = "Shop" }));
        BackendFixture.Expect(await backend.SendAsync("org.roles.create", new { name = "Cashier" }));

        // The namespaces are listed after the rename, and the new name must be among them.
        var namespaces = BackendFixture.Expect(await backend.SendAsync("org.namespaces.list")).Payload!.Value.GetProperty("namespaces");
        namespaces.EnumerateArray().Select(n => n.GetProperty("name").GetString()).Should().Contain("Shop");
        var roles = BackendFixture.Expect(await backend.SendAsync("org.roles.list")).Payload!.Value.GetProperty("roles");
        roles.EnumerateArray().Select(r => r.GetProperty("name").GetString()).Should().Contain("Cashier");
    }

    [Fact]
    public async Task Job12_role_permissions_api_keys_and_profile_phone_are_kept()
    {
        // One test walks a role's permission, an API key's full life and two profile saves, and
        // checks everything at the end.
        await backend.SignInAsync();
        // The new role's id is the key for the permission set and the detail read below.
        var role = Str(BackendFixture.Expect(await backend.SendAsync("org.roles.create", new { name = "Clerk" })).Payload, "id");

        // The permission type is sent as a number and the access level as text.
        BackendFixture.Expect(await backend.SendAsync("org.roles.permission.set", new { roleId = role, permissionType = 1000, access = "write" }));
        // Read right after the set, to check the stored access level.
        var detail = BackendFixture.Expect(await backend.SendAsync("org.roles.detail", new { roleId = role })).Payload!.Value.GetProperty("permissions");
        // The key is created with one org permission, and its id is used for the next calls.
        var keyId = Str(BackendFixture.Expect(await backend.SendAsync("org.apiKeys.create", new { name = "Till", orgPermissions = new[] { 1000 } })).Payload, "apiKeyId");
        // Listed before the revoke, so the key must appear here.
        var listed = BackendFixture.Expect(await backend.SendAsync("org.apiKeys.list")).Payload!.Value.GetProperty("keys");
        // The update sends the full list it should end with, not only the added value.
        BackendFixture.Expect(await backend.SendAsync("org.apiKeys.permissions.update", new { keyId, orgPermissions = new[] { 1000, 1200 } }));
        // Read back after the update, in order.
        var key = BackendFixture.Expect(await backend.SendAsync("org.apiKeys.detail", new { keyId })).Payload!.Value.GetProperty("orgPermissions");
        BackendFixture.Expect(await backend.SendAsync("org.apiKeys.revoke", new { keyId }));
        // Listed again after the revoke, so the key must be gone.
        var revoked = BackendFixture.Expect(await backend.SendAsync("org.apiKeys.list")).Payload!.Value.GetProperty("keys");
        // The profile is saved twice, each time with one field; the phone from the second save
        // must be there when the profile is loaded.
        BackendFixture.Expect(await backend.SendAsync("org.profile.save", new { firstName = "Ada" }));
        BackendFixture.Expect(await backend.SendAsync("org.profile.save", new { phone = "+4712345678" }));
        var profile = BackendFixture.Expect(await backend.SendAsync("org.profile.load")).Payload;

        detail.EnumerateArray().Single(p => p.GetProperty("type").GetInt32() == 1000).GetProperty("access").GetString().Should().Be("write");
        listed.EnumerateArray().Select(k => k.GetProperty("id").GetString()).Should().Contain(keyId);
        // Equal checks both the values and their order.
        key.EnumerateArray().Select(p => p.GetInt32()).Should().Equal(1000, 1200);
        revoked.EnumerateArray().Select(k => k.GetProperty("id").GetString()).Should().NotContain(keyId);
        Str(profile, "phone").Should().Be("+4712345678");
    }

    /// <summary>
    /// An expiry string that is not a valid calendar date must make the create fail, not make a key
    /// with no expiry.
    /// </summary>
    [Fact]
    public async Task Job12_an_api_key_with_an_expiry_that_is_no_date_is_refused_not_made_without_expiry()
    {
        // Signs in so the key is created in the fixture's org.
        await backend.SignInAsync();

        // Sent without Expect because this call is expected to fail.
        var created = await backend.SendAsync("org.apiKeys.create", new { name = "Feb30", orgPermissions = new[] { 1000 }, expiresAt = "2030-02-30" });

        created.Ok.Should().BeFalse();
        // The list shows whether a key was made even though the call failed.
        BackendFixture.Expect(await backend.SendAsync("org.apiKeys.list")).Payload!.Value.GetProperty("keys").EnumerateArray().Select(k => Str(k, "name")).Should().NotContain("Feb30");
    }

    /// <summary>Keeps each request of type T the client sends to the main back-end.</summary>
    private sealed class Sent<T> : Interceptor where T : class
    {
        /// <summary>
        /// Requests are added in the order they are sent.
        /// </summary>
        public List<T> Requests { get; } = new();

        /// <summary>
        /// Only asynchronous unary calls are overridden, so other kinds of call pass through
        /// without being recorded.
        /// </summary>
        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(TRequest request, ClientInterceptorContext<TRequest, TResponse> context, AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            // Requests of other types are passed on without being kept.
            if (request is T kept)
                Requests.Add(kept);
            // The call still reaches the back-end, so the action's own result is not affected.
            return continuation(request, context);
        }
    }

    /// <summary>
    /// Checks that an update sending only namespace role ids still sends the key's existing org
    /// permissions.
    /// </summary>
    [Fact]
    public async Task Job12_an_api_key_permission_update_that_leaves_out_its_org_permissions_keeps_them()
    {
        // Sets up a role and a key with one org permission, the value the update must carry on.
        await backend.SignInAsync();
        var role = Str(BackendFixture.Expect(await backend.SendAsync("org.roles.create", new { name = "Stock" })).Payload, "id");
        // The key's single org permission is what the update below has to carry on.
        var keyId = Str(BackendFixture.Expect(await backend.SendAsync("org.apiKeys.create", new { name = "Scale", orgPermissions = new[] { 1000 } })).Payload, "apiKeyId");
        // The stand-in keeps a list that arrives empty, so the request the client sends is read on its way out.
        var bootstrap = backend.Bridge.GetBootstrap();
        // The private field is looked up by name; if the name does not match, GetField returns
        // null and SetValue below throws.
        var invoker = typeof(global::LorviZo.Services.ServiceHandler).GetField("_invoker", BindingFlags.Instance | BindingFlags.NonPublic)!;
        // Kept so the handler's invoker can be put back in finally.
        var original = bootstrap.Handler.Invoker;
        var sent = new Sent<UpdateOrgApiKeyPermissionsMessage>();
        // Intercept wraps the existing invoker, so calls still reach the same back-end while the
        // interceptor records them.
        invoker.SetValue(bootstrap.Handler, original.Intercept(sent));
        // The interceptor is removed in finally, so later tests use the plain invoker even if this
        // call fails.
        try
        {
            // No org permissions are sent here; only the role ids are.
            BackendFixture.Expect(await backend.SendAsync("org.apiKeys.permissions.update", new { keyId, namespaceRoleIds = new[] { role } }));
        }
        finally
        {
            // Puts the original invoker back.
            invoker.SetValue(bootstrap.Handler, original);
        }

        // Exactly one update request must have been sent, carrying the key's earlier org
        // permissions unchanged.
        sent.Requests.Should().ContainSingle().Which.OrgPermissions.Should().Equal(1000);
    }

    /// <summary>
    /// An invited account joins the fixture's org, and the fixture then gives it a role and takes
    /// it away.
    /// </summary>
    [Fact]
    public async Task Job12_an_invited_account_accepts_shows_among_the_members_and_takes_a_role()
    {
        // Signs in as the fixture account, which sends the invite and assigns the role.
        await backend.SignInAsync();
        // "i" plus 11 hex digits; the invite and the other account use this same address, which is
        // how they are matched.
        var email = $"i{Guid.NewGuid():N}"[..12] + "@example.test";
        var role = Str(BackendFixture.Expect(await backend.SendAsync("org.roles.create", new { name = "Waiter" })).Payload, "id");
        BackendFixture.Expect(await backend.SendAsync("settings.members.invite", new { email, message = "Welcome" }));
        // Read before switching accounts, to compare with the org the invited account joins.
        var orgId = Str(BackendFixture.Expect(await backend.SendAsync("settings.hubContext")).Payload, "orgId");
        // Kept to show later that the invited account's profile did not replace the fixture's.
        var mine = Str(BackendFixture.Expect(await backend.SendAsync("org.profile.load")).Payload, "firstName");

        var (route, joined) = await AsOtherAccountAsync(async () =>
        {
            // Starts onboarding for the invited account, which is then given a profile.
            BackendFixture.Expect(await backend.SendAsync("init.run"));
            BackendFixture.Expect(await backend.SendAsync("init.profile.create", new { firstName = "Ida", lastName = "Invited" }));
            // Single throws unless exactly one invite is waiting for this address.
            var invite = BackendFixture.Expect(await backend.SendAsync("init.metaOrg.refresh")).Payload!.Value.GetProperty("invites").EnumerateArray().Single();
            var accepted = BackendFixture.Expect(await backend.SendAsync("init.metaOrg.accept", new { inviteId = Str(invite, "id") }));
            // The route is the answer to accepting, and the org id is read while still signed in
            // as the invited account.
            return (Str(accepted.Payload, "routeId"), Str(BackendFixture.Expect(await backend.SendAsync("settings.hubContext")).Payload, "orgId"));
        }, email);
        // The member is found by email among the fixture org's members once the fixture's session
        // is back.
        var member = BackendFixture.Expect(await backend.SendAsync("settings.members.load")).Payload!.Value.GetProperty("members").EnumerateArray().Single(m => Str(m, "email") == email);
        // Gives the new member the role created above.
        BackendFixture.Expect(await backend.SendAsync("org.memberRoles.assign", new { userId = Str(member, "userId"), roleId = role }));
        // Read while the role is assigned; the assigned list must hold exactly that role.
        var assigned = BackendFixture.Expect(await backend.SendAsync("org.memberRoles.load", new { userId = Str(member, "userId") })).Payload!.Value.GetProperty("assigned");
        BackendFixture.Expect(await backend.SendAsync("org.memberRoles.unassign", new { userId = Str(member, "userId"), roleId = role }));
        // Read after the unassign; must be empty.
        var left = BackendFixture.Expect(await backend.SendAsync("org.memberRoles.load", new { userId = Str(member, "userId") })).Payload!.Value.GetProperty("assigned");
        // Read to check the fixture's first name is unchanged.
        var profile = BackendFixture.Expect(await backend.SendAsync("org.profile.load")).Payload;

        route.Should().Be("subscription");
        joined.Should().Be(orgId);
        // Equal with a single id means exactly that one role is assigned.
        assigned.EnumerateArray().Select(r => Str(r, "id")).Should().Equal(role);
        left.GetArrayLength().Should().Be(0);
        // The invited account's profile creation must not have changed the fixture's first name.
        Str(profile, "firstName").Should().Be(mine);
    }

    /// <summary>
    /// A member whose role holds only the given org permission is signed in and must not get the
    /// user-management flag.
    /// </summary>
    [Fact]
    public async Task Job12_a_member_whose_role_does_not_configure_the_namespace_is_not_offered_user_management()
    {
        // Signs in as the fixture account, which creates the role and the invite.
        await backend.SignInAsync();
        var email = $"m{Guid.NewGuid():N}"[..12] + "@example.test";
        // The role gets only the permission type set just below.
        var role = Str(BackendFixture.Expect(await backend.SendAsync("org.roles.create", new { name = "Seller" })).Payload, "id");
        BackendFixture.Expect(await backend.SendAsync("org.roles.permission.set", new { roleId = role, permissionType = 1000, access = "write" }));
        BackendFixture.Expect(await backend.SendAsync("settings.members.invite", new { email, message = "Welcome" }));
        // The invited account accepts the invite; the result of the accept is not used.
        await AsOtherAccountAsync(async () =>
        {
            BackendFixture.Expect(await backend.SendAsync("init.run"));
            BackendFixture.Expect(await backend.SendAsync("init.profile.create", new { firstName = "Sam", lastName = "Seller" }));
            var invite = BackendFixture.Expect(await backend.SendAsync("init.metaOrg.refresh")).Payload!.Value.GetProperty("invites").EnumerateArray().Single();
            return BackendFixture.Expect(await backend.SendAsync("init.metaOrg.accept", new { inviteId = Str(invite, "id") }));
        }, email);
        // The member's user id is needed to assign the role.
        var member = BackendFixture.Expect(await backend.SendAsync("settings.members.load")).Payload!.Value.GetProperty("members").EnumerateArray().Single(m => Str(m, "email") == email);
        BackendFixture.Expect(await backend.SendAsync("org.memberRoles.assign", new { userId = Str(member, "userId"), roleId = role }));

        // Declared outside try so it can be asserted once the fixture's session is restored.
        JsonElement authorizations;
        try
        {
            // The session is switched by hand rather than through AsOtherAccountAsync, because
            // this account already exists and is not to be registered again.
            BackendFixture.Expect(await backend.SendAsync("auth.logout"));
            // The invited account was registered by AsOtherAccountAsync with the fixture's
            // password.
            var login = BackendFixture.Expect(await backend.SendAsync("auth.legacy.login", new { login = email, password = backend.Password }));
            BackendFixture.Expect(await backend.SendAsync("auth.legacy.login2Fa", new { otpId = Str(login.Payload, "otpId"), code = backend.Backend.Outbox.Last(m => m.To == email).Code }));
            // Runs onboarding first so the authorizations reflect a selected namespace.
            BackendFixture.Expect(await backend.SendAsync("init.run"));
            // The authorizations are read as the invited member, with the role assigned above.
            authorizations = BackendFixture.Expect(await backend.SendAsync("app.authorizations.get")).Payload!.Value;
        }
        finally
        {
            // Always restores the fixture account for later tests.
            await SignBackInAsync();
        }

        // The member has a namespace selected, so the missing flag below comes from the role and
        // not from the lack of a namespace.
        authorizations.GetProperty("hasSelectedNamespace").GetBoolean().Should().BeTrue();
        authorizations.GetProperty("manageUsers").GetBoolean().Should().BeFalse();
    }

    /// <summary>
    /// A new account that has a profile but no org must get a plain refusal for the rename.
    /// </summary>
    [Fact]
    public async Task Job12_an_account_with_no_organisation_yet_is_refused_the_namespace_rename_without_a_crash()
    {
        // Signs in as the fixture account, which AsOtherAccountAsync signs out and later back in.
        await backend.SignInAsync();

        var rename = await AsOtherAccountAsync(async () =>
        {
            // Onboarding stops after the profile, so no org or namespace exists for this account.
            BackendFixture.Expect(await backend.SendAsync("init.run"));
            BackendFixture.Expect(await backend.SendAsync("init.profile.create", new { firstName = "Nina", lastName = "Noorg" }));
            // Sent without Expect, since a refusal is expected; the raw response is returned.
            return await backend.SendAsync("app.namespace.rename", new { name = "Shop" });
        });

        rename.Ok.Should().BeFalse();
        // The exact error text is part of what is checked.
        rename.Error.Should().Be("Action not permitted");
    }

    /// <summary>
    /// The org named by the hub context must be the one the org management view loads.
    /// </summary>
    [Fact]
    public async Task Job13_hub_context_names_the_signed_in_org()
    {
        // Signs in as the fixture account.
        await backend.SignInAsync();

        // Both calls are read from the same session.
        var hub = BackendFixture.Expect(await backend.SendAsync("settings.hubContext"));
        var manage = BackendFixture.Expect(await backend.SendAsync("org.manage.load"));

        // The org id from the hub context is compared with the id inside the org object of the
        // manage payload.
        Str(hub.Payload, "orgId").Should().Be(manage.Payload!.Value.GetProperty("org").GetProperty("id").GetString());
        // The payment-account status is expected to ask for an account to be created.
        Str(BackendFixture.Expect(await backend.SendAsync("settings.stripe.status")).Payload, "status").Should().Be("NeedCreateAccount");
    }

    /// <summary>
    /// Settings made in one session must still be there after logging out and signing in again.
    /// </summary>
    [Fact]
    public async Task Job13_default_tax_bill_prefix_and_payment_methods_are_kept_across_a_new_session()
    {
        // Signs in as the fixture account.
        await backend.SignInAsync();
        // Payment-method returns are fetched through this listener.
        using var loopback = Loopback(out var port);
        using var http = new HttpClient();
        using var browser = new Browser();
        // The tax settings are read back from the hub context only after the new session.
        BackendFixture.Expect(await backend.SendAsync("settings.defaultTax.set", new { taxRate = 15, taxScheme = "TaxExcludedFromProduct" }));
        // The prefix is checked both in this answer and in the hub context after the new session.
        var prefix = BackendFixture.Expect(await backend.SendAsync("settings.billIdPrefix.set", new { billIdPrefix = "ZX" }));
        // Two methods are added through the redirect flow, so one can be made preferred and the
        // other removed.
        foreach (var card in new[] { "Visa", "Amex" })
        {
            // The friendly name goes with the begin; the begin answers the URL to authorize.
            var begin = BackendFixture.Expect(await backend.SendAsync("settings.paymentMethods.addStripe.begin", new { friendlyName = card }));
            (await http.GetStringAsync(At(port, await AuthorizeAsync(Str(begin.Payload, "url"), [])))).Should().NotContain("Could not");
        }
        // Loaded after both adds, so the ids of the methods are known.
        var methods = BackendFixture.Expect(await backend.SendAsync("settings.paymentMethods.load")).Payload!.Value.GetProperty("paymentMethods").EnumerateArray().Select(m => Str(m, "methodId")).ToList();
        // Takes the last two ids, e.g. a list ending [visaId, amexId] gives preferred = amexId and
        // removed = visaId; this relies on the methods just added being the last two, in the order
        // added.
        var (preferred, removed) = (methods[^1], methods[^2]);
        BackendFixture.Expect(await backend.SendAsync("settings.paymentMethods.setPreferred", new { methodId = preferred }));
        // Removes the other of the two methods just added.
        BackendFixture.Expect(await backend.SendAsync("settings.paymentMethods.remove", new { methodId = removed }));
        // Logging out here makes the return page below run with no session.
        BackendFixture.Expect(await backend.SendAsync("auth.logout"));
        // A return fetched with a made-up session id while signed out; the page is expected to
        // report failure.
        var signedOut = await http.GetStringAsync($"{ClientsV2NativeLoopback.BaseUrlFor(port)}/payment-method-return?session_id=cs_x&friendlyName=Nobody");
        // Starts a new session, in which the values set above are read back.
        await SignBackInAsync();
        var hub = BackendFixture.Expect(await backend.SendAsync("settings.hubContext")).Payload;
        // Loaded in the new session to check the preferred method and the removal held.
        var kept = BackendFixture.Expect(await backend.SendAsync("settings.paymentMethods.load")).Payload!.Value.GetProperty("paymentMethods").EnumerateArray().ToList();

        Str(prefix.Payload, "billIdPrefix").Should().Be("ZX");
        // The rate is compared as text, which Str gives for a number too.
        Str(hub, "namespaceDefaultTaxRate").Should().Be("15");
        Str(hub, "namespaceDefaultTaxScheme").Should().Be("TaxExcludedFromProduct");
        signedOut.Should().Contain("Could not");
        Str(hub, "billIdPrefix").Should().Be("ZX");
        // The preferred method must be flagged as preferred, and the removed one must be missing
        // from the list.
        kept.Select(m => (Str(m, "methodId"), m.GetProperty("isPreferred").GetBoolean())).Should().Contain((preferred, true)).And.NotContain(m => m.Item1 == removed);
    }

    /// <summary>
    /// Compares the fixture org, outside France, with a second account's French org, and checks the
    /// signed mandate can be downloaded.
    /// </summary>
    [Fact]
    public async Task Job14_org_outside_france_needs_no_pdp_setup_a_french_orgs_legal_data_is_kept_and_the_signed_mandate_is_served()
    {
        // Signs in as the fixture account.
        await backend.SignInAsync();
        using var http = new HttpClient();

        // The fixture org's info and compliance are read first, before the other account saves
        // anything.
        var info = BackendFixture.Expect(await backend.SendAsync("einvoicing.orgPdpInfo.load"));
        var compliance = BackendFixture.Expect(await backend.SendAsync("einvoicing.compliance.load"));
        // Legal data is saved twice for a new org, so both the first save and a later change of
        // VAT status can be checked.
        var (legal, french, later) = await AsOtherAccountAsync(async () =>
        {
            // The second account needs an org before legal data can be saved for it.
            await OnboardAsync();
            BackendFixture.Expect(await backend.SendAsync("einvoicing.compliance.saveLegal", new { orgName = "Lune SAS", registrationCountry = "FR", siren = "732829320", vatStatus = "SUBJECT" }));
            // Read after the first save, to check the org name, the VAT status and the France
            // flags.
            var (saved, pdp) = (BackendFixture.Expect(await backend.SendAsync("settings.legal.load")).Payload, BackendFixture.Expect(await backend.SendAsync("einvoicing.orgPdpInfo.load")).Payload);
            // The same legal data again with a different VAT status.
            BackendFixture.Expect(await backend.SendAsync("einvoicing.compliance.saveLegal", new { orgName = "Lune SAS", registrationCountry = "FR", siren = "732829320", vatStatus = "FranchiseEnBase" }));
            // The third value is the legal data after the second save.
            return (saved, pdp, BackendFixture.Expect(await backend.SendAsync("settings.legal.load")).Payload);
        });
        // Run as the fixture account, back from the other account's session.
        BackendFixture.Expect(await backend.SendAsync("einvoicing.mandate.generateSignedPdf", new { firstName = "Ada", lastName = "Test", function = "CEO", contactEmail = backend.Email, signaturePngBase64 = "iVBORw0KGgo=" }));
        // The URL is fetched over plain HTTP at the end of the test.
        var url = Str(BackendFixture.Expect(await backend.SendAsync("einvoicing.mandate.getSignedPdfUrl")).Payload, "url");

        info.Payload!.Value.GetProperty("isFrance").GetBoolean().Should().BeFalse();
        compliance.Payload!.Value.GetProperty("isSetupComplete").GetBoolean().Should().BeFalse();
        Str(legal, "orgName").Should().Be("Lune SAS");
        french!.Value.GetProperty("isFrance").GetBoolean().Should().BeTrue();
        // Read after the VAT status was saved with the legal data.
        french.Value.GetProperty("requiresVatStatus").GetBoolean().Should().BeFalse();
        (Str(legal, "vatStatus"), Str(later, "vatStatus")).Should().Be(("SUBJECT", "FranchiseEnBase"));
        (await http.GetByteArrayAsync(url))[..4].Should().Equal("%PDF"u8.ToArray());
    }

    /// <summary>
    /// Covers the credit view, the unavailable in-app price, a metered plan's full life, the
    /// metered context and a support ticket.
    /// </summary>
    [Fact]
    public async Task Job15_credits_are_empty_store_purchases_unavailable_and_a_metered_plan_is_kept_edited_and_deleted()
    {
        // Signs in as the fixture account.
        await backend.SignInAsync();

        var credits = BackendFixture.Expect(await backend.SendAsync("credits.load"));
        // Sent without Expect, because this call is expected to fail.
        var price = await backend.SendAsync("credits.iap.price");
        var plan = BackendFixture.Expect(await backend.SendAsync("metered.plans.create", new { name = "Hourly" }));
        var plans = BackendFixture.Expect(await backend.SendAsync("metered.plans.list"));
        // The new plan's id is inside the item object of the create answer.
        var planId = Str(plan.Payload!.Value.GetProperty("item"), "id");
        // The update changes the display name, which is checked in the list that follows.
        BackendFixture.Expect(await backend.SendAsync("metered.plans.update", new { planId, displayName = "Daily", initialPrice = 5 }));
        // Listed after the update to read the new display name.
        var updated = BackendFixture.Expect(await backend.SendAsync("metered.plans.list"));
        BackendFixture.Expect(await backend.SendAsync("metered.plans.delete", new { planId }));
        // Listed after the delete, so the plan must be gone.
        var deleted = BackendFixture.Expect(await backend.SendAsync("metered.plans.list"));
        // A template is saved before the metered context is loaded.
        BackendFixture.Expect(await backend.SendAsync("templates.save", new { name = "Main", taxName = "VAT", companyName = "Ana SRL" }));
        // Sent without Expect; the check below gives the error text if it fails.
        var context = await backend.SendAsync("metered.context.load");
        // The customer portal has a fixed Dev address (AppUrlResolver.CustomerPortalUrl): a stand-in serves it there.
        await using var portal = await StandInServer.StandInServer.StartAsync(portalPort: 18942);
        // The ticket is submitted while that server is running, so the post can be found there.
        var ticket = await backend.SendAsync("support.ticket.submit", new { subject = "Invoice", description = "Cannot print" });

        credits.Payload!.Value.GetProperty("cards").EnumerateArray()
            .SelectMany(c => c.GetProperty("creditDetails").EnumerateArray()).Should().OnlyContain(d => d.GetProperty("available").GetDecimal() == 0);
        price.Ok.Should().BeFalse();
        plans.Payload!.Value.GetProperty("items").EnumerateArray().Select(p => p.GetProperty("id").GetString())
            .Should().Contain(plan.Payload!.Value.GetProperty("item").GetProperty("id").GetString());
        Str(updated.Payload!.Value.GetProperty("items").EnumerateArray().Single(p => Str(p, "id") == planId), "displayName").Should().Be("Daily");
        deleted.Payload!.Value.GetProperty("items").EnumerateArray().Select(p => Str(p, "id")).Should().NotContain(planId);
        // The response's error text is used as the reason shown when the check fails.
        context.Ok.Should().BeTrue(context.Error);
        ticket.Ok.Should().BeTrue(ticket.Error);
        // Exactly one post must have reached the portal, to the ticket path, with the subject that
        // was sent.
        portal.Backend.PortalPosts.Should().ContainSingle(p => p.Path == "Support/OpenTicket" && p.Body.GetProperty("subject").GetString() == "Invoice");
    }
}
