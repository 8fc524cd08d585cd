// Stand-in rules for accounts and organisations: each stored entity belongs to the account that stored it
// and to that account's organisation (the one it was in then, else the one it is in now); a call sees the
// entities of its own account and organisation, those stored without a caller, and invites to its email.
// Accepting an invite moves the account into the inviting organisation; user records and lists answer the
// accounts of the caller's organisation; a write that sends one item of a list an entity holds (a role's
// members, its permissions) adds, replaces or removes that item.
// External sign-in, calendar OAuth and identity checks are plain: a call that sends a return address and
// answers an unset URL gets the stand-in's own /oauth/authorize page, a state (a session and a completion
// secret where the reply has them); the page (the account's login and password, unless the call was signed
// in) sends the browser back to the return address with a one-time code and the state; a completion that
// sends a state and code is accepted only with what was issued, and acts as the account that authorised.
// A checkout (a success address) gets the same page, which sends the browser on to that address with its session.
// An identity check (a begin answering a status) asks the login on the page, which records the outcome
// (verified, or refused on a wrong login) that the check's status read answers. "My" records of a user (a
// profile) are the caller's own; a document a Generate call made is kept and served where its url read names it.
using System.Collections;
using System.Net;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace StandInServer;

public sealed partial class Backend
{
    /// <summary>The account of the call being answered (set under the gate by Reply).</summary>
    private Account? _caller;

    private bool Visible(Stored e) =>
        e.Owner is null || e.Owner == _caller || ((e.Org ?? e.Owner.OrgId) is { } org && org == _caller?.OrgId)
        || (_caller is not null && Kind(e.Message.Descriptor).EndsWith("Invite", StringComparison.Ordinal) && Get<string>(e.Message, "email") is { } to && Same(to, _caller.Email));

    /// <summary>The key JSON records are kept under: the caller's organisation (else account) and the service.</summary>
    private static string JsonKey(string service, Account? caller) => $"{caller?.OrgId ?? caller?.UserId.ToString()}:{service}";

    /// <summary>What a write named by what it makes stores (InviteOrgMember: a MetaOrgInvite): the kind ending in the verb that holds the noun's first word.</summary>
    private static MessageDescriptor? Made(string verb, string noun) =>
        EntityTypes.Value.FirstOrDefault(k => !k.Key.StartsWith('/') && k.Key.EndsWith(verb, StringComparison.Ordinal) && k.Key.Contains(FirstWord(noun), StringComparison.Ordinal)).Value;

    /// <summary>Views of one kind: OrgApiKeySummary, OrgApiKeyDetail and a create's receipt CreatedOrgApiKey are all an OrgApiKey.</summary>
    private static string ViewKind(string name)
    {
        foreach (var suffix in new[] { "Summary", "Detail" })
            if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
                name = name[..^suffix.Length];
        return name.StartsWith("Created", StringComparison.Ordinal) && name.Length > 7 ? name[7..] : name;
    }

    /// <summary>A create's receipt (CreatedOrgApiKey) is kept as the fullest message of its kind, so all that was sent is kept.</summary>
    private static MessageDescriptor Kept(MessageDescriptor type) => !type.Name.StartsWith("Created", StringComparison.Ordinal) ? type
        : EntityTypes.Value.Values.Where(d => Kind(d) == Kind(type)).MaxBy(d => d.Fields.InDeclarationOrder().Count) ?? type;

    /// <summary>
    /// Copy, then a text or number sent under a shorter name sets the one entity field that ends with it (phone: contact_phone,
    /// tax_rate: default_tax_rate, tax_scheme: default_tax_scheme); on an update by values (a noun given), only a field the
    /// call's noun names, or that the noun ends with the sent name of (SetNamespaceTaxScheme: tax_scheme). For a record
    /// kept from a reply (no noun): values sent in a nested part without an id of its own (update_data) are the record's,
    /// a friendly name is its display name, and its date_added is when it was first kept.
    /// </summary>
    private static void CopyValues(IMessage request, IMessage entity, string? noun = null)
    {
        Copy(request, entity);
        var named = noun is null ? "" : string.Concat(noun.Select((c, i) => i > 0 && char.IsUpper(c) ? "_" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString()));
        foreach (var f in request.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && (IsString(f) || f.FieldType == FieldType.Int32) && !N(f).EndsWith("id") && Find(entity.Descriptor, N(f)) is null))
            if (entity.Descriptor.Fields.InDeclarationOrder().Where(g => !g.IsRepeated && (IsString(f) ? IsString(g) : g.FieldType == f.FieldType) && N(g).EndsWith("_" + N(f))).ToList() is [var only]
                && f.Accessor.GetValue(request) is var value && IsSet(value) && (noun is null || named.Contains(N(only)) || named.EndsWith(N(f))))
                only.Accessor.SetValue(entity, value);
        if (noun is not null)
            return;
        foreach (var f in request.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && IsStorable(f) && IdField(f.MessageType) is null && Find(entity.Descriptor, N(f)) is null))
            if (f.Accessor.GetValue(request) is IMessage part)
                Copy(part, entity);
        if (Get<string>(entity, "display_name") is null && Get<string>(request, "friendly_name") is { } friendly)
            Set(entity, "display_name", friendly);
        if (Field(entity, "date_added") is { } added && IsTimestamp(added) && added.Accessor.GetValue(entity) is null)
            added.Accessor.SetValue(entity, Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(DateTime.UtcNow));
    }

    private IEnumerable<Stored> All => _entities.Values.SelectMany(l => l).Where(Visible);

    /// <summary>The caller's organisation entity.</summary>
    private IMessage? OrgOf(Account? caller) =>
        caller?.OrgId is { } org ? All.FirstOrDefault(e => Kind(e.Message.Descriptor).EndsWith("Org", StringComparison.Ordinal) && Equals(IdOf(e.Message), org))?.Message : null;

    /// <summary>An account as a user record of the given type, with the name of its latest profile.</summary>
    private IMessage User(Account account, MessageDescriptor type)
    {
        var user = AccountRecord(account, type);
        if (_entities.Values.SelectMany(l => l).LastOrDefault(e => e.Owner == account && Has(e.Message, "first_name")) is { } profile)
            Set(user, "full_name", $"{Get<string>(profile.Message, "first_name")} {Get<string>(profile.Message, "last_name")}".Trim());
        return user;
    }

    /// <summary>Whether the entity holds the value under the name, as its own field or in an item of one of its lists.</summary>
    private static bool Holds(IMessage entity, FieldDescriptor sent, object value) =>
        (Find(entity.Descriptor, N(sent)) is { IsRepeated: false } own && Equals(own.Accessor.GetValue(entity), value))
        || entity.Descriptor.Fields.InDeclarationOrder().Any(f => f.IsRepeated && f.FieldType == FieldType.Message && !f.IsMap
            && ((IList)f.Accessor.GetValue(entity)).Cast<IMessage>().Any(i => Find(i.Descriptor, N(sent)) is { } g && Equals(g.Accessor.GetValue(i), value)));

    /// <summary>The account-and-organisation rules that follow the generic answer (see the file's top).</summary>
    private void Members(Verb verb, string first, string noun, IMessage request, IMessage reply, Account? caller)
    {
        var fields = reply.Descriptor.Fields.InDeclarationOrder();
        var flat = !request.Descriptor.Fields.InDeclarationOrder().Any(IsStorable) && !fields.Any(IsStorable);
        BeginGrant(noun, request, reply, caller);
        // A read of a check the stand-in's page performed (GetEInvoicingIdentityVerification) answers its outcome.
        if (verb == Verb.Read && caller is not null && Get<string>(reply, "status") is null && _checked.TryGetValue((caller, noun), out var outcome))
        {
            Set(reply, "status", outcome);
            Set(reply, "error_reason", outcome == "refused" ? "Wrong login or password." : null);
        }
        // A document a Generate call made (the signed mandate) is kept when a url read names it; that read answers its address.
        if (first == "Generate" && fields.FirstOrDefault(f => !f.IsRepeated && IsBytes(f)) is { } document && Get<ByteString>(reply, N(document)) is { } rendered
            && GeneratedServices.Methods.Any(m => m.Name.Contains(noun + "Url", StringComparison.Ordinal)))
        {
            var id = Guid.NewGuid();
            Files[id] = (noun.EndsWith("Pdf", StringComparison.Ordinal) ? "application/pdf" : null, rendered.ToByteArray());
            _documents[JsonKey(noun, caller)] = id;
        }
        if (verb == Verb.Read && noun.EndsWith("Url", StringComparison.Ordinal) && _documents.TryGetValue(JsonKey(noun[..^3], caller), out var kept))
            Set(reply, "url", $"{edgeUrl}/api/files/{kept}");
        // A read of the caller's own record of a user (GetMyProfile: a record with a user_id) answers the latest the caller made, not its organisation's.
        if (verb == Verb.Read && noun.StartsWith("My", StringComparison.Ordinal))
            foreach (var f in fields.Where(f => IsEntityField(f) && !f.IsRepeated && Find(f.MessageType, "user_id") is not null))
                if (_entities.GetValueOrDefault(Kind(f.MessageType))?.LastOrDefault(e => e.Owner == caller && caller is not null) is { } mine)
                    f.Accessor.SetValue(reply, Convert(mine.Message, f.MessageType));
                else
                {
                    f.Accessor.SetValue(reply, null);
                    SetStatus(reply, "NOTFOUND", "Not found.");
                }
        // Invite{Someone} keeps an invite (not a write verb: AcceptInvite and RefuseInvite would read as invites).
        if (first == "Invite" && Made(first, noun) is { } made)
            Store(LastWord(noun), made, null, request, caller);
        // Detach{Method} takes the named one off.
        if (first == "Detach")
            Remove(noun, request);
        // Accepting or refusing an invite ends it; accepting moves the caller into the organisation it names.
        if (first is "Accept" or "Refuse" && caller is not null && Named(request).FirstOrDefault(e => Get<string>(e, "org_id") is not null) is { } invite)
        {
            foreach (var list in _entities.Values)
                list.RemoveAll(e => e.Message == invite);
            if (first == "Accept")
                caller.OrgId = Get<string>(invite, "org_id");
            Fill(request, reply, caller);
        }
        // A write with its delete flag set deletes (UpdateMeteredSessionPlan with delete).
        if (verb == Verb.Write && request.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => N(f) == "delete" && !f.IsRepeated) is { } delete && delete.Accessor.GetValue(request) is true)
            Remove(noun, request);
        // A write on the organisation that names no entity (SetOrgBillIdPrefix) updates the caller's; a reply's effective_{x} reads its {..._x}.
        if (verb == Verb.Write && flat && noun.StartsWith("Org", StringComparison.Ordinal) && !Ids("", request).Any() && OrgOf(caller) is { } org)
        {
            CopyValues(request, org, noun);
            foreach (var f in fields.Where(f => IsString(f) && N(f).StartsWith("effective_") && Get<string>(reply, N(f)) is null))
                if (org.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(g => IsString(g) && N(g).EndsWith("_" + N(f)[10..])) is { } held)
                    Set(reply, N(f), held.Accessor.GetValue(org));
        }
        // A text a write sends flat that an organisation's record without an id holds (vat_status: its PDP info) is kept as the caller's one.
        if (verb == Verb.Write && caller is not null)
            foreach (var type in EntityTypes.Value.Values.Where(d => Kind(d).StartsWith("Org", StringComparison.Ordinal) && IdField(d) is null
                && request.Descriptor.Fields.InDeclarationOrder().Any(f => !f.IsRepeated && IsString(f) && IsSet(f.Accessor.GetValue(request)) && Find(d, N(f)) is { } held && IsString(held))))
                Store("", type, null, request, caller);
        // Set{Flag}{Noun} (SetPreferredMethod): the named entity's flag is set, and cleared on the others of its kind.
        if (verb == Verb.Write && flat && Named(request).FirstOrDefault() is { } flagged && Find(flagged.Descriptor, FirstWord(noun).ToLowerInvariant()) is { FieldType: FieldType.Bool } flag)
            foreach (var e in All.Where(e => e.Message.Descriptor == flagged.Descriptor))
                flag.Accessor.SetValue(e.Message, e.Message == flagged);
        // One item of a list the named entity holds (a role's members: user_id; permissions: permission_name, permission_access).
        if (verb != Verb.Read && flat)
            foreach (var entity in Named(request))
                KeepItem(entity, request, verb == Verb.Delete || request.Descriptor.Fields.InDeclarationOrder().Any(f => N(f).StartsWith("remove") && f.Accessor.GetValue(request) is true));
        // User records: the named account of the caller's organisation; user lists: the accounts of the organisation.
        foreach (var f in fields.Where(f => IsStorable(f) && Find(f.MessageType, "username") is not null && Find(f.MessageType, "email") is not null))
        {
            if (f.IsRepeated && ((IList)f.Accessor.GetValue(reply)).Count == 0 && caller?.OrgId is { } orgId)
                foreach (var account in _accounts.Where(a => a.OrgId == orgId))
                    ((IList)f.Accessor.GetValue(reply)).Add(User(account, f.MessageType));
            else if (!f.IsRepeated && Get<string>(request, "user_id") is { } userId && _accounts.FirstOrDefault(a => a.UserId.ToString() == userId && (a == caller || (a.OrgId is not null && a.OrgId == caller?.OrgId))) is { } member)
            {
                f.Accessor.SetValue(reply, User(member, f.MessageType));
                SetStatus(reply, "OK", "");
            }
        }
        // Lists of a user with its records (GetProfiles: user, profile): one per account of the organisation, with its latest record of each kind.
        foreach (var f in fields.Where(f => f.IsRepeated && f.FieldType == FieldType.Message && !f.IsMap && IdField(f.MessageType) is null && ((IList)f.Accessor.GetValue(reply)).Count == 0))
            if (caller?.OrgId is { } orgId && f.MessageType.Fields.InDeclarationOrder().FirstOrDefault(g => !g.IsRepeated && IsStorable(g) && Find(g.MessageType, "username") is not null && Find(g.MessageType, "email") is not null) is { } userField)
                foreach (var account in _accounts.Where(a => a.OrgId == orgId))
                {
                    var item = (IMessage)Activator.CreateInstance(f.MessageType.ClrType)!;
                    userField.Accessor.SetValue(item, User(account, userField.MessageType));
                    foreach (var g in f.MessageType.Fields.InDeclarationOrder().Where(g => g != userField && !g.IsRepeated && IsStorable(g)))
                        if (_entities.GetValueOrDefault(Kind(g.MessageType))?.LastOrDefault(e => e.Owner == account) is { } own)
                            g.Accessor.SetValue(item, Convert(own.Message, g.MessageType));
                    ((IList)f.Accessor.GetValue(reply)).Add(item);
                }
        foreach (var f in fields.Where(f => f.IsRepeated && IsString(f) && ((IList)f.Accessor.GetValue(reply)).Count == 0))
        {
            var items = (IList)f.Accessor.GetValue(reply);
            // admins: the organisation's owner; {kind}s (namespace_roles): the ids of those that hold the request's values.
            if (N(f) == "admins" && OrgOf(caller) is { } own && Get<string>(own, "owner_user_id") is { } owner)
                items.Add(owner);
            var sent = request.Descriptor.Fields.InDeclarationOrder().Where(s => !s.IsRepeated && s.FieldType == FieldType.String && IsSet(s.Accessor.GetValue(request))).ToList();
            if (verb == Verb.Read && sent.Count > 0)
                foreach (var e in All.Where(e => "_" + string.Concat(Kind(e.Message.Descriptor).Select((c, i) => i > 0 && char.IsUpper(c) ? "_" + char.ToLowerInvariant(c) : char.ToLowerInvariant(c).ToString())) + "s" == "_" + N(f)
                    && sent.All(s => Holds(e.Message, s, s.Accessor.GetValue(request))) && IdOf(e.Message) is string))
                    items.Add(IdOf(e.Message));
        }
        foreach (var f in fields.Where(f => IsStorable(f) && !f.IsRepeated && Has((IMessage)Activator.CreateInstance(f.MessageType.ClrType)!, "api_key")))
            if (f.Accessor.GetValue(reply) is IMessage created && Get<string>(created, "api_key") is null)
            {
                // A new API key's secret is issued once, with its prefix.
                var key = "vk_" + NewToken().ToLowerInvariant();
                Set(created, "api_key", key);
                Set(created, "prefix", key[..8]);
            }
    }

    /// <summary>Adds the item the request sends to the entity's list whose item it fits (keyed by the item's first field), or removes it.</summary>
    private void KeepItem(IMessage entity, IMessage request, bool remove)
    {
        var sent = request.Descriptor.Fields.InDeclarationOrder().Where(f => !f.IsRepeated && f.FieldType is not (FieldType.Message or FieldType.Group or FieldType.Bytes) && IsSet(f.Accessor.GetValue(request)) && !Equals(f.Accessor.GetValue(request), IdOf(entity))).ToList();
        foreach (var list in entity.Descriptor.Fields.InDeclarationOrder().Where(f => f.IsRepeated && f.FieldType == FieldType.Message && !f.IsMap))
        {
            var item = (IMessage)Activator.CreateInstance(list.MessageType.ClrType)!;
            var itemFields = list.MessageType.Fields.InDeclarationOrder();
            foreach (var to in itemFields)
            {
                // The same name, else (not for ids) a name that ends or starts with it (permission_access: access, permission_name: permission).
                var from = sent.FirstOrDefault(s => N(s) == N(to)) ?? (N(to).EndsWith("id") ? null : sent.FirstOrDefault(s => N(s).EndsWith("_" + N(to))) ?? sent.FirstOrDefault(s => N(s).StartsWith(N(to) + "_")));
                if (from is not null && from.FieldType == to.FieldType)
                    to.Accessor.SetValue(item, from.Accessor.GetValue(request));
            }
            var key = itemFields[0];
            if (!IsSet(key.Accessor.GetValue(item)))
                continue;
            if (Has(item, "display_name") && _accounts.FirstOrDefault(a => a.UserId.ToString() == Get<string>(item, "user_id")) is { } account)
                Set(item, "display_name", Get<string>(User(account, UserType.Value), "full_name") ?? account.Username);
            var items = (IList)list.Accessor.GetValue(entity);
            foreach (var old in items.Cast<IMessage>().Where(i => Equals(key.Accessor.GetValue(i), key.Accessor.GetValue(item))).ToList())
                items.Remove(old);
            if (!remove)
                items.Add(item);
        }
    }

    private static readonly Lazy<MessageDescriptor> UserType = new(() => EntityTypes.Value.Values.First(d => Find(d, "username") is not null && Find(d, "full_name") is not null));

    /// <summary>An issued authorisation; Check: the noun of a check the page performs (a begin whose reply has a status), whose outcome it records.</summary>
    private sealed record Grant(string ReturnUrl, string? Secret, string? Session, Account? Account, string? Code = null, string? Check = null);

    /// <summary>Issued authorisations by state.</summary>
    private readonly Dictionary<string, Grant> _grants = new();
    /// <summary>Outcomes of the checks the page performed (pending, verified, refused), by account and noun.</summary>
    private readonly Dictionary<(Account, string), string> _checked = new();
    /// <summary>Documents Generate calls made, kept as files, by organisation and noun.</summary>
    private readonly Dictionary<string, Guid> _documents = new();

    private void BeginGrant(string noun, IMessage request, IMessage reply, Account? caller)
    {
        if (BillingWords.Any(w => request.Descriptor.Name.Contains(w) || reply.Descriptor.Name.Contains(w))
            || request.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => f.FieldType == FieldType.String && (N(f).Contains("return") || N(f).Contains("redirect") || N(f) == "success_url")) is not { } back
            || Get<string>(request, N(back)) is not { } returnUrl
            || reply.Descriptor.Fields.InDeclarationOrder().FirstOrDefault(f => !f.IsRepeated && IsString(f) && N(f).EndsWith("url") && Get<string>(reply, N(f)) is null) is not { } url)
            return;
        var state = NewToken()[..32];
        var secret = Has(reply, "completion_secret") ? NewToken() : null;
        var session = Has(reply, "session_id") ? Guid.NewGuid().ToString() : null;
        Set(reply, "state", state);
        Set(reply, "completion_secret", secret);
        Set(reply, "session_id", session);
        Set(reply, N(url), $"{edgeUrl}/oauth/authorize?state={state}");
        var check = Field(reply, "status") is { } status && IsString(status) ? noun : null;
        _grants[state] = new Grant(returnUrl, secret, session, caller, Check: check);
        if (check is not null && caller is not null)
            Set(reply, "status", _checked[(caller, check)] = "pending");
    }

    /// <summary>
    /// A completion (a state and a code): refused unless it sends what was issued; then the call acts as the account that authorised.
    /// Else a create of an organisation's record (one with an *org_id, a payment method) needs a signed-in caller, as a real back-end's does.
    /// </summary>
    private bool RedeemGrant(IMessage request, IMessage reply, ref Account? caller)
    {
        if (Get<string>(request, "state") is not { } state || (Get<string>(request, "auth_code") ?? Get<string>(request, "code")) is not { } code)
            return caller is not null || !request.Descriptor.Name.StartsWith("Create", StringComparison.Ordinal)
                || !reply.Descriptor.Fields.InDeclarationOrder().Any(f => IsEntityField(f) && f.MessageType.Fields.InDeclarationOrder().Any(g => N(g).EndsWith("org_id")))
                || Fail(reply, "Not signed in.", "UNAUTHORIZED");
        if (!_grants.TryGetValue(state, out var grant) || grant.Code != code || (grant.Secret is not null && Get<string>(request, "completion_secret") != grant.Secret)
            || (grant.Session is not null && Get<string>(request, "session_id") is { } session && session != grant.Session))
            return Fail(reply, "Invalid or expired authorization.");
        _grants.Remove(state);
        caller = _caller = grant.Account;
        return true;
    }

    /// <summary>The authorize page: the return address with a new one-time code and the state, once the account is known; else null.</summary>
    public string? Authorize(string state, string? login, string? password)
    {
        lock (_gate)
        {
            if (!_grants.TryGetValue(state, out var grant) || grant.Code is not null)
                return null;
            var known = _accounts.FirstOrDefault(a => login is not null && (Same(a.Email, login) || Same(a.Username, login)) && a.Password == password);
            var account = grant.Account ?? known;
            if (account is null)
                return null;
            // A check asks the account's login even when the begin was signed in: verified when it is the account's, else refused.
            if (grant.Check is not null)
                _checked[(account, grant.Check)] = known == account ? "verified" : "refused";
            var code = NewToken()[..24];
            _grants[state] = grant with { Account = account, Code = code };
            // A checkout's success address takes the session it completes in its placeholder.
            var back = grant.ReturnUrl.Replace("{CHECKOUT_SESSION_ID}", grant.Session ?? state);
            return $"{back}{(back.Contains('?') ? '&' : '?')}code={code}&state={state}";
        }
    }

    /// <summary>GET /oauth/authorize?state=: a form (login and password when the begin was not signed in, or for a check); POST: back to the return address.</summary>
    internal static void MapAuthorize(WebApplication app, Backend backend)
    {
        app.MapGet("/oauth/authorize", (string state) =>
        {
            bool signedIn;
            lock (backend._gate)
                signedIn = backend._grants.GetValueOrDefault(state) is { Account: not null, Check: null };
            var fields = signedIn ? "" : "<p><input name=\"login\" placeholder=\"Email\"> <input name=\"password\" type=\"password\" placeholder=\"Password\"></p>";
            return Results.Content($"<!DOCTYPE html><html><body><h1>Stand-in authorization</h1><form method=\"post\"><input type=\"hidden\" name=\"state\" value=\"{WebUtility.HtmlEncode(state)}\">{fields}<button>Allow</button></form></body></html>", "text/html");
        });
        app.MapPost("/oauth/authorize", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            return backend.Authorize(form["state"].ToString(), form["login"], form["password"]) is { } back ? Results.Redirect(back) : Results.BadRequest("Unknown state or wrong login.");
        });
    }
}
