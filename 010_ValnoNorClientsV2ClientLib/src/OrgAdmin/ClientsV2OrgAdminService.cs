/*
 * Serves the organization-administration requests that arrive over the UI bridge. These cover
 * namespaces, the organization summary, the signed-in user's profile and picture, service
 * invoices, and namespace roles with their permissions. Each public handler first calls
 * EnsureInitialized on the bootstrap and checks the cancellation token. It then validates its JSON
 * payload, calls the server through the bootstrap, and wraps the outcome with Ok or Fail into a
 * BridgeInvokeResponse that carries the caller's correlation id. Successful profile and namespace
 * changes are written back into the shared session data, so later reads return them without
 * another server call. Invoice PDFs are cached in memory by the list call and served by a later
 * PDF call, so a listing must happen before any PDF can be fetched.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Accounts;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;
using PelvaVo.Models;
using PelvaVo.Models.Tbo;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.OrgAdmin;

public sealed class ClientsV2OrgAdminService
{
    /// <summary>
    /// Supplies everything the handlers use: the server client, session data, auth bearer, saved
    /// accounts, localized messages, shared events and logger.
    /// </summary>
    private readonly ClientsV2ClientBootstrap _bootstrap;
    /// <summary>
    /// Opens native file handles for profile pictures. Each handle passed to
    /// SetProfilePictureFromHandleAsync is released after that one attempt, whether the upload
    /// succeeds, fails or throws.
    /// </summary>
    private readonly ClientsV2NativeFileHandleRegistry _fileHandleRegistry;
    /// <summary>
    /// 8 MiB, that is 8,388,608 bytes. It caps the decoded picture and is enforced on the base64
    /// text length, on a seekable stream's length, while streaming, and once more just before
    /// upload.
    /// </summary>
    private const int ProfilePictureMaxBytes = 8 * 1024 * 1024;
    /// <summary>
    /// Maps invoice id to PDF bytes with exact, case-sensitive keys. ListServiceInvoicesAsync fills
    /// it and GetServiceInvoicePdfAsync reads it. It is cleared at the start of every listing, so
    /// only invoices from the most recent listing can be fetched.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, byte[]> _serviceInvoicePdfs =
        new(StringComparer.Ordinal);
    /// <summary>
    /// Lets only one invoice listing run at a time, so two concurrent listings cannot interleave
    /// clearing and refilling the PDF cache. GetServiceInvoicePdfAsync reads the cache without
    /// taking this gate.
    /// </summary>
    private readonly SemaphoreSlim _serviceInvoiceListGate = new(1, 1);

    /// <summary>
    /// If no registry is passed, this service creates and uses its own new registry instance.
    /// </summary>
    public ClientsV2OrgAdminService(
        ClientsV2ClientBootstrap bootstrap,
        ClientsV2NativeFileHandleRegistry? fileHandleRegistry = null)
    {
        _bootstrap = bootstrap;
        _fileHandleRegistry = fileHandleRegistry ?? new ClientsV2NativeFileHandleRegistry();
    }

    /// <summary>
    /// Marks a namespace as selected when its id equals the session's selected namespace id. When
    /// the session has no selection, every entry reports isSelected false.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListNamespacesAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        // Checking cancellation before the server call means an already cancelled request fails
        // without touching the server.
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var result = await _bootstrap.Server.GetNamespacesAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        // On success, Value is treated as non-null. Ids are sent to the UI as strings.
        return Ok(correlationId, new
        {
            namespaces = result.Value!.Select(ns => new
            {
                id = ns.Id.ToString(),
                name = ns.DisplayName,
                isSelected = _bootstrap.Session.Data.SelectedNamespace?.Id == ns.Id
            }).ToList()
        });
    }

    public async Task<BridgeInvokeResponse> CreateNamespaceAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // A null payload, a missing property, or a non-string value all yield null here. A null,
        // empty or whitespace-only name is then rejected before any server call, and the server
        // receives the trimmed name.
        var name = payload?.TryGetProperty("name", out var nameEl) == true
            ? nameEl.GetString()
            : null;
        if (string.IsNullOrWhiteSpace(name))
        {
            return Fail(correlationId, "name is required.");
        }

        var result = await _bootstrap.Server.CreateNamespaceAsync(name.Trim()).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        return Ok(correlationId, new { id = result.Value!.Id.ToString(), name = result.Value.DisplayName });
    }

    /// <summary>
    /// Only namespace admins may rename, and a namespace must be selected with a non-empty id. The
    /// server call takes only the new name, so it is expected to act on the currently selected
    /// namespace.
    /// </summary>
    public async Task<BridgeInvokeResponse> RenameSelectedNamespaceAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!_bootstrap.Session.IsCurrentUserNamespaceAdmin)
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.NotPermitted);
        }

        var selected = _bootstrap.Session.Data.SelectedNamespace;
        if (selected is null || selected.Id == Guid.Empty)
        {
            return Fail(correlationId, "No namespace selected.");
        }

        var name = payload?.TryGetProperty("name", out var nameEl) == true
            ? nameEl.GetString()
            : null;
        if (string.IsNullOrWhiteSpace(name))
        {
            return Fail(correlationId, "name is required.");
        }

        var trimmed = name.Trim();
        var result = await _bootstrap.Server.UpdateNamespaceAsync(trimmed).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        // After the server accepts the rename, the selected namespace object and the matching
        // entry in the session's namespace list both get the trimmed name. Cached views then show
        // it without a reload; if both refer to the same object, the second write is harmless.
        selected.DisplayName = trimmed;
        var listed = _bootstrap.Session.Data.Namespaces.FirstOrDefault(ns => ns.Id == selected.Id);
        if (listed is not null)
        {
            listed.DisplayName = trimmed;
        }

        return Ok(correlationId, new { name = trimmed, selectedId = selected.Id.ToString() });
    }

    /// <summary>
    /// Builds an organization summary from the session's org plus a single member query. The third
    /// element of the returned tuple is ignored. A missing FriendlyName is sent as an empty string.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadManageOrgAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var org = _bootstrap.Session.Data.Org;
        if (org is null)
        {
            return Fail(correlationId, "No organization.");
        }

        var membersResult = await _bootstrap.Server.GetOrgMembersAsync().ConfigureAwait(false);
        if (membersResult.IsError)
        {
            return Fail(correlationId, membersResult.Error!);
        }

        // Only the counts of members and pending invites are returned; the lists themselves stay
        // on this side.
        var (members, invites, _) = membersResult.Value!;
        return Ok(correlationId, new
        {
            org = new { id = org.Id.ToString(), name = org.FriendlyName ?? string.Empty },
            memberCount = members.Count,
            pendingCount = invites.Count
        });
    }

    /// <summary>
    /// Reads only cached session data and makes no server call. A missing user fails, but a missing
    /// profile gives empty name and phone strings and a null picture URL.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadProfileAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var user = _bootstrap.Session.Data.User;
        var profile = _bootstrap.Session.Data.Profile;
        if (user is null)
        {
            return Fail(correlationId, "No user session.");
        }

        return Ok(correlationId, new
        {
            userId = user.Id.ToString(),
            email = user.Email,
            firstName = profile?.FirstName ?? string.Empty,
            lastName = profile?.LastName ?? string.Empty,
            phone = profile?.ContactPhone ?? string.Empty,
            profilePictureUrl = profile?.ProfilePictureUrl
        });
    }

    /// <summary>
    /// Properties that are absent or not JSON strings keep their current values, while an empty
    /// string does overwrite. For example, a payload of only firstName changes just the first name,
    /// and lastName and phone are resent unchanged. The edits are applied to the session profile
    /// object before the server call. On success that object is replaced by the profile the server
    /// returns.
    /// </summary>
    public async Task<BridgeInvokeResponse> SaveProfileAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // The pattern both requires a non-null payload and binds the object element that
        // ReadString needs.
        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Payload required.");
        }

        var current = _bootstrap.Session.Data.Profile;
        if (current is null)
        {
            return Fail(correlationId, "No profile.");
        }

        current.FirstName = ReadString(el, "firstName") ?? current.FirstName;
        current.LastName = ReadString(el, "lastName") ?? current.LastName;
        current.ContactPhone = ReadString(el, "phone") ?? current.ContactPhone;

        // Nulls are sent as empty strings because the server call takes non-null text.
        var result = await _bootstrap.Server.UpdateProfile(
            current.FirstName ?? string.Empty,
            current.LastName ?? string.Empty,
            current.ContactPhone ?? string.Empty).ConfigureAwait(false);

        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        _bootstrap.Session.Data.Profile = result.Value!;

        // After a successful save, the stored account entry is rewritten with labels resolved from
        // the now-updated session, so saved-account lists reflect the new name. This is skipped
        // when there is no bearer.
        var bearer = _bootstrap.Auth.Bearer;
        if (bearer is not null)
        {
            var (displayName, email) = AccountManager.ResolveAccountLabels(_bootstrap.Session, bearer);
            _bootstrap.Accounts.SaveAccount(displayName, email, bearer);
        }

        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Test hook that reaches the same SaveAccount call that SaveProfileAsync uses, without a
    /// server round trip.
    /// </summary>
    internal void SaveCurrentAccountForTests(string displayName, string email, PelvaVo.Models.Bearer bearer) =>
        _bootstrap.Accounts.SaveAccount(displayName, email, bearer);

    /// <summary>
    /// Accepts any text DateOnly parses under the invariant culture, such as yyyy-MM-dd. Missing,
    /// blank and unparseable values all produce the same "required" message. On success the session
    /// profile is replaced by the server's copy.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetDateOfBirthAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Payload required.");
        }

        var raw = ReadString(el, "dateOfBirth");
        if (string.IsNullOrWhiteSpace(raw) || !DateOnly.TryParse(raw.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out var dob))
        {
            return Fail(correlationId, "dateOfBirth is required.");
        }

        var result = await _bootstrap.Server.SetMyDateOfBirthAsync(dob).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        _bootstrap.Session.Data.Profile = result.Value!;
        return Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Accepts a picture by one of two routes. A non-blank handleId takes precedence, and any
    /// base64 field is then ignored. Otherwise the base64 text length is checked before decoding,
    /// so oversized input is rejected without allocating the decoded bytes. In both routes a blank
    /// fileName becomes "profile-picture".
    /// </summary>
    public async Task<BridgeInvokeResponse> SetProfilePictureAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Fail(correlationId, "Payload required.");
        }

        var handleId = ReadString(el, "handleId");
        if (!string.IsNullOrWhiteSpace(handleId))
        {
            return await SetProfilePictureFromHandleAsync(correlationId, handleId!, el, cancellationToken).ConfigureAwait(false);
        }

        if (ProfilePictureBase64ExceedsLimit(el))
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.ProfilePictureTooLarge);
        }

        // ParseBase64Payload receives the whole payload, not just the base64 property. A null or
        // zero-length result is treated as missing input.
        var bytes = Files.ClientsV2FilesService.ParseBase64Payload(payload);
        if (bytes is null || bytes.Length == 0)
        {
            return Fail(correlationId, "base64 is required.");
        }

        var fileName = ReadString(el, "fileName");
        return await SetProfilePictureCoreAsync(
            correlationId,
            bytes,
            string.IsNullOrWhiteSpace(fileName) ? "profile-picture" : fileName.Trim(),
            cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Replaces the session profile with the one the server returns and reports its picture URL,
    /// whatever value the server gave.
    /// </summary>
    public async Task<BridgeInvokeResponse> ClearProfilePictureAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        var result = await _bootstrap.Server.ClearMyProfilePictureAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        _bootstrap.Session.Data.Profile = result.Value!;
        return Ok(correlationId, new { profilePictureUrl = result.Value!.ProfilePictureUrl });
    }

    /// <summary>
    /// Opens the handle's stream, rejects it early if it is seekable and too long, and reads it
    /// with a bound. It then hands the bytes to SetProfilePictureCoreAsync. The finally block
    /// disposes the stream only when the open succeeded, and releases the handle on every exit
    /// path.
    /// </summary>
    private async Task<BridgeInvokeResponse> SetProfilePictureFromHandleAsync(
        string? correlationId,
        string handleId,
        JsonElement payload,
        CancellationToken cancellationToken)
    {
        // These start as null and false so the finally block can tell whether TryOpenAsync threw,
        // leaving nothing to dispose, or returned a result.
        Result<Stream, string>? opened = null;
        var didOpen = false;
        try
        {
            opened = await _fileHandleRegistry.TryOpenAsync(handleId, cancellationToken).ConfigureAwait(false);
            didOpen = true;
            if (opened.IsError)
            {
                // The log entry records only the failure flag and an event name. It includes
                // neither the handle id nor the error text.
                _bootstrap.Logger.LogDebugLazy(() => "Native profile-picture handle open failed", null, () => new Dictionary<string, object?>
                {
                    ["ok"] = false
                }, "clientsv2.profile.picture.handle.failed");
                // The registry derives a bridge error code from the failed open result, so the UI
                // can tell handle failures apart.
                return Fail(correlationId, opened.Error!, ClientsV2NativeFileHandleRegistry.BridgeErrorCodeForOpen(opened));
            }

            var stream = opened.Value!;
            // A quick rejection by stream length before any bytes are read. ReadBoundedAsync still
            // enforces the limit for streams that cannot seek.
            if (stream.CanSeek && stream.Length > ProfilePictureMaxBytes)
            {
                return Fail(correlationId, _bootstrap.Locales.Repo.ProfilePictureTooLarge);
            }

            var bytes = await ReadBoundedAsync(stream, cancellationToken).ConfigureAwait(false);
            // Null from ReadBoundedAsync means the limit was exceeded, which is distinct from a
            // readable but empty stream.
            if (bytes is null)
            {
                return Fail(correlationId, _bootstrap.Locales.Repo.ProfilePictureTooLarge);
            }

            if (bytes.Length == 0)
            {
                return Fail(correlationId, "Image payload is empty.");
            }

            var fileName = ReadString(payload, "fileName");
            return await SetProfilePictureCoreAsync(
                correlationId,
                bytes,
                string.IsNullOrWhiteSpace(fileName) ? "profile-picture" : fileName.Trim(),
                cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            if (didOpen && opened is { IsSuccess: true })
            {
                await opened.Value!.DisposeAsync().ConfigureAwait(false);
            }

            // Runs after disposal and on every path, including early failures and exceptions, so
            // the handle is always released.
            _fileHandleRegistry.Release(handleId);
        }
    }

    /// <summary>
    /// The shared end of both picture routes. This final size check covers the base64 route, whose
    /// earlier check bounded only the encoded text. On success the session profile is replaced and
    /// its picture URL returned.
    /// </summary>
    private async Task<BridgeInvokeResponse> SetProfilePictureCoreAsync(
        string? correlationId,
        byte[] data,
        string fileName,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (data.Length > ProfilePictureMaxBytes)
        {
            return Fail(correlationId, _bootstrap.Locales.Repo.ProfilePictureTooLarge);
        }

        var result = await _bootstrap.Server.SetMyProfilePictureAsync(data, fileName).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        _bootstrap.Session.Data.Profile = result.Value!;
        return Ok(correlationId, new { profilePictureUrl = result.Value!.ProfilePictureUrl });
    }

    /// <summary>
    /// Uses the payload's dates only when both startDate and endDate are non-blank strings. If
    /// either is missing, the default range is used instead. Under the gate it clears the PDF
    /// cache, then streams invoices for the UTC range, caching any non-empty PDF and formatting
    /// each row for the UI.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListServiceInvoicesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        // A new date service is built and configured on each call, so the range reflects the
        // current configuration.
        var dateService = await CreateDateServiceAsync().ConfigureAwait(false);
        var startRaw = payload is { ValueKind: JsonValueKind.Object } p0
            ? ReadString(p0, "startDate")
            : null;
        var endRaw = payload is { ValueKind: JsonValueKind.Object } p1
            ? ReadString(p1, "endDate")
            : null;

        (string StartDate, string EndDate, DateTime StartUtc, DateTime EndUtc) range;
        if (string.IsNullOrWhiteSpace(startRaw) || string.IsNullOrWhiteSpace(endRaw))
        {
            range = ResolveServiceInvoiceDefaultRange(dateService);
        }
        else
        {
            var parsed = TryParseConfiguredDateRange(dateService, startRaw, endRaw, out var startLocal, out var endLocal, out var startUtc, out var endUtc, out var rangeError);
            if (!parsed)
            {
                return Fail(correlationId, rangeError ?? "Invalid date range.");
            }

            range = (startLocal, endLocal, startUtc, endUtc);
        }

        // The wait sits outside the try, so a cancelled wait never reaches Release for a gate it
        // did not acquire.
        await _serviceInvoiceListGate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            // Clearing before refilling drops PDFs from any earlier range. If the listing throws
            // partway, the cache keeps only the invoices copied so far.
            _serviceInvoicePdfs.Clear();
            var invoices = new List<object>();
            await foreach (var invoice in _bootstrap.Server.GetOrgServiceInvoices(range.StartUtc, range.EndUtc)
                               .ConfigureAwait(false))
            {
                // Cancellation is rechecked for each streamed invoice, so a long listing stops
                // between items.
                cancellationToken.ThrowIfCancellationRequested();

                var hasPdf = false;
                if (invoice.InvoicePdf is not null)
                {
                    await using var copy = new MemoryStream();
                    // Rewinds before copying so the whole PDF is captured even if the stream's
                    // position has moved.
                    invoice.InvoicePdf.Seek(0, SeekOrigin.Begin);
                    await invoice.InvoicePdf.CopyToAsync(copy, cancellationToken).ConfigureAwait(false);
                    var pdfBytes = copy.ToArray();
                    // Empty PDFs are not cached, so hasPdf stays false and a later fetch for that
                    // id fails.
                    if (pdfBytes.Length > 0)
                    {
                        _serviceInvoicePdfs[invoice.Id] = pdfBytes;
                        hasPdf = true;
                    }
                }

                // Shows the invoice date in the configured zone. If conversion fails, it falls
                // back to the UTC calendar date in the same yyyy-MM-dd form.
                var dateResult = dateService.ConvertUtcToConfigured(invoice.UtcDate);
                var dateLocal = dateResult.IsError
                    ? invoice.UtcDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : dateResult.Value!.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                invoices.Add(new
                {
                    id = invoice.Id,
                    dateLocal,
                    totalAmount = invoice.TotalAmount,
                    totalDisplay = invoice.TotalAmount.ToString("0.00", CultureInfo.InvariantCulture) + " €",
                    hasPdf
                });
            }

            return Ok(correlationId, new
            {
                startDateLocal = range.StartDate,
                endDateLocal = range.EndDate,
                invoices
            });
        }
        finally
        {
            _serviceInvoiceListGate.Release();
        }
    }

    /// <summary>
    /// Completes synchronously from the cache and makes no server call. It fails when no listing
    /// has cached this id, for example when the list has not run since the cache was last cleared
    /// or the invoice had no PDF. The id is trimmed before lookup.
    /// </summary>
    public Task<BridgeInvokeResponse> GetServiceInvoicePdfAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } el)
        {
            return Task.FromResult(Fail(correlationId, "invoiceId is required."));
        }

        var invoiceId = ReadString(el, "invoiceId")?.Trim();
        if (string.IsNullOrWhiteSpace(invoiceId))
        {
            return Task.FromResult(Fail(correlationId, "invoiceId is required."));
        }

        if (!_serviceInvoicePdfs.TryGetValue(invoiceId, out var pdfBytes) || pdfBytes.Length == 0)
        {
            return Task.FromResult(Fail(correlationId, "Invoice PDF is not available. Reload the list and try again."));
        }

        // The download name is built from the trimmed invoice id.
        return Task.FromResult(Ok(correlationId, new
        {
            contentBase64 = Convert.ToBase64String(pdfBytes),
            mimeType = "application/pdf",
            fileName = $"service-invoice-{invoiceId}.pdf"
        }));
    }

    /// <summary>
    /// ConfigureAsync must finish before any conversion methods are used, which is why this helper
    /// awaits it before returning.
    /// </summary>
    private async Task<ClientDateService> CreateDateServiceAsync()
    {
        var dateService = new ClientDateService(_bootstrap.Server, _bootstrap.Locales, _bootstrap.SharedEvents, _bootstrap.Logger);
        await dateService.ConfigureAsync().ConfigureAwait(false);
        return dateService;
    }

    /// <summary>
    /// Default range runs from the start of the current month to the end of today, both in the
    /// configured zone. Each step has a fallback. If converting now fails, UTC now is used as the
    /// local date. If the start of month fails, midnight UTC on the 1st of the current UTC month
    /// serves as both the label and the bound. If only the start-to-UTC conversion fails, midnight
    /// UTC on the 1st of that local month is used. If end of day fails, UTC now is the end.
    /// </summary>
    private static (string StartDate, string EndDate, DateTime StartUtc, DateTime EndUtc) ResolveServiceInvoiceDefaultRange(
        ClientDateService dateService)
    {
        var startLocalResult = dateService.GetStartOfMonthAsConfigured();
        var nowConfiguredResult = dateService.ConvertUtcToConfigured(DateTime.UtcNow);
        var nowConfigured = nowConfiguredResult.IsError ? DateTime.UtcNow : nowConfiguredResult.Value;
        var endUtcResult = dateService.GetEndOfDayAsUtc(nowConfigured.Year, nowConfigured.Month, nowConfigured.Day);

        string startLocalStr;
        DateTime startUtc;
        if (startLocalResult.IsError)
        {
            var fallbackStart = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1, 0, 0, 0, DateTimeKind.Utc);
            startLocalStr = fallbackStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            startUtc = fallbackStart;
        }
        else
        {
            var startLocal = startLocalResult.Value;
            startLocalStr = startLocal.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var startUtcResult = dateService.ConvertConfiguredToUtc(startLocal);
            startUtc = startUtcResult.IsError
                ? new DateTime(startLocal.Year, startLocal.Month, 1, 0, 0, 0, DateTimeKind.Utc)
                : startUtcResult.Value;
        }

        var endLocalStr = nowConfigured.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        var endUtc = endUtcResult.IsError ? DateTime.UtcNow : endUtcResult.Value;

        return (startLocalStr, endLocalStr, startUtc, endUtc);
    }

    /// <summary>
    /// Only the year, month and day of each input are used; any time part is ignored. The start
    /// becomes the start of that day and the end becomes the end of that day, both converted to UTC
    /// in the configured zone. A single-day range, with start equal to end, passes because start of
    /// day precedes end of day. The local labels are reformatted as yyyy-MM-dd.
    /// </summary>
    private static bool TryParseConfiguredDateRange(
        ClientDateService dateService,
        string startRaw,
        string endRaw,
        out string startLocal,
        out string endLocal,
        out DateTime startUtc,
        out DateTime endUtc,
        out string? error)
    {
        startLocal = string.Empty;
        endLocal = string.Empty;
        startUtc = default;
        endUtc = default;
        error = null;

        if (!DateTime.TryParse(startRaw, CultureInfo.InvariantCulture, DateTimeStyles.None, out var startDate) ||
            !DateTime.TryParse(endRaw, CultureInfo.InvariantCulture, DateTimeStyles.None, out var endDate))
        {
            error = "Invalid date.";
            return false;
        }

        var startUtcResult = dateService.GetStartOfDayAsUtc(startDate.Year, startDate.Month, startDate.Day);
        var endUtcResult = dateService.GetEndOfDayAsUtc(endDate.Year, endDate.Month, endDate.Day);
        if (startUtcResult.IsError || endUtcResult.IsError)
        {
            // Reports the start date's error first, then the end date's, then a generic message.
            error = startUtcResult.Error ?? endUtcResult.Error ?? "Invalid date range.";
            return false;
        }

        if (startUtcResult.Value! > endUtcResult.Value!)
        {
            error = "Start date must be on or before end date.";
            return false;
        }

        startLocal = startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        endLocal = endDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        startUtc = startUtcResult.Value!;
        endUtc = endUtcResult.Value!;
        return true;
    }

    /// <summary>
    /// Any user may list roles. canManage only tells the UI whether editing controls apply. Roles
    /// are ordered by name with the default string comparer, and each role is reduced to a summary.
    /// </summary>
    public async Task<BridgeInvokeResponse> ListRolesAsync(
        string? correlationId,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (_bootstrap.Session.Data.SelectedNamespace is null)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        var result = await _bootstrap.Server.GetNamespaceRolesAsync().ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        var selected = _bootstrap.Session.Data.SelectedNamespace!;
        return Ok(correlationId, new
        {
            canManage = _bootstrap.Session.IsCurrentUserNamespaceAdmin,
            namespaceName = selected.DisplayName,
            namespaceId = selected.Id.ToString(),
            roles = result.Value!.OrderBy(r => r.Name).Select(MapRoleSummary).ToList()
        });
    }

    /// <summary>
    /// Admins only. A blank or missing name becomes "Role - " followed by a new GUID, so creation
    /// never fails for lack of a name. The response is the full role detail.
    /// </summary>
    public async Task<BridgeInvokeResponse> CreateRoleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!_bootstrap.Session.IsCurrentUserNamespaceAdmin)
        {
            return Fail(correlationId, "Not authorized.");
        }

        if (_bootstrap.Session.Data.SelectedNamespace is null)
        {
            return Fail(correlationId, "No selected namespace.");
        }

        var name = payload?.TryGetProperty("name", out var el) == true
            ? el.GetString()
            : null;
        var roleName = string.IsNullOrWhiteSpace(name)
            ? $"Role - {Guid.NewGuid()}"
            : name.Trim();

        var result = await _bootstrap.Server.CreateNamespaceRoleAsync(roleName).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        return Ok(correlationId, MapRoleDetail(result.Value!));
    }

    /// <summary>
    /// Makes three server calls in order and returns the first error it meets: the user, that
    /// user's role assignments (Item1 holds the assigned role ids), and the roles of every
    /// namespace. Each role lands in exactly one of the assigned or available lists, grouped by
    /// namespace and ordered by name within each group.
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadMemberRolesAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (payload is not { ValueKind: JsonValueKind.Object } load0)
        {
            return Fail(correlationId, "userId is required.");
        }

        // The user id must be a JSON string that parses as a GUID. Numbers and other value kinds
        // are rejected.
        var userRaw = ReadString(load0, "userId");
        if (string.IsNullOrWhiteSpace(userRaw) || !Guid.TryParse(userRaw, out var userId))
        {
            return Fail(correlationId, "userId is required.");
        }

        var userResult = await _bootstrap.Server.GetOrgUserAsync(userId).ConfigureAwait(false);
        if (userResult.IsError)
        {
            return Fail(correlationId, userResult.Error!);
        }

        var assignmentsResult = await _bootstrap.Server.GetOrgMemberRolesAsync(userId).ConfigureAwait(false);
        if (assignmentsResult.IsError)
        {
            return Fail(correlationId, assignmentsResult.Error!);
        }

        var assignedIds = assignmentsResult.Value!.Item1.ToHashSet();
        var rolesResult = await _bootstrap.Server.GetAllNamespacesAvailableRolesAsync().ConfigureAwait(false);
        if (rolesResult.IsError)
        {
            return Fail(correlationId, rolesResult.Error!);
        }

        var assigned = new List<object>();
        var available = new List<object>();
        foreach (var (namespaceName, roles) in rolesResult.Value!)
        {
            foreach (var role in roles.OrderBy(r => r.Name))
            {
                var item = new
                {
                    id = role.Id.ToString(),
                    name = role.Name,
                    namespaceName,
                    memberCount = role.Members.Count
                };
                if (assignedIds.Contains(role.Id))
                {
                    assigned.Add(item);
                }
                else
                {
                    available.Add(item);
                }
            }
        }

        var user = userResult.Value!;
        return Ok(correlationId, new
        {
            user = new
            {
                id = user.Id.ToString(),
                email = user.Email ?? string.Empty,
                fullName = string.IsNullOrWhiteSpace(user.FullName) ? user.Username : user.FullName,
                username = user.Username
            },
            assigned,
            available
        });
    }

    /// <summary>
    /// No admin check is made here, so any refusal comes from the server. Note that the server call
    /// takes the role id first and the user id second.
    /// </summary>
    public async Task<BridgeInvokeResponse> AssignMemberRoleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!TryReadUserId(payload, out var userId) || !TryReadRoleId(payload, out var roleId))
        {
            return Fail(correlationId, "userId and roleId are required.");
        }

        var result = await _bootstrap.Server.AddUserToNamespaceRole(roleId, userId).ConfigureAwait(false);
        return result.IsError ? Fail(correlationId, result.Error!) : Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Mirrors AssignMemberRoleAsync with the same argument order, but removes the user from the
    /// role.
    /// </summary>
    public async Task<BridgeInvokeResponse> UnassignMemberRoleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!TryReadUserId(payload, out var userId) || !TryReadRoleId(payload, out var roleId))
        {
            return Fail(correlationId, "userId and roleId are required.");
        }

        var result = await _bootstrap.Server.RemoveUserFromNamespaceRole(roleId, userId).ConfigureAwait(false);
        return result.IsError ? Fail(correlationId, result.Error!) : Ok(correlationId, new { ok = true });
    }

    /// <summary>
    /// Looks the role up among the selected namespace's roles. No selection, a server error and an
    /// unknown id all surface as "Role not found."
    /// </summary>
    public async Task<BridgeInvokeResponse> LoadRoleDetailAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!TryReadRoleId(payload, out var roleId))
        {
            return Fail(correlationId, "roleId is required.");
        }

        var role = await TryGetRoleAsync(roleId, cancellationToken).ConfigureAwait(false);
        if (role is null)
        {
            return Fail(correlationId, "Role not found.");
        }

        return Ok(correlationId, MapRoleDetail(role));
    }

    /// <summary>
    /// Admins only. Unlike the namespace rename, the name is sent untrimmed, and the response is
    /// built from the role the server returns.
    /// </summary>
    public async Task<BridgeInvokeResponse> RenameRoleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!_bootstrap.Session.IsCurrentUserNamespaceAdmin)
        {
            return Fail(correlationId, "Not authorized.");
        }

        if (!TryReadRoleId(payload, out var roleId))
        {
            return Fail(correlationId, "roleId is required.");
        }

        // The null-forgiving access holds because TryReadRoleId returns true only for a non-null
        // payload.
        var name = ReadString(payload!.Value, "name");
        if (string.IsNullOrWhiteSpace(name))
        {
            return Fail(correlationId, "name is required.");
        }

        var result = await _bootstrap.Server.UpdateNamespaceRoleAsync(roleId, name).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        return Ok(correlationId, MapRoleDetail(result.Value!));
    }

    /// <summary>
    /// Admins only. On success it returns a flag rather than role data.
    /// </summary>
    public async Task<BridgeInvokeResponse> DeleteRoleAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!_bootstrap.Session.IsCurrentUserNamespaceAdmin)
        {
            return Fail(correlationId, "Not authorized.");
        }

        if (!TryReadRoleId(payload, out var roleId))
        {
            return Fail(correlationId, "roleId is required.");
        }

        var result = await _bootstrap.Server.DeleteNamespaceRoleAsync(roleId).ConfigureAwait(false);
        if (result.IsError)
        {
            return Fail(correlationId, result.Error!);
        }

        return Ok(correlationId, new { deleted = true });
    }

    /// <summary>
    /// Admins only. permissionType must be a JSON number that fits in Int32 and is a defined enum
    /// value. Admin is defined, so it passes this check even though the role views never list it.
    /// After the update, the role is fetched again so the response shows the full permission set as
    /// stored.
    /// </summary>
    public async Task<BridgeInvokeResponse> SetRolePermissionAsync(
        string? correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        _bootstrap.EnsureInitialized();
        cancellationToken.ThrowIfCancellationRequested();

        if (!_bootstrap.Session.IsCurrentUserNamespaceAdmin)
        {
            return Fail(correlationId, "Not authorized.");
        }

        if (!TryReadRoleId(payload, out var roleId))
        {
            return Fail(correlationId, "roleId is required.");
        }

        // The role id check above already ensured payload is non-null. This pattern binds the
        // element so the permissionType property can be read.
        if (payload is not { } roleP ||
            !roleP.TryGetProperty("permissionType", out var permTypeEl) ||
            permTypeEl.ValueKind != JsonValueKind.Number ||
            !permTypeEl.TryGetInt32(out var permTypeRaw))
        {
            return Fail(correlationId, "permissionType is required.");
        }

        if (!Enum.IsDefined(typeof(ValnoNorPermissionType), permTypeRaw))
        {
            return Fail(correlationId, "Invalid permissionType.");
        }

        var permissionType = (ValnoNorPermissionType)permTypeRaw;
        var access = ReadString(payload.Value, "access");

        VoidResult<string> permResult;
        // Access values are matched case-insensitively. "disallowed" is sent as Read with remove
        // set, and "write" as Write. Any other value, including a missing one, grants Read.
        if (string.Equals(access, "disallowed", StringComparison.OrdinalIgnoreCase))
        {
            permResult = await _bootstrap.Server.UpdateNamespaceRolePermissionAsync(
                roleId,
                permissionType,
                PermissionAccess.Read,
                remove: true).ConfigureAwait(false);
        }
        else if (string.Equals(access, "write", StringComparison.OrdinalIgnoreCase))
        {
            permResult = await _bootstrap.Server.UpdateNamespaceRolePermissionAsync(
                roleId,
                permissionType,
                PermissionAccess.Write,
                remove: false).ConfigureAwait(false);
        }
        else
        {
            permResult = await _bootstrap.Server.UpdateNamespaceRolePermissionAsync(
                roleId,
                permissionType,
                PermissionAccess.Read,
                remove: false).ConfigureAwait(false);
        }

        if (permResult.IsError)
        {
            return Fail(correlationId, permResult.Error!);
        }

        // If the re-fetch fails, the update is still done on the server, but the caller receives
        // "Role not found."
        var refreshed = await TryGetRoleAsync(roleId, cancellationToken).ConfigureAwait(false);
        if (refreshed is null)
        {
            return Fail(correlationId, "Role not found.");
        }

        return Ok(correlationId, MapRoleDetail(refreshed));
    }

    /// <summary>
    /// Fetches every role of the selected namespace and scans for the id. Null covers three cases:
    /// no selection, a server error, and an unknown id.
    /// </summary>
    private async Task<NamespaceRole?> TryGetRoleAsync(Guid roleId, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (_bootstrap.Session.Data.SelectedNamespace is null)
        {
            return null;
        }

        var rolesResult = await _bootstrap.Server.GetNamespaceRolesAsync().ConfigureAwait(false);
        if (rolesResult.IsError)
        {
            return null;
        }

        return rolesResult.Value!.FirstOrDefault(r => r.Id == roleId);
    }

    private static object MapRoleSummary(NamespaceRole role)
    {
        var writeCount = 0;
        var readCount = 0;
        // Admin is excluded from the counts, matching MapRoleDetail, which never
        // lists it. Any access other than Write is counted as read.
        foreach (var (type, access) in role.Permissions)
        {
            if (type == ValnoNorPermissionType.Admin)
            {
                continue;
            }

            if (access == PermissionAccess.Write)
            {
                writeCount++;
            }
            else
            {
                readCount++;
            }
        }

        return new
        {
            id = role.Id.ToString(),
            name = role.Name,
            memberCount = role.Members.Count,
            writePermissionCount = writeCount,
            readPermissionCount = readCount
        };
    }

    /// <summary>
    /// Lists every permission type except Admin. A type absent from the role
    /// reports "disallowed", so the UI always sees the full set.
    /// </summary>
    private static object MapRoleDetail(NamespaceRole role)
    {
        // Permissions follow the enum's declared value order, and each is sent with both its
        // numeric value and its name.
        var permissions = Enum.GetValues<ValnoNorPermissionType>()
            .Where(p => p != ValnoNorPermissionType.Admin)
            .Select(p =>
            {
                var found = role.Permissions.TryGetValue(p, out var access);
                return new
                {
                    type = (int)p,
                    name = p.ToString(),
                    access = !found ? "disallowed" : access == PermissionAccess.Write ? "write" : "read"
                };
            })
            .ToList();

        return new
        {
            id = role.Id.ToString(),
            name = role.Name,
            memberCount = role.Members.Count,
            permissions
        };
    }

    /// <summary>
    /// The id must be a JSON string. Guid.TryParse accepts its standard formats, with or without
    /// braces or hyphens.
    /// </summary>
    private static bool TryReadRoleId(JsonElement? payload, out Guid roleId)
    {
        roleId = Guid.Empty;
        if (payload is null)
        {
            return false;
        }

        var raw = ReadString(payload.Value, "roleId");
        return !string.IsNullOrWhiteSpace(raw) && Guid.TryParse(raw, out roleId);
    }

    private static bool TryReadUserId(JsonElement? payload, out Guid userId)
    {
        userId = Guid.Empty;
        if (payload is null)
        {
            return false;
        }

        var raw = ReadString(payload.Value, "userId");
        return !string.IsNullOrWhiteSpace(raw) && Guid.TryParse(raw, out userId);
    }

    /// <summary>
    /// Returns false when base64 is missing or blank, leaving the decode step to reject it. The
    /// bound is the encoded size of the byte limit plus 128 characters of slack: ((8,388,608 + 2) /
    /// 3) * 4 + 128 = 2,796,203 * 4 + 128 = 11,184,940 characters.
    /// </summary>
    private static bool ProfilePictureBase64ExceedsLimit(JsonElement el)
    {
        if (!el.TryGetProperty("base64", out var b64El) || b64El.ValueKind != JsonValueKind.String)
        {
            return false;
        }

        var raw = b64El.GetString();
        if (string.IsNullOrWhiteSpace(raw))
        {
            return false;
        }

        const int maxEncodedLength = ((ProfilePictureMaxBytes + 2) / 3) * 4 + 128;
        return raw.Length > maxEncodedLength;
    }

    /// <summary>
    /// Returns null when the content exceeds the limit; otherwise returns a new array. A
    /// MemoryStream with an exposed buffer is copied directly, taking all bytes written from its
    /// origin regardless of its current position. Any other stream is read in 64 KiB chunks.
    /// </summary>
    private static async Task<byte[]?> ReadBoundedAsync(Stream stream, CancellationToken cancellationToken)
    {
        if (stream.CanSeek && stream.Length > ProfilePictureMaxBytes)
        {
            return null;
        }

        if (stream is MemoryStream ms && ms.TryGetBuffer(out var buffer))
        {
            if (buffer.Count > ProfilePictureMaxBytes)
            {
                return null;
            }

            var copy = new byte[buffer.Count];
            buffer.CopyTo(copy);
            return copy;
        }

        // Pre-sizes the copy for seekable streams, capped at the limit, so the cast to int cannot
        // overflow. Other streams start at 64 KiB and grow as needed.
        var capacity = stream.CanSeek
            ? (int)Math.Min(stream.Length, ProfilePictureMaxBytes)
            : 64 * 1024;
        using var copyStream = new MemoryStream(capacity);
        var chunk = new byte[64 * 1024];
        // Reading up to one byte past the limit separates exactly-at-limit from over-limit. A 9
        // MiB stream that cannot seek stops after 8,388,609 bytes and returns null.
        var remaining = ProfilePictureMaxBytes + 1;
        while (remaining > 0)
        {
            var read = await stream.ReadAsync(chunk.AsMemory(0, Math.Min(chunk.Length, remaining)), cancellationToken).ConfigureAwait(false);
            if (read == 0)
            {
                break;
            }

            copyStream.Write(chunk, 0, read);
            remaining -= read;
        }

        if (copyStream.Length > ProfilePictureMaxBytes)
        {
            return null;
        }

        return copyStream.ToArray();
    }

    /// <summary>
    /// Returns null for a missing property or any non-string value, including JSON null, so callers
    /// can fall back with ?? or treat the value as absent.
    /// </summary>
    private static string? ReadString(JsonElement el, string property)
    {
        if (!el.TryGetProperty(property, out var p) || p.ValueKind != JsonValueKind.String)
        {
            return null;
        }

        return p.GetString();
    }

    /// <summary>
    /// Serializes the anonymous payload with the bridge's shared JSON options, so property naming
    /// matches every other bridge response.
    /// </summary>
    private static BridgeInvokeResponse Ok(string? correlationId, object payload) =>
        new(
            CorrelationId: correlationId,
            Ok: true,
            Payload: JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options),
            Error: null,
            ErrorCode: null);

    /// <summary>
    /// errorCode is optional. In this class it is set only when opening a native file handle fails.
    /// </summary>
    private static BridgeInvokeResponse Fail(string? correlationId, string error, string? errorCode = null) =>
        new(
            CorrelationId: correlationId,
            Ok: false,
            Payload: null,
            Error: error,
            ErrorCode: errorCode);
}
