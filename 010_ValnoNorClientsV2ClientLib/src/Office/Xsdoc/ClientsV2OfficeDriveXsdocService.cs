/*
 * Connects the editor page to the document RPC client. Most public methods check the login and the
 * selected namespace, read a 24-hex-digit file id from the JSON payload, call the RPC and wrap the
 * result in a BridgeInvokeResponse keyed by the correlation id. A write open whose lease was
 * granted creates a WriteSession, which is stored under `_gate` by file id. The session pairs an
 * XsdocOutbox, which sends edits through SendBatchAsync, with a renewal loop that CloseSession
 * cancels. Exports, copies, flushes and releases first wait, within FlushTimeout, for that outbox
 * to go idle. One watch at a time streams shard events through WatchPump, which orders ops, fills
 * gaps and publishes them as `office.drive.xsdoc.changed` pushes.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using ValnoNor.ClientsV2.ClientLib.Office;
using ValnoNor.ClientsV2.ClientLib.Bridge;
using ValnoNor.ClientsV2.ClientLib.DataExport;
using ValnoNor.Office.Xsdoc.Export;
using ValnoNor.Office.Xsdoc.Format;
using ValnoNor.Office.Xsdoc.Model;
using ValnoNor.Office.Xsdoc.Parsing;
using ValnoNor.Office.Xsdoc.Serialization;
using ValnoNor.Office.Xsdoc.Sync;
using ValnoNor.Office.Xsdoc.Types;
using ValnoNor.Office.Xsdoc.Validation;
using ValnoNor.ClientsV2.ClientLib.Native;
using ValnoNor.Proto;
using ValnoNor.ClientsV2.UiBridge;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.ClientLib.Office.Xsdoc;

//
// Native host behind the xsdoc editor. It is the only thing in the process that speaks
// the document gRPC service, so tokens and hub credentials never reach the page.
//
// A document is edited under a write lease. Every edit goes to `ApplyAsync` through an
// `XsdocOutbox`; this host keeps the lease alive, tracks the acknowledged version and the
// last status, and surfaces it to the page from three places: the `status` call, the
// `office.drive.xsdoc.changed` push for its own saves, and the shard stream for
// everybody else's. Opening for read never takes the lease and never renews it.
//
public sealed class ClientsV2OfficeDriveXsdocService : IDisposable
{
	//
	// Interval between lease renewals.
	//
	private static readonly TimeSpan DefaultRenewInterval = TimeSpan.FromSeconds(20);

	//
	// Upper bound for waiting on an in-flight or queued edit on the read-control
	// requests. Reading the document or releasing the lease must not hang behind a save.
	//
	private static readonly TimeSpan FlushTimeout = TimeSpan.FromSeconds(10);

	//
	// Protocol version sent with every document request.
	//
	private const int DriveXsdocProtocolVersion = 1;

	//
	// Consecutive transient renewal failures tolerated before the service gives up on
	// being the writer.
	//
	private const int MaxTransientRenewFailures = 5;

	//
	// Error code reported when a new copy could not take the write lease.
	//
	private const string DriveLeaseLostCode = "XSDOC_LEASE_LOST";

	//
	// Error code for an edit on a document this service has no write lease for.
	//
	public const string NotOpenCode = "XSDOC_NOT_OPEN";
	/// <summary>
	/// Codes attached to export failures. ExportFailureCode and ExportErrorCode turn debug codes
	/// from the RPC and from the export target into these strings.
	/// </summary>
	public const string ExportTargetInvalidCode = "XSDOC_EXPORT_TARGET_INVALID";
	public const string ExportTargetUnavailableCode = "XSDOC_EXPORT_TARGET_UNAVAILABLE";
	public const string ExportSaveFailedCode = "XSDOC_EXPORT_SAVE_FAILED";
	public const string ExportRateLimitedCode = "XSDOC_EXPORT_RATE_LIMITED";
	public const string ExportCompileFailedCode = "XSDOC_EXPORT_COMPILE_FAILED";
	public const string ExportBusyCode = "XSDOC_EXPORT_BUSY";

	//
	// Event kind published for save status changes.
	//
	public const string SaveStatusKind = "saveStatus";

	/// <summary>
	/// Supplies the logger, the push hub, the login session with its selected namespace, and the
	/// locale strings used for the not-logged-in error.
	/// </summary>
	private readonly ClientsV2ClientBootstrap _bootstrap;
	/// <summary>
	/// The public constructor builds this client from a delegate that reads
	/// `bootstrap.OfficeDrive`, rather than from the value that property has at construction time.
	/// </summary>
	private readonly IXsdocDriveRpc _rpc;
	private readonly IPdfPreviewHost _pdfPreview;
	/// <summary>
	/// Stays null when no picker is given, and the PDF and Word exports then treat the save dialog
	/// as unavailable.
	/// </summary>
	private readonly INativeFilePicker? _savePicker;
	private readonly IClientsV2ExportFileSinkFactory? _exportFileSinkFactory;
	private readonly INativeFileShareHost _fileShareHost;
	/// <summary>
	/// When null, the renewal loop uses Task.Delay. The same value is also passed to every outbox
	/// this service creates.
	/// </summary>
	private readonly Func<TimeSpan, CancellationToken, Task>? _delay;
	/// <summary>
	/// Wait before each renewal, including the first one, so a new session is first renewed one
	/// interval after it opens.
	/// </summary>
	private readonly TimeSpan _renewInterval;
	/// <summary>
	/// A random GUID in 32-hex-digit "N" form, generated once per instance. It goes with open and
	/// apply requests, and the watch code compares it with event actor ids to set `fromThisClient`.
	/// </summary>
	private readonly string _clientId;
	/// <summary>
	/// Guards `_sessions`, `_watchCts`, `_watchFileId` and `_disposed`. No await happens while it
	/// is held; every RPC, cancellation and disposal runs after the lock is released.
	/// </summary>
	private readonly object _gate = new();
	/// <summary>
	/// Holds at most one session per file id: OpenAsync closes any existing session before
	/// StartSession stores a new one. File ids are compared ordinally, so letter case matters.
	/// </summary>
	private readonly Dictionary<string, WriteSession> _sessions = new(StringComparer.Ordinal);

	/// <summary>
	/// Token source of the single active watch. It is cleared by UnwatchInternal, or by the watch
	/// task's finally block when it still refers to that task's own source.
	/// </summary>
	private CancellationTokenSource? _watchCts;
	private string? _watchFileId;
	private bool _disposed;

	/// <summary>
	/// Uses the default renewal interval and the default delay, and builds the RPC client over the
	/// bootstrap's office drive.
	/// </summary>
	public ClientsV2OfficeDriveXsdocService(
		ClientsV2ClientBootstrap bootstrap,
		IPdfPreviewHost? pdfPreview = null,
		INativeFilePicker? savePicker = null,
		IClientsV2ExportFileSinkFactory? exportFileSinkFactory = null,
		INativeFileShareHost? fileShareHost = null)
		: this(
			bootstrap,
			new OfficeXsdocDriveRpc(() => bootstrap.OfficeDrive),
			delay: null,
			renewInterval: null,
			pdfPreview: pdfPreview,
			savePicker: savePicker,
			exportFileSinkFactory: exportFileSinkFactory,
			fileShareHost: fileShareHost)
	{
	}

	/// <summary>
	/// Lets the RPC client, the delay function and the renewal interval be injected. Missing
	/// preview and share hosts are replaced with Unsupported implementations, so later code can
	/// test `IsAvailable` without null checks, while the save picker and the sink factory stay
	/// nullable.
	/// </summary>
	internal ClientsV2OfficeDriveXsdocService(
		ClientsV2ClientBootstrap bootstrap,
		IXsdocDriveRpc rpc,
		Func<TimeSpan, CancellationToken, Task>? delay,
		TimeSpan? renewInterval,
		IPdfPreviewHost? pdfPreview = null,
		INativeFilePicker? savePicker = null,
		IClientsV2ExportFileSinkFactory? exportFileSinkFactory = null,
		INativeFileShareHost? fileShareHost = null)
	{
		_bootstrap = bootstrap;
		_rpc = rpc;
		_delay = delay;
		_renewInterval = renewInterval ?? DefaultRenewInterval;
		_pdfPreview = pdfPreview ?? new UnsupportedPdfPreviewHost();
		_savePicker = savePicker;
		_exportFileSinkFactory = exportFileSinkFactory;
		_fileShareHost = fileShareHost ?? new UnsupportedNativeFileShareHost();
		_clientId = Guid.NewGuid().ToString("N");
	}

	internal string ClientId => _clientId;

	//
	// Returns the element vocabulary the editor offers. Reading it never opens a request.
	//
	public BridgeInvokeResponse GetVocabulary(string correlationId)
	{
		// The vocabulary is serialized with the generated XsdocJsonContext, then embedded in a
		// payload that the bridge options serialize.
		return Ok(correlationId, new { vocabulary = SerializeVocabulary() });
	}

	//
	// Creates an xsdoc file, optionally in a given directory (by id or by path) and
	// with a given name stem.
	//
	public async Task<BridgeInvokeResponse> CreateAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		// Fails when there is no bearer token or no non-empty selected namespace. The failure
		// response comes back through `fail`.
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		var request = new CreateXsdocFileMessage { NamespaceId = namespaceId.ToString(), ProtocolVersion = DriveXsdocProtocolVersion };
		// Without an object payload, the file is created with nothing but the namespace and
		// protocol version, and the server picks the location and the name.
		if (payload is { ValueKind: JsonValueKind.Object } element)
		{
			var directoryId = ReadString(element, "directoryId");
			if (!string.IsNullOrEmpty(directoryId))
			{
				// A directoryId that is present but not 24 hex digits fails the whole call rather
				// than being ignored. An empty string counts as absent.
				if (!IsDriveId(directoryId))
				{
					return Fail(correlationId, "directoryId is invalid.");
				}

				request.DirectoryId = directoryId;
			}

			// directoryPath is added even when directoryId was also given. Entries that are not
			// strings, and empty strings, are skipped: ["a", 3, "", "b"] sends the path a, b.
			if (element.TryGetProperty("directoryPath", out var pathElement) && pathElement.ValueKind == JsonValueKind.Array)
			{
				foreach (var part in pathElement.EnumerateArray())
				{
					if (part.ValueKind != JsonValueKind.String)
					{
						continue;
					}

					var segment = part.GetString();
					if (!string.IsNullOrEmpty(segment))
					{
						request.DirectoryPath.Add(segment);
					}
				}
			}

			// The stem is trimmed, so a stem of only spaces is left out and the server chooses the
			// name.
			var stem = ReadString(element, "stem")?.Trim();
			if (!string.IsNullOrEmpty(stem))
			{
				request.Stem = stem;
			}
		}

		// Failure comes in two layers. A transport error carries only a message and goes to Fail;
		// a server refusal carries Meta and an error message and goes to FailServer, which adds
		// the code and details.
		var created = await _rpc.CreateAsync(request, cancellationToken).ConfigureAwait(false);
		if (created.IsError)
		{
			return Fail(correlationId, created.Error!);
		}

		var reply = created.Value!;
		if (reply.Meta is { IsError: true })
		{
			return FailServer(correlationId, reply.Meta, reply.Error);
		}

		return Ok(correlationId, new { file = ClientsV2OfficeDriveService.MapFile(reply.File), version = reply.Version });
	}

	//
	// Loads the source, parses it and, for a write whose lease was granted, starts a
	// write session. `fileId` is required; `mode` is `"write"` or anything else for read.
	//
	public async Task<BridgeInvokeResponse> OpenAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		// TryReadFileId has already required an object payload. The mode is compared without
		// regard to case, so "Write" also asks for the lease, and a missing or unknown mode opens
		// read-only.
		var write = payload is { ValueKind: JsonValueKind.Object } element
			&& string.Equals(ReadString(element, "mode"), "write", StringComparison.OrdinalIgnoreCase);

		// The client id is sent on read opens too, so the server sees the same client for reads
		// and writes.
		var opened = await _rpc.OpenAsync(new OpenXsdocMessage
		{
			NamespaceId = namespaceId.ToString(),
			FileId = fileId,
			Mode = write ? XsdocOpenModeMessage.Write : XsdocOpenModeMessage.Read,
			ClientId = _clientId,
			ProtocolVersion = DriveXsdocProtocolVersion
		}, cancellationToken).ConfigureAwait(false);

		if (opened.IsError)
		{
			return Fail(correlationId, opened.Error!);
		}

		var reply = opened.Value!;
		// Returning here, before the previous session is closed below, leaves an existing write
		// session for the same file untouched when the reopen fails.
		if (reply.Meta is { IsError: true })
		{
			return FailServer(correlationId, reply.Meta, reply.Error);
		}

		// Re-opening the same document closes the previous session and cancels its
		// renewal loop, so one document never has two holders of one lease.
		CloseSession(fileId);

		// This local parse supplies the returned `model`. It also supplies the fallback
		// diagnostics when the server sends none.
		var parsed = XsdocValidator.ValidateSource(reply.Source);
		// Writing needs four things together: write was requested, the server did not mark the
		// reply read-only, the lease belongs to this caller, and the lease id is non-empty. If
		// another client holds the lease, for example, LeaseHeldByCaller is false and the page
		// gets "readOnly" with no session.
		var holding = write && !reply.ReadOnly && reply.LeaseHeldByCaller && reply.Lease?.LeaseId is { Length: > 0 };
		var status = "readOnly";
		if (holding)
		{
			// The reported status is the new outbox's initial status, read immediately after the
			// session is registered.
			status = StartSession(namespaceId, fileId, reply.Lease!.LeaseId, reply.Source, reply.Version).Outbox.Status;
		}

		// `diagnostics` prefers the server's diagnostics and falls back to the local
		// parse result when the server reported none.
		return Ok(
			correlationId,
			new
			{
				file = ClientsV2OfficeDriveService.MapFile(reply.File),
				source = reply.Source,
				version = reply.Version,
				sourceSha256 = reply.SourceSha256,
				readOnly = !holding,
				lease = MapLease(reply.Lease),
				leaseHeld = holding,
				diagnostics = MapDiagnostics(reply.Diagnostics, parsed),
				formatVersion = reply.FormatVersion,
				model = parsed.IsValid ? SerializeModel(parsed) : (JsonElement?)null,
				status,
				clientId = _clientId,
				pdfExportAvailable = reply.PdfExportAvailable
			});
	}

	//
	// Validates an editor model tree and hands the canonical source to the outbox.
	// Rejected models are reported inline and never reach the network.
	//
	public BridgeInvokeResponse ApplyModel(string correlationId, JsonElement? payload)
	{
		// The payload must be an object whose `model` is a JSON object. An array or a string under
		// `model` gets the same "required" failure as a missing one.
		if (!TryReadFileId(payload, out var fileId) || payload is not { } element
			|| !element.TryGetProperty("model", out var model) || model.ValueKind != JsonValueKind.Object)
		{
			return Fail(correlationId, "fileId and model are required.");
		}

		// The session is checked before the model is validated, so even a valid model is refused
		// with NotOpenCode when the file was opened only for reading.
		var session = GetSession(fileId);
		if (session is null)
		{
			return Fail(correlationId, "The document is not open for writing.", NotOpenCode);
		}

		// The model is validated from its raw JSON text. The validator yields canonical source,
		// which is both what the outbox sends and what the page gets back to adopt.
		var validated = XsdocValidator.ValidateModelJson(model.GetRawText());
		if (!validated.IsSuccess)
		{
			return FailDiagnostic(correlationId, validated.Error!);
		}

		// Submit only queues the edit. The status in the reply is read just after submission and
		// does not mean the server has acknowledged the edit.
		session.Outbox.Submit(validated.Value!.Source);
		return Ok(correlationId, new { source = validated.Value.Source, status = session.Outbox.Status });
	}

	//
	// Normalises and validates whole-source text and hands it to the outbox.
	//
	public BridgeInvokeResponse ApplySource(string correlationId, JsonElement? payload)
	{
		// `source` must be a JSON string. An empty string passes this check and goes on to
		// validation.
		if (!TryReadFileId(payload, out var fileId) || payload is not { } element || ReadString(element, "source") is not { } raw)
		{
			return Fail(correlationId, "fileId and source are required.");
		}

		var session = GetSession(fileId);
		if (session is null)
		{
			return Fail(correlationId, "The document is not open for writing.", NotOpenCode);
		}

		// Normalising happens before parsing, so the diagnostic positions and the submitted text
		// both refer to the normalised text, not to the raw upload.
		var normalized = XsdocFormat.NormalizeUpload(raw);
		var parsed = XsdocValidator.ValidateSource(normalized);
		if (!parsed.IsValid)
		{
			// Invalid source is a successful call with `valid = false`. Nothing is submitted, and
			// with no server diagnostics passed in, only the local parse diagnostics are returned.
			return Ok(correlationId, new { valid = false, diagnostics = MapDiagnostics(null, parsed), status = session.Outbox.Status });
		}

		session.Outbox.Submit(normalized);
		return Ok(
			correlationId,
			new
			{
				valid = true,
				diagnostics = Array.Empty<object>(),
				model = SerializeModel(parsed),
				status = session.Outbox.Status
			});
	}

	//
	// Reads the page's view of the save gate without waiting for anything.
	//
	public BridgeInvokeResponse GetStatus(string correlationId, JsonElement? payload)
	{
		// This call checks neither the login nor the namespace; it reports local session state
		// only.
		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		var session = GetSession(fileId);
		// Without a session the reply is the same fixed read-only shape that FlushAsync returns.
		return Ok(correlationId, session is null
			? new { hasLease = false, status = "readOnly", hasUnsavedChanges = false }
			: StatusPayload(session));
	}

	//
	// Waits, for at most the flush timeout, until pending edits are idle and reports
	// the state.
	//
	public async Task<BridgeInvokeResponse> FlushAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		var session = GetSession(fileId);
		if (session is null)
		{
			return Ok(correlationId, new { hasLease = false, status = "readOnly", hasUnsavedChanges = false });
		}

		// A flush that is still running after FlushTimeout does not fail. The reply then shows
		// whatever status the outbox has, possibly still unsaved. Cancelling the caller's token
		// throws instead.
		await WaitIdleAsync(session, cancellationToken).ConfigureAwait(false);
		return Ok(correlationId, StatusPayload(session));
	}

	//
	// Flushes pending edits, closes the write session and releases the lease. Reports
	// whether unsaved changes were left behind.
	//
	public async Task<BridgeInvokeResponse> ReleaseAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		// Without a session no RPC is sent and `released` is false. This covers read-only opens,
		// which never held a lease.
		var session = GetSession(fileId);
		if (session is null)
		{
			return Ok(correlationId, new { released = false });
		}

		// Queued edits get up to FlushTimeout to reach the server under the lease before it is
		// given up.
		await WaitIdleAsync(session, cancellationToken).ConfigureAwait(false);
		// Read before CloseSession disposes the outbox, so the reply can say whether edits were
		// left unsent.
		var unsaved = session.Outbox.HasUnsavedChanges;
		// The local session is removed and its renewal cancelled before the release RPC. If that
		// RPC fails, the document is still no longer writable here.
		CloseSession(fileId);

		// Uses the namespace stored in the session at open time. ReleaseAsync does not resolve the
		// namespace again.
		var released = await _rpc.ReleaseAsync(new ReleaseXsdocLeaseMessage
		{
			NamespaceId = session.NamespaceId.ToString(),
			FileId = fileId,
			LeaseId = session.LeaseId
		}, cancellationToken).ConfigureAwait(false);

		if (released.IsError)
		{
			return Fail(correlationId, released.Error!);
		}

		if (released.Value!.Meta is { IsError: true })
		{
			return FailServer(correlationId, released.Value.Meta, released.Value.Error);
		}

		return Ok(correlationId, new { released = true, unsavedChanges = unsaved });
	}

	//
	// Exports the committed document as plain text or TeX. Without a `saveMode` the
	// text is returned to the page with a suggested file name; with one it is written
	// to the export target. Pending edits are flushed before the head is read.
	//
	public Task<BridgeInvokeResponse> ExportTextAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		// Plain text comes from ExtractText, which canonicalises the source before extracting from
		// the parsed model.
		return ExportLocalAsync(
			correlationId,
			payload,
			extension: "txt",
			render: ExtractText,
			cancellationToken);
	}

	public Task<BridgeInvokeResponse> ExportTexAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		// TeX output comes straight from the standalone writer working on the head source.
		return ExportLocalAsync(
			correlationId,
			payload,
			extension: "tex",
			render: static source => XsdocStandaloneTexWriter.Write(source),
			cancellationToken);
	}

	/// <summary>
	/// Shared body of the text and TeX exports. `render` turns the head source into text or a
	/// diagnostic; `extension` sets the suggested name, the target's file type and the MIME type.
	/// </summary>
	private async Task<BridgeInvokeResponse> ExportLocalAsync(
		string correlationId,
		JsonElement? payload,
		string extension,
		Func<string, XsdocOutcome<string>> render,
		CancellationToken cancellationToken)
	{
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		// Waits, within FlushTimeout, for this client's open session of the file before reading
		// the head.
		var head = await HeadForExportAsync(namespaceId, fileId, cancellationToken).ConfigureAwait(false);
		if (head.IsError)
		{
			return Fail(correlationId, head.Error!);
		}

		if (head.Value!.Meta is { IsError: true })
		{
			// The server's own refusal is forwarded unchanged.
			return FailServer(correlationId, head.Value.Meta, head.Value.Error);
		}

		// The render works on the server's head source, not on the local outbox text, so only
		// edits that were flushed appear in the export.
		var rendered = render(head.Value.Source);
		if (!rendered.IsSuccess)
		{
			// A render diagnostic refuses the whole export.
			return FailDiagnostic(correlationId, rendered.Error!);
		}

		// Without a save mode, the text is returned inline. A head file named "Report.xsdoc" gives
		// the suggested name "Report.txt" or "Report.tex".
		if (!HasSaveMode(payload))
		{
			return Ok(
				correlationId,
				new { text = rendered.Value, suggestedFileName = ExportFileName(head.Value, extension) });
		}

		// Encoding.UTF8.GetBytes writes no byte-order mark, so the file holds only the encoded
		// text.
		var bytes = Encoding.UTF8.GetBytes(rendered.Value!);
		// Only "txt" and "tex" reach this method, so any extension other than "txt" gets the TeX
		// MIME type.
		return await WriteExportAsync(
				correlationId,
				payload,
				extension,
				"." + extension,
				extension == "txt" ? "text/plain" : "application/x-tex",
				async (destination, token) =>
				{
					await destination.WriteAsync(bytes, token).ConfigureAwait(false);
					return VoidResult<string>.Success;
				},
				cancellationToken)
			.ConfigureAwait(false);
	}

	//
	// Renders the document to PDF. With a `saveMode` the PDF goes to the export target.
	// Otherwise it is written to `savePath` (an absolute `.pdf` path), to a path picked in
	// the save dialog when no preview host is available, or handed to the preview host.
	// Cancelling the dialog reports `saved = false`, not an error.
	//
	public async Task<BridgeInvokeResponse> ExportPdfAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		// In save mode, the RPC streams the PDF straight into the export target with no local
		// buffer, and no path checks or dialog apply.
		if (HasSaveMode(payload))
		{
			return await WriteExportAsync(
					correlationId,
					payload,
					"pdf",
					".pdf",
					"application/pdf",
					(destination, token) => _rpc.ExportPdfAsync(
						new ExportXsdocPdfMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
						destination,
						token),
					cancellationToken)
				.ConfigureAwait(false);
		}

		var savePath = payload is { ValueKind: JsonValueKind.Object } element
			? ReadString(element, "savePath")
			: null;

		// Without a path, a preview host or a save dialog there is nowhere to put the
		// PDF; this is decided before downloading it.
		if (string.IsNullOrWhiteSpace(savePath) && !_pdfPreview.IsAvailable && _savePicker is null)
		{
			return Fail(correlationId, "Saving a PDF needs a path on this device.");
		}

		if (!string.IsNullOrWhiteSpace(savePath))
		{
			// The given path is checked before anything is downloaded, so a bad path costs no
			// render.
			if (!IsAllowedScriptSavePath(savePath, ".pdf"))
			{
				return Fail(correlationId, "savePath must be an absolute path to a .pdf file.");
			}

			// GetFullPath resolves relative segments: "C:\a\..\b.pdf" becomes "C:\b.pdf". The
			// extension was checked on the path as given.
			savePath = Path.GetFullPath(savePath);
		}

		// The whole PDF is held in memory as a byte array, because it may be written to a file or
		// passed to the preview host.
		var pdf = await DownloadPdfAsync(namespaceId, fileId, cancellationToken).ConfigureAwait(false);
		if (pdf.IsError)
		{
			return Fail(correlationId, pdf.Error!);
		}

		// Pick a destination only after a successful render. An empty result means
		// cancellation; paths must be absolute.
		if (string.IsNullOrWhiteSpace(savePath) && !_pdfPreview.IsAvailable)
		{
			// The suggested name is the file id plus ".pdf", not the document's display name. The
			// earlier guard ensures the picker is present when this branch runs.
			var dialogSavePath = await _savePicker!.PickSaveFileAsync(
					"Save PDF",
					fileId + ".pdf",
					ClientsV2NativeFileFilters.PdfSaveFilters,
					cancellationToken)
				.ConfigureAwait(false);
			if (string.IsNullOrWhiteSpace(dialogSavePath))
			{
				return Ok(correlationId, new { saved = false });
			}

			if (!Path.IsPathFullyQualified(dialogSavePath))
			{
				return Fail(correlationId, "The PDF could not be saved.");
			}

			savePath = Path.GetFullPath(dialogSavePath);
			// A picked path without the extension gets it appended: "C:\out\report" becomes
			// "C:\out\report.pdf", while "C:\out\report.PDF" is kept as it is.
			if (!string.Equals(Path.GetExtension(savePath), ".pdf", StringComparison.OrdinalIgnoreCase))
			{
				savePath += ".pdf";
			}
		}

		// Reaching here with no path means the preview host is available. The order of branches
		// gives an explicit path precedence over the preview, and the dialog is used only when
		// there is no preview.
		if (string.IsNullOrWhiteSpace(savePath))
		{
			var previewSaved = await _pdfPreview.SaveToFileAsync(pdf.Value!, fileId + ".pdf", cancellationToken)
				.ConfigureAwait(false);
			return previewSaved.IsError
				? Fail(correlationId, previewSaved.Error!)
				: Ok(correlationId, new { saved = true });
		}

		// Writes through a sibling ".part" file. An I/O or permission failure turns into this
		// generic message.
		if (!await TryWriteFileAtomicAsync(savePath, pdf.Value!, cancellationToken).ConfigureAwait(false))
		{
			return Fail(correlationId, "The PDF could not be saved.");
		}

		return Ok(correlationId, new { saved = true });
	}

	//
	// Renders the committed document as a Word `.docx`. With a `saveMode` it goes to the
	// export target; otherwise it is written to `savePath` (an absolute `.docx` path) or
	// to a path picked in the save dialog. Render warnings are returned with the reply.
	//
	public async Task<BridgeInvokeResponse> ExportDocxAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		if (HasSaveMode(payload))
		{
			// The lambda below fills this variable, and only after the RPC succeeds, so it stays
			// null when the export fails.
			IReadOnlyList<string>? saveModeWarnings = null;
			var saved = await WriteExportAsync(
					correlationId,
					payload,
					"docx",
					".docx",
					"application/vnd.openxmlformats-officedocument.wordprocessingml.document",
					async (destination, token) =>
					{
						var written = await _rpc.ExportDocxAsync(
								new ExportXsdocDocxMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
								destination,
								token)
							.ConfigureAwait(false);
						if (written.IsError)
						{
							return new VoidResult<string>(written.Error!, written.DebugCode);
						}

						saveModeWarnings = written.Value;
						return VoidResult<string>.Success;
					},
					cancellationToken)
				.ConfigureAwait(false);
			// A failed export, or a success with no warnings, passes on the reply from
			// WriteExportAsync unchanged. Only a success with warnings builds a new reply that
			// carries them.
			if (!saved.Ok || saveModeWarnings is not { Count: > 0 })
			{
				return saved;
			}

			return Ok(correlationId, new { saved = true, warnings = saveModeWarnings });
		}

		var savePath = payload is { ValueKind: JsonValueKind.Object } element
			? ReadString(element, "savePath")
			: null;

		// The save dialog is only used when there is no path and no preview host;
		// this is decided before the document is downloaded.
		var useDialog = string.IsNullOrWhiteSpace(savePath) && !_pdfPreview.IsAvailable && _savePicker is not null;
		if (string.IsNullOrWhiteSpace(savePath) && !useDialog)
		{
			return Fail(correlationId, "Saving a Word document needs a path on this device.");
		}

		if (!string.IsNullOrWhiteSpace(savePath))
		{
			if (!IsAllowedScriptSavePath(savePath, ".docx"))
			{
				return Fail(correlationId, "savePath must be an absolute path to a .docx file.");
			}

			savePath = Path.GetFullPath(savePath);
		}

		// The whole document is buffered in memory and copied to an array for the atomic write.
		// The stream is disposed when the method returns.
		using var buffer = new MemoryStream();
		var downloaded = await _rpc.ExportDocxAsync(
				new ExportXsdocDocxMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
				buffer,
				cancellationToken)
			.ConfigureAwait(false);
		if (downloaded.IsError)
		{
			return Fail(correlationId, downloaded.Error!);
		}

		// Pick a destination only after a successful render. An empty result means
		// cancellation; paths must be absolute.
		if (useDialog)
		{
			// As with the PDF, the suggested name is built from the file id.
			var dialogSavePath = await _savePicker!.PickSaveFileAsync("Save Word document", fileId + ".docx", ClientsV2NativeFileFilters.DocxSaveFilters, cancellationToken).ConfigureAwait(false);
			if (string.IsNullOrWhiteSpace(dialogSavePath))
			{
				return Ok(correlationId, new { saved = false });
			}

			if (!Path.IsPathFullyQualified(dialogSavePath))
			{
				return Fail(correlationId, "The Word document could not be saved.");
			}

			savePath = Path.GetFullPath(dialogSavePath);
			// A picked path without ".docx" gets it appended; letter case is ignored in the check.
			if (!string.Equals(Path.GetExtension(savePath), ".docx", StringComparison.OrdinalIgnoreCase))
			{
				savePath += ".docx";
			}
		}

		// An unwritable target or a missing parent folder is an error, not success.
		if (!await TryWriteFileAtomicAsync(savePath!, buffer.ToArray(), cancellationToken).ConfigureAwait(false))
		{
			return Fail(correlationId, "The Word document could not be saved.");
		}

		// Any render warnings from the RPC are returned next to `saved` even on this path, where
		// the list may be empty.
		return Ok(correlationId, new { saved = true, warnings = downloaded.Value });
	}

	// True when the payload names a non-empty `saveMode`.
	private static bool HasSaveMode(JsonElement? payload)
	{
		// Only a non-blank JSON string counts. A number or "  " as saveMode sends the export down
		// the path, preview or inline branch instead.
		if (payload is { ValueKind: JsonValueKind.Object } element
			&& element.TryGetProperty("saveMode", out var mode)
			&& mode.ValueKind == JsonValueKind.String)
		{
			return !string.IsNullOrWhiteSpace(mode.GetString());
		}

		return false;
	}

	//
	// Opens the export target named by the payload's save fields, lets `produce` write
	// the rendered artifact into it and completes it. A failure is mapped to an export
	// error code; cancellation discards the partial output.
	//
	private async Task<BridgeInvokeResponse> WriteExportAsync(
		string correlationId,
		JsonElement? payload,
		string format,
		string extension,
		string mime,
		Func<Stream, CancellationToken, Task<VoidResult<string>>> produce,
		CancellationToken cancellationToken)
	{
		// Reads the save mode, the host name, the request id and the declared channel from the
		// payload. Any failure here is reported as an invalid target before anything is logged or
		// rendered.
		if (!ClientsV2DataExportSaveTarget.TryRead(
				payload,
				out var saveMode,
				out var hostName,
				out var requestId,
				out var declaredChannel))
		{
			return Fail(correlationId, "The export target is not valid.", ExportTargetInvalidCode);
		}

		// An optional file name for the target. It is read with ReadString, so a value that is not
		// a string counts as missing.
		var fileName = payload is { ValueKind: JsonValueKind.Object } element
			? ReadString(element, "fileName")
			: null;
		_bootstrap.Logger.LogDebugLazy(
			() => "xsdoc export start",
			null,
			() => new Dictionary<string, object?>
			{
				["correlationId"] = correlationId,
				["format"] = format,
				["saveMode"] = saveMode,
			},
			"clientsv2.office.xsdoc.export.start");
		// The error's DebugCode picks the page code through ExportErrorCode, so an unknown code
		// reads as an invalid target.
		var sink = XsdocExportTarget.Open(
			_bootstrap.Logger,
			correlationId,
			format,
			extension,
			mime,
			saveMode,
			hostName,
			requestId,
			fileName,
			_exportFileSinkFactory,
			_fileShareHost);
		if (sink.IsError)
		{
			return Fail(correlationId, sink.Error!, ExportErrorCode(sink.DebugCode));
		}

		var target = sink.Value!;
		try
		{
			// `produce` writes the artifact into the target's stream. A failure's DebugCode goes
			// through ExportFailureCode; when that returns null, the failure is reported without
			// an error code.
			var produced = await produce(target.Destination, cancellationToken).ConfigureAwait(false);
			if (produced.IsError)
			{
				var code = ExportFailureCode(produced.DebugCode);
				_bootstrap.Logger.LogDebugLazy(
					() => "xsdoc export failed",
					null,
					() => new Dictionary<string, object?>
					{
						["correlationId"] = correlationId,
						["format"] = format,
						["saveMode"] = saveMode,
						["errorCode"] = code,
						["debugCode"] = produced.DebugCode,
					},
					"clientsv2.office.xsdoc.export.failed");
				return Fail(correlationId, produced.Error!, code);
			}

			// The target is completed only after `produce` succeeded. A failed produce returns
			// above without completing it, and the finally block only disposes it.
			var completed = await target.CompleteAsync(cancellationToken).ConfigureAwait(false);
			return completed.IsError
				? Fail(correlationId, completed.Error!, ExportErrorCode(completed.DebugCode))
				: Ok(correlationId, new { saved = true });
		}
		catch (OperationCanceledException)
		{
			// Cancellation discards the partial output instead of publishing it.
			await target.DiscardAsync().ConfigureAwait(false);
			// The cancellation is rethrown after the discard, so the caller sees it as
			// cancellation and not as an export error.
			throw;
		}
		finally
		{
			// Runs on every exit: after completion, after a failed produce, and after a discard.
			await target.DisposeAsync();
		}
	}

	/// <summary>
	/// Maps the listed RPC debug codes to page codes; two of them share the compile-failed code.
	/// Any other value yields null.
	/// </summary>
	private static string? ExportFailureCode(int debugCode)
	{
		return debugCode switch
		{
			18451 => ExportBusyCode,
			18452 => ExportCompileFailedCode,
			18453 => ExportCompileFailedCode,
			18460 => ExportRateLimitedCode,
			_ => null
		};
	}

	/// <summary>
	/// Maps the target's debug codes 2 and 3 to unavailable and save-failed. Every other value,
	/// zero included, reads as an invalid target.
	/// </summary>
	private static string ExportErrorCode(int debugCode)
	{
		return debugCode switch
		{
			2 => ExportTargetUnavailableCode,
			3 => ExportSaveFailedCode,
			_ => ExportTargetInvalidCode
		};
	}

	//
	// A script save path must be fully qualified, must not be a UNC or network path and
	// must carry the expected extension.
	//
	internal static bool IsAllowedScriptSavePath(string path, string extension)
	{
		// Any leading pair of separators, in any mix of slashes, is rejected:
		// "\\server\share\a.pdf" and "//host/a.pdf" fail, while "C:\docs\a.pdf" passes on Windows.
		// The extension is compared without regard to case, so "A.PDF" is accepted.
		return Path.IsPathFullyQualified(path)
			&& !path.StartsWith("\\\\", StringComparison.Ordinal)
			&& !path.StartsWith("//", StringComparison.Ordinal)
			&& !path.StartsWith("\\/", StringComparison.Ordinal)
			&& !path.StartsWith("/\\", StringComparison.Ordinal)
			&& string.Equals(Path.GetExtension(path), extension, StringComparison.OrdinalIgnoreCase);
	}

	//
	// Writes to a sibling `.part` file and moves it over the target. On failure the
	// partial file is removed; cancellation is rethrown.
	//
	private static async Task<bool> TryWriteFileAtomicAsync(string path, byte[] content, CancellationToken cancellationToken)
	{
		// For "C:\out\a.pdf" the temporary file is "C:\out\a.pdf.part". It sits in the same
		// folder, so the move is a rename next to the target, and an existing ".part" file is
		// overwritten.
		var part = path + ".part";
		try
		{
			await File.WriteAllBytesAsync(part, content, cancellationToken).ConfigureAwait(false);
			// overwrite: true replaces a file already at the target. A reader sees either the old
			// content or the complete new content, never a half-written file.
			File.Move(part, path, overwrite: true);
			return true;
		}
		catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or OperationCanceledException)
		{
			try
			{
				File.Delete(part);
			}
			catch (Exception cleanup) when (cleanup is IOException or UnauthorizedAccessException)
			{
			}

			if (ex is OperationCanceledException)
			{
				// Cancellation is rethrown only after the partial file was removed.
				throw;
			}

			return false;
		}
	}

	//
	// Renders the document to PDF and opens it in the native preview.
	//
	public async Task<BridgeInvokeResponse> PreviewPdfAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		// Availability is checked before login and namespace, so a device without preview fails at
		// once, even when logged out.
		if (!_pdfPreview.IsAvailable)
		{
			return Fail(correlationId, "PDF preview is not available on this device.");
		}

		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		var pdf = await DownloadPdfAsync(namespaceId, fileId, cancellationToken).ConfigureAwait(false);
		if (pdf.IsError)
		{
			return Fail(correlationId, pdf.Error!);
		}

		// The two strings are passed to the preview host as its button labels.
		var shown = await _pdfPreview.OpenPdfPreviewAsync(pdf.Value!, fileId + ".pdf", "Close", "Save", cancellationToken)
			.ConfigureAwait(false);
		return shown.IsError
			? Fail(correlationId, shown.Error!)
			: Ok(correlationId, new { opened = true });
	}

	/// <summary>
	/// A source that fails to canonicalise becomes a diagnostic that refuses the export. Otherwise
	/// the text comes from the parsed model of the canonical form.
	/// </summary>
	private static XsdocOutcome<string> ExtractText(string source)
	{
		var canonical = XsdocValidator.Canonicalize(source);
		if (!canonical.IsSuccess)
		{
			return XsdocOutcome<string>.Fail(canonical.Error!);
		}

		return XsdocPlainTextExtractor.Extract(canonical.Value!.Parse.Model);
	}

	//
	// Flushes pending edits of an open session before reading the head, so an export
	// never misses text that has not reached the drive.
	//
	private async Task<Result<XsdocHeadResponse, string>> HeadForExportAsync(Guid namespaceId, string fileId, CancellationToken cancellationToken)
	{
		// Only this client's own session is flushed. Once FlushTimeout passes, the head is read
		// anyway, and it may lack the last edits.
		var session = GetSession(fileId);
		if (session is not null)
		{
			await WaitIdleAsync(session, cancellationToken).ConfigureAwait(false);
		}

		// Exports ask for SnapshotFirst = true, while SaveCopyAsync asks for false.
		return await _rpc.HeadAsync(new GetXsdocHeadMessage
		{
			NamespaceId = namespaceId.ToString(),
			FileId = fileId,
			SnapshotFirst = true
		}, cancellationToken).ConfigureAwait(false);
	}

	private async Task<Result<byte[], string>> DownloadPdfAsync(Guid namespaceId, string fileId, CancellationToken cancellationToken)
	{
		var buffer = new MemoryStream();
		var exported = await _rpc.ExportPdfAsync(
				new ExportXsdocPdfMessage { NamespaceId = namespaceId.ToString(), FileId = fileId },
				buffer,
				cancellationToken)
			.ConfigureAwait(false);
		return exported.IsError
			? Result<byte[], string>.AsError(exported.Error!, exported.DebugCode)
			: Result<byte[], string>.AsValue(buffer.ToArray());
	}

	/// <summary>
	/// A missing file name falls back to "document.xsdoc". "Notes.XSDOC" gives "Notes.txt", and
	/// "notes.md" gives "notes.md.txt", because only a trailing ".xsdoc" is removed.
	/// </summary>
	private static string ExportFileName(XsdocHeadResponse head, string extension)
	{
		var name = head.File?.Name ?? "document.xsdoc";
		var stem = name.EndsWith(".xsdoc", StringComparison.OrdinalIgnoreCase)
			? name.Substring(0, name.Length - ".xsdoc".Length)
			: name;
		return stem + "." + extension;
	}

	//
	// Creates a new file next to the source (or in `directoryId`) and writes the
	// source's committed content into it under a short-lived write lease.
	//
	public async Task<BridgeInvokeResponse> SaveCopyAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		// Waits, within FlushTimeout, for this client's open session so that its recent edits are
		// part of the head that gets copied.
		var session = GetSession(fileId);
		if (session is not null)
		{
			await WaitIdleAsync(session, cancellationToken).ConfigureAwait(false);
		}

		// The head's source becomes the copy's content, and its file entry supplies the default
		// directory.
		var head = await _rpc.HeadAsync(new GetXsdocHeadMessage
		{
			NamespaceId = namespaceId.ToString(),
			FileId = fileId,
			SnapshotFirst = false
		}, cancellationToken).ConfigureAwait(false);
		if (head.IsError)
		{
			return Fail(correlationId, head.Error!);
		}

		if (head.Value!.Meta is { IsError: true })
		{
			return FailServer(correlationId, head.Value.Meta, head.Value.Error);
		}

		var request = new CreateXsdocFileMessage { NamespaceId = namespaceId.ToString(), ProtocolVersion = DriveXsdocProtocolVersion };
		// TryReadFileId has already ensured an object payload, so Value is safe to read here.
		var element = payload!.Value;
		var stem = ReadString(element, "stem")?.Trim();
		if (!string.IsNullOrEmpty(stem))
		{
			request.Stem = stem;
		}

		// A valid directoryId in the payload takes precedence. Otherwise the copy goes into the
		// source's directory when the head reports one, and failing that, wherever the server
		// places it.
		var directoryId = ReadString(element, "directoryId");
		if (!string.IsNullOrEmpty(directoryId))
		{
			if (!IsDriveId(directoryId))
			{
				return Fail(correlationId, "directoryId is invalid.");
			}

			request.DirectoryId = directoryId;
		}
		else if (head.Value.File is { HasDirectoryId: true } sourceFile)
		{
			request.DirectoryId = sourceFile.DirectoryId;
		}

		var created = await _rpc.CreateAsync(request, cancellationToken).ConfigureAwait(false);
		if (created.IsError)
		{
			return Fail(correlationId, created.Error!);
		}

		if (created.Value!.Meta is { IsError: true })
		{
			return FailServer(correlationId, created.Value.Meta, created.Value.Error);
		}

		var copyId = created.Value.File?.Id ?? string.Empty;
		// Opens the new copy for writing with this client's id, so the lease belongs to this
		// client.
		var opened = await _rpc.OpenAsync(new OpenXsdocMessage
		{
			NamespaceId = namespaceId.ToString(),
			FileId = copyId,
			Mode = XsdocOpenModeMessage.Write,
			ClientId = _clientId,
			ProtocolVersion = DriveXsdocProtocolVersion
		}, cancellationToken).ConfigureAwait(false);
		if (opened.IsError)
		{
			return Fail(correlationId, opened.Error!);
		}

		if (opened.Value!.Meta is { IsError: true })
		{
			return FailServer(correlationId, opened.Value.Meta, opened.Value.Error);
		}

		// Without a lease id the call fails with the lease-lost code. The created empty copy is
		// not deleted.
		var lease = opened.Value.Lease;
		if (lease?.LeaseId is not { Length: > 0 })
		{
			return Fail(correlationId, "The copy could not be opened for writing.", DriveLeaseLostCode);
		}

		string copyStatus;
		// A temporary outbox that is not registered in `_sessions`. It has no status callback and
		// no renewal loop, so the copy produces no pushes, and its content has to be sent within
		// the initial lease.
		using (var outbox = new XsdocOutbox(
			opened.Value.Source,
			opened.Value.Version,
			(batch, ct) => SendBatchAsync(namespaceId, copyId, lease.LeaseId, batch, ct),
			_delay,
			null,
			262144,
			null))
		{
			// The whole head source is submitted as one replacement of the copy's opening text,
			// based on the version from the copy's open reply.
			outbox.Submit(head.Value.Source);
			await WaitIdleAsync(outbox, cancellationToken).ConfigureAwait(false);
			// If FlushTimeout passes with edits still pending, the outbox status is kept and the
			// copy is reported as failed below.
			copyStatus = outbox.HasUnsavedChanges ? outbox.Status : "saved";
		}

		// The copy's lease is released whatever the outcome, and the result of the release is not
		// checked.
		await _rpc.ReleaseAsync(new ReleaseXsdocLeaseMessage
		{
			NamespaceId = namespaceId.ToString(),
			FileId = copyId,
			LeaseId = lease.LeaseId
		}, cancellationToken).ConfigureAwait(false);

		if (copyStatus != "saved")
		{
			// The new file already exists at this point, but the reply returns no file entry.
			return Fail(correlationId, "The copy was created but its content could not be saved.", "XSDOC_INVALID");
		}

		return Ok(correlationId, new { file = ClientsV2OfficeDriveService.MapFile(created.Value.File) });
	}

	//
	// Starts streaming the document's change events to the page, replacing any previous
	// watch. Succeeds once the first event arrived, or fails after ten seconds.
	//
	public async Task<BridgeInvokeResponse> WatchAsync(string correlationId, JsonElement? payload, CancellationToken cancellationToken)
	{
		if (!TryResolveNamespace(correlationId, out var namespaceId, out var fail))
		{
			return fail!;
		}

		if (!TryReadFileId(payload, out var fileId))
		{
			return Fail(correlationId, "fileId is required.");
		}

		// The start version is clamped to at least zero: -5 becomes 0. A missing or non-integer
		// sinceVersion also starts from 0.
		var since = payload!.Value.TryGetProperty("sinceVersion", out var sinceElement) && sinceElement.TryGetInt64(out var requested)
			? Math.Max(0L, requested)
			: 0L;
		// Any earlier watch is cancelled before the new one is registered, so at most one file is
		// watched.
		UnwatchInternal();
		var cts = new CancellationTokenSource();
		lock (_gate)
		{
			// Checked under the lock, so a watch cannot start on a service that Dispose has
			// already marked closed.
			if (_disposed)
			{
				cts.Dispose();
				return Fail(correlationId, "The document service is closed.");
			}

			_watchCts = cts;
			_watchFileId = fileId;
		}

		// RunContinuationsAsynchronously keeps the shard callback's TrySetResult from running the
		// waiting WatchAsync continuation inline on the stream's thread.
		var ready = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
		var pump = new WatchPump(this, namespaceId, fileId, since);
		// The stream runs in the background and is not awaited. Passing CancellationToken.None
		// makes sure the task starts, so its finally block always clears state and disposes `cts`.
		_ = Task.Run(async () =>
		{
			try
			{
				var watched = await _rpc.WatchAsync(
						new WatchXsdocEventsMessage
						{
							NamespaceId = namespaceId.ToString(),
							FileId = fileId,
							SinceVersion = since
						},
						async shard =>
						{
							// Any shard, a keepAlive included, marks the watch as ready before it
							// is passed to the pump.
							ready.TrySetResult(true);
							await pump.OnShardAsync(shard, cts.Token).ConfigureAwait(false);
						},
						cts.Token)
					.ConfigureAwait(false);
				// A watchEnded push is sent only for a stream that failed after it was ready and
				// was not cancelled. Failures before the first shard are reported by WatchAsync's
				// own reply.
				if (watched.IsError && !cts.IsCancellationRequested && ready.Task.IsCompletedSuccessfully)
				{
					Publish(new { fileId, kind = "watchEnded", error = watched.Error });
				}
			}
			catch (OperationCanceledException)
			{
			}
			finally
			{
				// If the stream ended before any shard arrived, this completes `ready` with false,
				// so WatchAsync fails at once instead of waiting out the ten seconds.
				ready.TrySetResult(false);
				lock (_gate)
				{
					// The fields are cleared only when they still refer to this task's source. A
					// newer watch that replaced this one stays registered.
					if (ReferenceEquals(_watchCts, cts))
					{
						_watchCts = null;
						_watchFileId = null;
					}
				}

				// Disposed here by the task that owns it. UnwatchInternal and CloseSession catch
				// ObjectDisposedException when they cancel a source that may already be disposed.
				cts.Dispose();
			}
		}, CancellationToken.None);

		using var delayCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
		try
		{
			// Waits for the first shard, ten seconds, or the caller's cancellation. The
			// cancellation exception is swallowed, and the check below treats that case as a
			// failure.
			await Task.WhenAny(ready.Task, Task.Delay(TimeSpan.FromSeconds(10), delayCts.Token)).ConfigureAwait(false);
		}
		catch (OperationCanceledException)
		{
		}
		finally
		{
			// Cancelling the linked source stops the pending delay once `ready` has won.
			delayCts.Cancel();
		}

		// Success needs `ready` completed with true. A timeout leaves it incomplete, and a stream
		// that ended early leaves it false.
		if (!ready.Task.IsCompletedSuccessfully || !ready.Task.Result)
		{
			UnwatchInternal();
			return Fail(correlationId, "Could not watch document events.");
		}

		return Ok(correlationId, new { fileId, watching = true });
	}

	/// <summary>
	/// Returns the file id of the watch that was stopped, or null when nothing was being watched.
	/// </summary>
	public BridgeInvokeResponse Unwatch(string correlationId)
	{
		var fileId = UnwatchInternal();
		return Ok(correlationId, new { fileId, watching = false });
	}

	/// <summary>
	/// Sets the flag under the lock, so that WatchAsync refuses new watches, then stops the watch
	/// and closes every session. No release RPCs are sent, so the server leases are simply no
	/// longer renewed.
	/// </summary>
	public void Dispose()
	{
		List<string> fileIds;
		lock (_gate)
		{
			if (_disposed)
			{
				return;
			}

			_disposed = true;
			fileIds = _sessions.Keys.ToList();
		}

		UnwatchInternal();
		foreach (var fileId in fileIds)
		{
			CloseSession(fileId);
		}
	}

	/// <summary>
	/// The refusal codes treated as passing problems: SendBatchAsync retries them, and
	/// RenewLoopAsync tolerates a run of them.
	/// </summary>
	private static bool IsTransient(string? code)
	{
		return code is "XSDOC_RATE_LIMITED" or "XSDOC_UNAVAILABLE" or "XSDOC_INTERNAL" or "XSDOC_DRIVE_ERROR";
	}

	//
	// Sends one outbox batch. Transport errors, transient refusals and refusals without a
	// code are retried; other refusals reject the batch.
	//
	private async Task<XsdocOutboxReply> SendBatchAsync(Guid namespaceId, string fileId, string leaseId, XsdocOutboxBatch batch, CancellationToken cancellationToken)
	{
		// Each batch carries one text delta and the outbox's base version, against which the
		// server checks that the edit applies.
		var request = new ApplyXsdocOpsMessage
		{
			NamespaceId = namespaceId.ToString(),
			FileId = fileId,
			LeaseId = leaseId,
			BaseVersion = batch.BaseVersion,
			ClientOpId = batch.ClientOpId,
			ClientId = _clientId,
			ProtocolVersion = DriveXsdocProtocolVersion
		};
		request.Ops.Add(new XsdocTextDeltaMessage { From = batch.Op.From, To = batch.Op.To, Insert = batch.Op.Insert });

		var applied = await _rpc.ApplyAsync(request, cancellationToken).ConfigureAwait(false);
		if (applied.IsError)
		{
			// A transport failure always asks the outbox to retry.
			return XsdocOutboxReply.Retry(applied.Error!);
		}

		var reply = applied.Value!;
		if (reply.Meta is { IsError: true } meta)
		{
			var code = reply.Error?.Code;
			var message = reply.Error?.Message ?? meta.Info ?? "Save failed.";
			LogDebug("Xsdoc batch refused", fileId, code, "clientsv2.office.drive.xsdoc.applyRefused");
			// For example, "XSDOC_UNAVAILABLE" and a missing or empty code are retried, while any
			// other code rejects the batch with that code and message.
			return IsTransient(code) || string.IsNullOrEmpty(code)
				? XsdocOutboxReply.Retry(message)
				: XsdocOutboxReply.Rejected(code, message);
		}

		// An acknowledgment carries the server's new version, which the outbox records as
		// acknowledged.
		return XsdocOutboxReply.Acked(reply.Version);
	}

	private WriteSession StartSession(Guid namespaceId, string fileId, string leaseId, string source, long version)
	{
		var cts = new CancellationTokenSource();
		// Declared before construction so that the status callback can read the outbox's
		// acknowledged version, unsaved flag and last error. The callback depends on `outbox`
		// being assigned before it first fires.
		XsdocOutbox? outbox = null;
		outbox = new XsdocOutbox(
			source,
			version,
			(batch, ct) => SendBatchAsync(namespaceId, fileId, leaseId, batch, ct),
			_delay,
			status => Publish(new
			{
				fileId,
				kind = SaveStatusKind,
				status,
				ackedVersion = outbox!.AckedVersion,
				hasUnsavedChanges = outbox.HasUnsavedChanges,
				lastError = outbox.LastError
			}),
			262144,
			null);
		var session = new WriteSession(namespaceId, fileId, leaseId, outbox, cts);
		lock (_gate)
		{
			// The indexer replaces any entry for the same file id; OpenAsync has already closed
			// the previous session.
			_sessions[fileId] = session;
		}

		// Renewal runs in the background with the session's token, which CloseSession cancels.
		_ = Task.Run(() => RenewLoopAsync(session), CancellationToken.None);
		return session;
	}

	/// <summary>
	/// Renews the lease every `_renewInterval` until it is cancelled or refused. A transport error
	/// just waits for the next round. A transient refusal raises the counter, and the sixth one in
	/// a row, seen with the counter at five, ends the loop like any other refusal. A successful
	/// renewal resets the counter.
	/// </summary>
	private async Task RenewLoopAsync(WriteSession session)
	{
		var token = session.Cts.Token;
		Func<TimeSpan, CancellationToken, Task> delay = _delay ?? Task.Delay;
		var consecutiveFailures = 0;
		while (!token.IsCancellationRequested)
		{
			try
			{
				await delay(_renewInterval, token).ConfigureAwait(false);
				var renewed = await _rpc.RenewAsync(new RenewXsdocLeaseMessage
				{
					NamespaceId = session.NamespaceId.ToString(),
					FileId = session.FileId,
					LeaseId = session.LeaseId
				}, token).ConfigureAwait(false);
				if (renewed.IsError)
				{
					continue;
				}

				if (renewed.Value!.Meta is { IsError: true })
				{
					if (IsTransient(renewed.Value.Error?.Code) && consecutiveFailures < MaxTransientRenewFailures)
					{
						consecutiveFailures++;
						continue;
					}

					LogDebug("Xsdoc lease renew refused", session.FileId, renewed.Value.Error?.Code, "clientsv2.office.drive.xsdoc.renewRefused");
					// The outbox is switched to read-only with the server's message and the loop
					// ends. The session stays in `_sessions` until it is released or reopened.
					session.Outbox.MarkReadOnly(renewed.Value.Error?.Message);
					break;
				}

				consecutiveFailures = 0;
			}
			catch (OperationCanceledException)
			{
				// Cancellation from CloseSession or Dispose ends the loop, whether it comes during
				// the delay or during the RPC.
				break;
			}
		}
	}

	private WriteSession? GetSession(string fileId)
	{
		lock (_gate)
		{
			return _sessions.GetValueOrDefault(fileId);
		}
	}

	/// <summary>
	/// The session is removed under the lock, and the outbox is disposed and the renewal cancelled
	/// after the lock is released. A file id that is not present is a no-op.
	/// </summary>
	private void CloseSession(string fileId)
	{
		WriteSession? session;
		lock (_gate)
		{
			if (!_sessions.Remove(fileId, out session))
			{
				return;
			}
		}

		session.Outbox.Dispose();
		try
		{
			session.Cts.Cancel();
		}
		catch (ObjectDisposedException)
		{
		}
	}

	private static async Task WaitIdleAsync(WriteSession session, CancellationToken cancellationToken)
	{
		await WaitIdleAsync(session.Outbox, cancellationToken).ConfigureAwait(false);
	}

	/// <summary>
	/// A timeout is swallowed, so callers go on after FlushTimeout even with edits pending.
	/// Cancelling the caller's token still throws.
	/// </summary>
	private static async Task WaitIdleAsync(XsdocOutbox outbox, CancellationToken cancellationToken)
	{
		try
		{
			await outbox.WhenIdleAsync().WaitAsync(FlushTimeout, cancellationToken).ConfigureAwait(false);
		}
		catch (TimeoutException)
		{
		}
	}

	/// <summary>
	/// Swaps the fields out under the lock and cancels outside it. The token source is not disposed
	/// here; the watch task's finally block does that.
	/// </summary>
	private string? UnwatchInternal()
	{
		CancellationTokenSource? cts;
		string? fileId;
		lock (_gate)
		{
			cts = _watchCts;
			fileId = _watchFileId;
			_watchCts = null;
			_watchFileId = null;
		}

		if (cts is not null)
		{
			try
			{
				cts.Cancel();
			}
			catch (ObjectDisposedException)
			{
			}
		}

		return fileId;
	}

	/// <summary>
	/// The shape returned by the status and flush calls for a held session. The fields are read one
	/// after another, not as one atomic snapshot.
	/// </summary>
	private static object StatusPayload(WriteSession session)
	{
		return new
		{
			hasLease = true,
			status = session.Outbox.Status,
			ackedVersion = session.Outbox.AckedVersion,
			hasUnsavedChanges = session.Outbox.HasUnsavedChanges,
			lastError = session.Outbox.LastError
		};
	}

	/// <summary>
	/// Save status pushes and watch events share this push name; the page tells them apart by
	/// `kind` and `fileId`.
	/// </summary>
	private void Publish(object payload)
	{
		_bootstrap.Hub.Publish(new BridgePushMessage(
			"office.drive.xsdoc.changed",
			JsonSerializer.SerializeToElement<object>(payload, ClientsV2BridgeJson.Options),
			null));
	}

	/// <summary>
	/// Logs the file id and the refusal code through factories passed to the lazy logger.
	/// </summary>
	private void LogDebug(string message, string fileId, string? code, string eventName)
	{
		_bootstrap.Logger.LogDebugLazy(
			message,
			null,
			() => new Dictionary<string, Func<object?>>
			{
				["fileId"] = () => fileId,
				["code"] = () => code,
			},
			eventName);
	}

	private static JsonElement SerializeVocabulary()
	{
		return JsonSerializer.SerializeToElement(XsdocPreamble.Vocabulary.ToList(), XsdocJsonContext.Default.ListXsdocVocabularyEntry);
	}

	private static JsonElement SerializeModel(XsdocParseResult parsed)
	{
		return JsonSerializer.SerializeToElement(parsed.Model, XsdocJsonContext.Default.XsdocNode);
	}

	/// <summary>
	/// Server diagnostics take precedence. Local ones are used only when the server sent none, or
	/// an empty list: an empty server list with two local diagnostics returns the two local ones.
	/// </summary>
	private static object[] MapDiagnostics(IEnumerable<XsdocDiagnosticMessage>? server, XsdocParseResult local)
	{
		var diagnostics = new List<object>();
		if (server is not null)
		{
			diagnostics.AddRange(server.Select<XsdocDiagnosticMessage, object>(d => new
			{
				code = d.Code,
				rule = d.Rule,
				message = d.Message,
				from = d.From,
				to = d.To
			}));
		}

		if (diagnostics.Count == 0)
		{
			diagnostics.AddRange(local.Diagnostics.Select<XsdocDiagnostic, object>(d => new
			{
				code = d.Code,
				rule = d.Rule,
				message = d.Message,
				from = d.From,
				to = d.To
			}));
		}

		return diagnostics.ToArray();
	}

	/// <summary>
	/// Returns null for a missing lease. Timestamps are turned into ISO 8601 round-trip strings,
	/// and a missing timestamp gives null.
	/// </summary>
	internal static object? MapLease(XsdocLeaseMessage? lease)
	{
		if (lease is null)
		{
			return null;
		}

		return new
		{
			holderUserId = lease.HolderUserId,
			holderClientId = lease.HolderClientId,
			acquiredAt = ToIso(lease.AcquiredAt),
			expiresAt = ToIso(lease.ExpiresAt)
		};
	}

	private static string? ToIso(Google.Protobuf.WellKnownTypes.Timestamp? timestamp)
	{
		// The "O" format, with the invariant culture, gives the full date, time and offset
		// regardless of the device's locale.
		return timestamp?.ToDateTimeOffset().ToString("O", CultureInfo.InvariantCulture);
	}

	private bool TryResolveNamespace(string correlationId, out Guid namespaceId, out BridgeInvokeResponse? fail)
	{
		namespaceId = default;
		fail = null;
		// Initialisation runs before the session is read, so the bearer and the selected namespace
		// are current.
		_bootstrap.EnsureInitialized();
		if (_bootstrap.Session.Bearer is null)
		{
			fail = Fail(correlationId, _bootstrap.Locales.Repo.NotLoggedIn);
			return false;
		}

		// An empty GUID counts the same as no namespace at all.
		var selected = _bootstrap.Session.Data.SelectedNamespace?.Id;
		if (selected is null || selected.Value == Guid.Empty)
		{
			fail = Fail(correlationId, "Selected namespace is required.");
			return false;
		}

		namespaceId = selected.Value;
		return true;
	}

	private static bool TryReadFileId(JsonElement? payload, out string fileId)
	{
		fileId = string.Empty;
		// The id is trimmed before it is checked, so surrounding spaces are accepted. A payload
		// that is not an object, or a value that is not a string, fails.
		if (payload is { ValueKind: JsonValueKind.Object } element
			&& ReadString(element, "fileId")?.Trim() is { } value
			&& IsDriveId(value))
		{
			fileId = value;
			return true;
		}

		return false;
	}

	private static bool IsDriveId(string value)
	{
		// For example, 24 hex digits in either case pass, while 23 digits, or a 24-character value
		// containing "g", fail.
		return value.Length == 24 && value.All(Uri.IsHexDigit);
	}

	private static string? ReadString(JsonElement element, string property)
	{
		// Returns null for a missing property, JSON null, or any value that is not a string, so
		// callers cannot tell these cases apart.
		if (element.ValueKind != JsonValueKind.Object
			|| !element.TryGetProperty(property, out var value)
			|| value.ValueKind != JsonValueKind.String)
		{
			return null;
		}

		return value.GetString();
	}

	private static BridgeInvokeResponse Ok(string correlationId, object payload)
	{
		// Success replies serialize the anonymous payload with the bridge's shared JSON options.
		return new BridgeInvokeResponse(
			correlationId,
			true,
			JsonSerializer.SerializeToElement<object>(payload, ClientsV2BridgeJson.Options),
			null,
			null);
	}

	private static BridgeInvokeResponse Fail(string correlationId, string error, string? errorCode = null, object? payload = null)
	{
		// Data is serialized only when a payload is given; otherwise the failure carries just the
		// message and code.
		JsonElement? data = payload is not null
			? JsonSerializer.SerializeToElement<object>(payload, ClientsV2BridgeJson.Options)
			: null;
		return new BridgeInvokeResponse(correlationId, false, data, error, errorCode);
	}

	private static BridgeInvokeResponse FailServer(string correlationId, CtResponseMeta meta, XsdocErrorMessage? error)
	{
		// The message is the server's error message if non-empty, else Meta.Info, else a fixed
		// text. The code is passed on only when non-empty.
		var message = error?.Message is { Length: > 0 } serverMessage
			? serverMessage
			: meta.Info ?? "The document request failed.";
		var code = error?.Code is { Length: > 0 } serverCode ? serverCode : null;
		var diagnostic = error?.Diagnostic;
		return Fail(
			correlationId,
			message,
			code,
			new
			{
				debugCode = meta.DebugCode,
				lease = MapLease(error?.Lease),
				headVersion = error is { HasHeadVersion: true } ? error.HeadVersion : (long?)null,
				diagnostic = diagnostic is not null
					? new
					{
						code = diagnostic.Code,
						rule = diagnostic.Rule,
						message = diagnostic.Message,
						from = diagnostic.From,
						to = diagnostic.To
					}
					: null
			});
	}

	private static BridgeInvokeResponse FailDiagnostic(string correlationId, XsdocDiagnostic diagnostic)
	{
		// The diagnostic's message and code become the failure's message and code, and the full
		// diagnostic, including its range, goes in the data.
		return Fail(
			correlationId,
			diagnostic.Message,
			diagnostic.Code,
			new
			{
				diagnostic = new
				{
					code = diagnostic.Code,
					rule = diagnostic.Rule,
					message = diagnostic.Message,
					from = diagnostic.From,
					to = diagnostic.To
				}
			});
	}

	/// <summary>
	/// The lease id is fixed for the session's lifetime. The token source only stops the renewal
	/// loop, and the outbox owns its own sending.
	/// </summary>
	private sealed record WriteSession(Guid NamespaceId, string FileId, string LeaseId, XsdocOutbox Outbox, CancellationTokenSource Cts);

	//
	// Orders the shard stream of one watched document and publishes it to the page,
	// filling gaps from the server's op history.
	//
	private sealed class WatchPump
	{
		private readonly ClientsV2OfficeDriveXsdocService _owner;
		private readonly Guid _namespaceId;
		private readonly string _fileId;
		/// <summary>
		/// Starts at the requested version, with 1024 passed as the sequencer's second argument.
		/// Its Head is the version the gap fetches start from.
		/// </summary>
		private readonly XsdocEventSequencer<XsdocOpMessage> _sequencer;

		public WatchPump(ClientsV2OfficeDriveXsdocService owner, Guid namespaceId, string fileId, long since)
		{
			_owner = owner;
			_namespaceId = namespaceId;
			_fileId = fileId;
			_sequencer = new XsdocEventSequencer<XsdocOpMessage>(since, 1024);
		}

		/// <summary>
		/// Runs on the stream's callback, one shard at a time, with the watch's token.
		/// </summary>
		public async Task OnShardAsync(XsdocEventShard shard, CancellationToken cancellationToken)
		{
			switch (shard.Kind)
			{
				case "ops":
					// An op that is present and not omitted goes to the sequencer, and whatever
					// list it returns is published in order. If a gap remains afterwards, the
					// missing ops are fetched from history.
					if (shard.Op is not null && !shard.OpsOmitted)
					{
						PublishOps(_sequencer.Offer(shard.Op.Version, shard.Op, DateTimeOffset.UtcNow));
						if (_sequencer.Gap.HasValue)
						{
							await FillAsync(cancellationToken).ConfigureAwait(false);
						}

						return;
					}

					// A missing or omitted op is fetched from history, starting after the
					// sequencer's head.
					await FillAsync(cancellationToken).ConfigureAwait(false);
					return;

				case "ready":
					// When the server is ahead, the missing ops are published before "ready": with
					// head 40 and a ready shard at 42, ops after 40 are fetched first.
					if (shard.Version > _sequencer.Head)
					{
						await FillAsync(cancellationToken).ConfigureAwait(false);
					}

					_owner.Publish(new { fileId = _fileId, kind = "ready", version = shard.Version });
					return;

				// Keep-alives only keep the stream open and the watch marked ready; they are not
				// published.
				case "keepAlive":
					return;

				default:
					// Every other kind is passed through with its version, actor, lease and file
					// name, and `fromThisClient` marks events caused by this instance.
					_owner.Publish(new
					{
						fileId = _fileId,
						kind = shard.Kind,
						version = shard.Version,
						actorUserId = shard.HasActorUserId ? shard.ActorUserId : null,
						actorClientId = shard.HasActorClientId ? shard.ActorClientId : null,
						fromThisClient = shard.HasActorClientId && shard.ActorClientId == _owner._clientId,
						lease = MapLease(shard.Lease),
						fileName = shard.HasFileName ? shard.FileName : null
					});
					return;
			}
		}

		private async Task FillAsync(CancellationToken cancellationToken)
		{
			// Asks for every op after the sequencer's current head.
			var page = await _owner._rpc.OpsSinceAsync(new GetXsdocOpsSinceMessage
			{
				NamespaceId = _namespaceId.ToString(),
				FileId = _fileId,
				SinceVersion = _sequencer.Head
			}, cancellationToken).ConfigureAwait(false);
			if (page.IsError || page.Value!.Meta is { IsError: true })
			{
				// Failures are dropped without a push; a later shard may trigger another fetch.
				return;
			}

			if (page.Value.SnapshotRequired)
			{
				// When the history cannot cover the gap, the page is told to reload at the
				// server's head version instead of receiving ops.
				_owner.Publish(new { fileId = _fileId, kind = "resync", version = page.Value.HeadVersion });
				return;
			}

			// Ops are offered in version order so the sequencer can release runs that are
			// contiguous.
			foreach (var op in page.Value.Ops.OrderBy(o => o.Version))
			{
				PublishOps(_sequencer.Offer(op.Version, op, DateTimeOffset.UtcNow));
			}
		}

		private void PublishOps(IReadOnlyList<XsdocOpMessage> ops)
		{
			foreach (var op in ops)
			{
				// One push per op. Each push carries its deltas as from, to and insert, and the
				// source hash from the op.
				_owner.Publish(new
				{
					fileId = _fileId,
					kind = "ops",
					version = op.Version,
					actorUserId = op.ActorUserId,
					actorClientId = op.HasActorClientId ? op.ActorClientId : null,
					fromThisClient = op.HasActorClientId && op.ActorClientId == _owner._clientId,
					sourceSha256 = op.SourceSha256,
					ops = op.Ops.Select(d => new { from = d.From, to = d.To, insert = d.Insert }).ToArray()
				});
			}
		}
	}
}
