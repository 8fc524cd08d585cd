/*
 * Wraps the gRPC drive and Xsdoc service so callers receive Result values instead of exceptions.
 * Unary drive calls go through ExecuteAsync, which builds a client over the handler's invoker,
 * runs the call, and turns both transport errors and an error flag in the response's Meta into a
 * failure with message and debug code. Xsdoc unary calls go through ExecuteRawAsync, which leaves
 * Meta to the caller. Server-streaming calls are read shard by shard: upload progress and document
 * events go to a callback until a terminal status or kind, and PDF and Word exports are copied
 * into a destination stream after a size-announcing first shard. The handler given to the
 * constructor is the only state held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ValnoNor.Proto;
using PelvaVo.Types;
using Grpc.Core;
using MethodResult = PelvaVo.Types.VoidResult<string>;

namespace BrivaLor.Services;

public class OfficeDriveService
{
	/// <summary>
	/// Debug code attached to export failures when the server answers ResourceExhausted, so callers
	/// can tell throttling apart from other export errors.
	/// </summary>
	public const int XsdocExportRateLimitedDebugCode = 18460;
	public const int XsdocCompileBusyDebugCode = 18451;
	public const int XsdocCompileTimeoutDebugCode = 18452;
	public const int XsdocCompileFailedDebugCode = 18453;
	/// <summary>
	/// Upper bound on the size a PDF header shard may announce: 200 × 1024 × 1024 = 209,715,200
	/// bytes; a larger announcement ends the export before any data is written.
	/// </summary>
	public const long MaxXsdocPdfExportBytes = 200L * 1024 * 1024;
	/// <summary>
	/// Same bound for Word exports: 96 × 1024 × 1024 = 100,663,296 bytes.
	/// </summary>
	public const long MaxXsdocDocxExportBytes = 96L * 1024 * 1024;

	/// <summary>
	/// Source of the call invoker; each method wraps it in a new client, so nothing else is kept
	/// between calls.
	/// </summary>
	private readonly OfficeServiceHandler _handler;

	public OfficeDriveService(OfficeServiceHandler handler)
	{
		_handler = handler;
	}

	/// <summary>
	/// Each unary drive method passes a lambda that issues one RPC with the supplied token;
	/// ExecuteAsync provides the client and converts the outcome, so a new method here also needs
	/// its response type listed in ExecuteAsync's switch.
	/// </summary>
	public Task<Result<DriveDirectoriesResponse, string>> ListDriveDirectoriesAsync(ListDriveDirectoriesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ListDriveDirectoriesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveDirectoryResponse, string>> GetDriveDirectoryAsync(GetDriveDirectoryMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveDirectoryRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveDirectoryResponse, string>> CreateDriveDirectoryAsync(CreateDriveDirectoryMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CreateDriveDirectoryRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> DeleteDriveDirectoryAsync(DeleteDriveDirectoryMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.DeleteDriveDirectoryRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFilesResponse, string>> ListDriveFilesAsync(ListDriveFilesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ListDriveFilesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveSearchFilesResponse, string>> SearchDriveFilesAsync(SearchDriveFilesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.SearchDriveFilesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileResponse, string>> GetDriveFileAsync(GetDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileResponse, string>> CreateDriveFileAsync(CreateDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CreateDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> MoveDriveFileAsync(MoveDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.MoveDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<MoveDriveItemsResponse, string>> MoveDriveItemsAsync(MoveDriveItemsMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.MoveDriveItemsRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileResponse, string>> RenameDriveFileAsync(RenameDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.RenameDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> DeleteDriveFileAsync(DeleteDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.DeleteDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFilesResponse, string>> ListDriveTrashedFilesAsync(ListDriveTrashedFilesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ListDriveTrashedFilesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> RestoreDriveFileAsync(RestoreDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.RestoreDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> PurgeDriveFileAsync(PurgeDriveFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.PurgeDriveFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveUrlResponse, string>> GetDriveFileDownloadUrlAsync(GetDriveFileUrlMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveFileDownloadUrlRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveUrlResponse, string>> GetDriveFileViewUrlAsync(GetDriveFileUrlMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveFileViewUrlRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveUrlResponse, string>> GetDriveFilePreviewUrlAsync(GetDriveFileUrlMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveFilePreviewUrlRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileResponse, string>> SetDriveFileAccessOverridesAsync(SetDriveAccessOverridesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.SetDriveFileAccessOverridesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveDirectoryResponse, string>> SetDriveDirectoryAccessOverridesAsync(SetDriveAccessOverridesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.SetDriveDirectoryAccessOverridesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveShareResponse, string>> CreateDriveShareAsync(CreateDriveShareMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CreateDriveShareRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> RevokeDriveShareAsync(RevokeDriveShareMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.RevokeDriveShareRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveSharesResponse, string>> ListDriveSharesAsync(ListDriveSharesMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ListDriveSharesRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveResolvedShareResponse, string>> ResolveDriveShareAsync(ResolveDriveShareMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ResolveDriveShareRpcAsync(request, cancellationToken: token),
			ct);

	/// <summary>
	/// The billing summary request carries no caller input, so an empty message is sent.
	/// </summary>
	public Task<Result<DriveBillingSummaryResponse, string>> GetDriveBillingSummaryAsync(CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveBillingSummaryRpcAsync(new GetDriveBillingSummaryMessage(), cancellationToken: token),
			ct);

	public Task<Result<DriveBillingActivationResponse, string>> ActivateDriveBillingAsync(ActivateDriveBillingMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ActivateDriveBillingRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> ScheduleDriveBillingCancellationAsync(ScheduleDriveBillingCancellationMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ScheduleDriveBillingCancellationRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveEncryptionSettingResponse, string>> GetDriveEncryptionSettingAsync(CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveEncryptionSettingRpcAsync(new GetDriveEncryptionSettingMessage(), cancellationToken: token),
			ct);

	public Task<Result<DriveEncryptionSettingResponse, string>> SetDriveEncryptionSettingAsync(SetDriveEncryptionSettingMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.SetDriveEncryptionSettingRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileRequestResponse, string>> CreateDriveFileRequestAsync(CreateDriveFileRequestMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CreateDriveFileRequestRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileRequestResponse, string>> GetDriveFileRequestAsync(GetDriveFileRequestMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveFileRequestRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileRequestsResponse, string>> ListDriveFileRequestsAsync(ListDriveFileRequestsMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.ListDriveFileRequestsRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> RevokeDriveFileRequestAsync(RevokeDriveFileRequestMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.RevokeDriveFileRequestRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> SendDriveFileRequestEmailAsync(SendDriveFileRequestEmailMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.SendDriveFileRequestEmailRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveFileTransferResponse, string>> CreateDriveFileTransferAsync(CreateDriveFileTransferMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CreateDriveFileTransferRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<DriveOperationResponse, string>> DiscardDriveTemporaryFileAsync(DiscardDriveTemporaryFileMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.DiscardDriveTemporaryFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<CreateDriveUploadJobResponse, string>> CreateDriveUploadJobAsync(CreateDriveUploadJobMessage request, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CreateDriveUploadJobRpcAsync(request, cancellationToken: token),
			ct);

	/// <summary>
	/// The job id and shard key are copied into a new message as given.
	/// </summary>
	public Task<Result<GetDriveUploadJobResponse, string>> GetDriveUploadJobAsync(string jobId, string shardKey, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.GetDriveUploadJobRpcAsync(
				new GetDriveUploadJobMessage { JobId = jobId, ShardKey = shardKey },
				cancellationToken: token),
			ct);

	public Task<Result<CancelDriveUploadJobResponse, string>> CancelDriveUploadJobAsync(string jobId, string shardKey, CancellationToken ct = default)
		=> ExecuteAsync(
			(client, token) => client.CancelDriveUploadJobRpcAsync(
				new CancelDriveUploadJobMessage { JobId = jobId, ShardKey = shardKey },
				cancellationToken: token),
			ct);

/// <summary>
/// Polls by upload id alone; the job id and shard key go through as null and so stay unset on the
/// request.
/// </summary>
public Task<VoidResult<string>> PollDriveUploadProgressAsync(
	Guid uploadId,
	Func<PollDriveUploadProgressResponseShard, Task> onShard,
	CancellationToken cancellationToken = default)
{
	return PollDriveUploadProgressAsync(uploadId, null, null, onShard, cancellationToken);
}

/// <summary>
/// Streams progress for one upload, awaiting onShard for each shard in order, and stops once a
/// shard reports a terminal status. It also returns success when the stream simply ends and when
/// the caller's token cancels the wait, so a cancelled poll is not reported as an error.
/// </summary>
public async Task<VoidResult<string>> PollDriveUploadProgressAsync(
	Guid uploadId,
	string jobId,
	string shardKey,
	Func<PollDriveUploadProgressResponseShard, Task> onShard,
	CancellationToken cancellationToken = default)
{
	if (onShard == null) return new("onShard is required.");
	if (uploadId == Guid.Empty) return new("uploadId is required.");
	// The Guid's default ToString form, hyphenated and 36 characters, is what is sent.
	var request = new PollDriveUploadProgressMessage { UploadId = uploadId.ToString() };
	// Null or blank ids leave the optional fields at their message defaults instead of being
	// copied.
	if (!string.IsNullOrWhiteSpace(jobId)) request.JobId = jobId;
	if (!string.IsNullOrWhiteSpace(shardKey)) request.ShardKey = shardKey;
	try
	{
		var client = new OfficeDriveExchange.OfficeDriveExchangeClient(_handler.Invoker);
		// The call gets a deadline 24 hours from now; if the stream is still open then, gRPC ends
		// it with DeadlineExceeded, which reaches the general RpcException branch. Disposing the
		// call when the method leaves, including after an early break, releases it.
		using var call = client.PollDriveUploadProgressRpc(
			request,
			null,
			DateTime.UtcNow.AddHours(24),
			cancellationToken);
		await foreach (var shard in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
		{
			// The callback runs before the terminal check, so it also receives the final
			// completed, failed, cancelled or expired shard; an exception thrown by the callback
			// is caught below and returned as its message.
			await onShard(shard).ConfigureAwait(false);
			if (IsTerminalUploadStatus(shard.Status)) break;
		}
		return MethodResult.Success;
	}
	catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
	{
		// The filter matches only when this method's token was cancelled, so any other
		// cancellation falls through to the generic handler and becomes a failure.
		return MethodResult.Success;
	}
	catch (RpcException rex) when (rex.StatusCode == StatusCode.Cancelled && cancellationToken.IsCancellationRequested)
	{
		// gRPC reports token cancellation as an RpcException with status Cancelled; it is treated
		// like the case above.
		return MethodResult.Success;
	}
	catch (RpcException rex)
	{
		// Any other gRPC failure, an expired deadline included, becomes a failure carrying the
		// status detail.
		return new(rex.Status.Detail);
	}
	catch (Exception ex)
	{
		return new(ex.Message);
	}
}

	/// <summary>
	/// The Xsdoc unary methods use ExecuteRawAsync, so a response whose Meta marks an error still
	/// comes back as a success value and the caller must inspect Meta; cancellation by the caller
	/// is rethrown rather than returned.
	/// </summary>
	public Task<Result<CreateXsdocFileResponse, string>> CreateXsdocFileAsync(
		CreateXsdocFileMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.CreateXsdocFileRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<OpenXsdocResponse, string>> OpenXsdocAsync(
		OpenXsdocMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.OpenXsdocRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<ApplyXsdocOpsResponse, string>> ApplyXsdocOpsAsync(
		ApplyXsdocOpsMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.ApplyXsdocOpsRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<XsdocLeaseResponse, string>> RenewXsdocLeaseAsync(
		RenewXsdocLeaseMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.RenewXsdocLeaseRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<XsdocOperationResponse, string>> ReleaseXsdocLeaseAsync(
		ReleaseXsdocLeaseMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.ReleaseXsdocLeaseRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<XsdocOpsPageResponse, string>> GetXsdocOpsSinceAsync(
		GetXsdocOpsSinceMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.GetXsdocOpsSinceRpcAsync(request, cancellationToken: token),
			ct);

	public Task<Result<XsdocHeadResponse, string>> GetXsdocHeadAsync(
		GetXsdocHeadMessage request,
		CancellationToken ct = default)
		=> ExecuteRawAsync(
			(client, token) => client.GetXsdocHeadRpcAsync(request, cancellationToken: token),
			ct);

	/// <summary>
	/// Copies a server-streamed PDF into destination. The first shard is a header whose TotalBytes
	/// announces the size; each later shard's Data is appended, and the running total must end
	/// exactly at the announced size. For example, a header of 1000 followed by shards of 600 and
	/// 400 succeeds, while a further 1-byte shard would bring the total to 1001 and fail.
	/// </summary>
	public async Task<VoidResult<string>> ExportXsdocPdfAsync(
		ExportXsdocPdfMessage request,
		System.IO.Stream destination,
		CancellationToken cancellationToken = default)
	{
		if (request == null) return new("request is required.");
		if (destination == null) return new("destination is required.");

		try
		{
			var client = new OfficeDriveExchange.OfficeDriveExchangeClient(_handler.Invoker);
			using var call = client.ExportXsdocPdfRpc(
				request,
				null,
				cancellationToken: cancellationToken);
			// first marks the header shard; expected and received hold the announced and counted
			// byte totals.
			var first = true;
			long expected = 0;
			long received = 0;
			await foreach (var shard in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
			{
				var meta = shard.Meta;
				// The error flag is checked before the header logic, so an error shard ends the
				// export at any point, and bytes already written stay in destination.
				if (meta != null && meta.IsError)
				{
					// Missing Info or DebugCode fall back to a generic message and debug code 0.
					return new(meta.Info ?? "PDF export failed.", meta.DebugCode ?? 0);
				}

				if (first)
				{
					first = false;
					// Data on the header shard is neither counted nor written, because the loop
					// continues straight after reading the size.
					expected = shard.TotalBytes;
					// A negative or oversized announcement stops the export before anything is
					// written.
					if (expected < 0 || expected > MaxXsdocPdfExportBytes)
					{
						return new("The PDF export reported an invalid size.");
					}

					continue;
				}

				received += shard.Data.Length;
				// The overrun check runs before the write, so the shard that would exceed the
				// announced size never reaches destination.
				if (received > expected)
				{
					return new("The PDF export sent more data than announced.");
				}

				// Empty shards add zero and skip the write call.
				if (shard.Data.Length > 0)
				{
					await destination.WriteAsync(shard.Data.Memory, cancellationToken).ConfigureAwait(false);
				}
			}

			// first still true means the stream closed without any shard; otherwise the totals
			// must match. A header announcing 0 with no data shards after it passes and writes
			// nothing.
			if (first || received != expected)
			{
				return new("The PDF export ended before all data arrived.");
			}

			return MethodResult.Success;
		}
		catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
		{
			// Caller cancellation propagates as an exception here, unlike the polling and watch
			// methods, which return success.
			throw;
		}
		catch (RpcException rex)
		{
			// ResourceExhausted is tagged with the rate-limit debug code; other statuses return
			// the detail alone.
			return rex.StatusCode == StatusCode.ResourceExhausted
				? new(rex.Status.Detail, XsdocExportRateLimitedDebugCode)
				: new(rex.Status.Detail);
		}
		catch (Exception ex)
		{
			return new(ex.Message);
		}
	}

	/// <summary>
	/// Uses the same header-then-data protocol as the PDF export, with the smaller Word size cap,
	/// and the header shard also supplies the warnings returned on success.
	/// </summary>
	public async Task<Result<IReadOnlyList<string>, string>> ExportXsdocDocxAsync(
		ExportXsdocDocxMessage request,
		System.IO.Stream destination,
		CancellationToken cancellationToken = default)
	{
		if (request == null) return new("request is required.");
		if (destination == null) return new("destination is required.");

		try
		{
			var client = new OfficeDriveExchange.OfficeDriveExchangeClient(_handler.Invoker);
			using var call = client.ExportXsdocDocxRpc(
				request,
				null,
				cancellationToken: cancellationToken);
			// Success requires a header shard, which reassigns this, so the list returned on
			// success always comes from the header.
			IReadOnlyList<string> warnings = Array.Empty<string>();
			var first = true;
			long expected = 0;
			long received = 0;
			await foreach (var shard in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
			{
				var meta = shard.Meta;
				if (meta != null && meta.IsError)
				{
					return new(meta.Info ?? "Word export failed.", meta.DebugCode ?? 0);
				}

				if (first)
				{
					first = false;
					// ToArray copies the repeated field into a new array, so the returned list
					// does not depend on the shard.
					warnings = shard.Warnings.ToArray();
					expected = shard.TotalBytes;
					if (expected < 0 || expected > MaxXsdocDocxExportBytes)
					{
						return new("The Word export reported an invalid size.");
					}

					continue;
				}

				received += shard.Data.Length;
				if (received > expected)
				{
					return new("The Word export sent more data than announced.");
				}

				if (shard.Data.Length > 0)
				{
					await destination.WriteAsync(shard.Data.Memory, cancellationToken).ConfigureAwait(false);
				}
			}

			if (first || received != expected)
			{
				return new("The Word export ended before all data arrived.");
			}

			// On success the value is the header's warnings, possibly empty.
			return new(warnings);
		}
		catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
		{
			throw;
		}
		catch (RpcException rex)
		{
			return rex.StatusCode == StatusCode.ResourceExhausted
				? new(rex.Status.Detail, XsdocExportRateLimitedDebugCode)
				: new(rex.Status.Detail);
		}
		catch (Exception ex)
		{
			return new(ex.Message);
		}
	}

	/// <summary>
	/// Forwards document events to onShard until the stream ends, the caller cancels, or an event
	/// of kind deleted, resync or accessLost arrives; those kinds reach the callback first and then
	/// the loop stops. Error shards are not passed to the callback and end the watch as a failure.
	/// </summary>
	public async Task<VoidResult<string>> WatchXsdocEventsAsync(
		WatchXsdocEventsMessage request,
		Func<XsdocEventShard, Task> onShard,
		CancellationToken cancellationToken = default)
	{
		if (request == null) return new("request is required.");
		if (onShard == null) return new("onShard is required.");

		try
		{
			var client = new OfficeDriveExchange.OfficeDriveExchangeClient(_handler.Invoker);
			// Same 24-hour deadline as upload polling; its expiry comes back as an RpcException
			// failure.
			using var call = client.WatchXsdocEventsRpc(
				request,
				null,
				DateTime.UtcNow.AddHours(24),
				cancellationToken);
			await foreach (var shard in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
			{
				var meta = shard.Meta;
				if (meta != null && meta.IsError)
				{
					return new(meta.Info ?? "Document watch failed.", meta.DebugCode ?? 0);
				}

				await onShard(shard).ConfigureAwait(false);
				var kind = shard.Kind;
				// Kinds are compared exactly and case-sensitively, unlike upload statuses, which
				// are trimmed and lower-cased first.
				if (kind == "deleted" || kind == "resync" || kind == "accessLost")
				{
					break;
				}
			}

			return MethodResult.Success;
		}
		catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
		{
			// As in upload polling, cancellation through the caller's token is a normal end.
			return MethodResult.Success;
		}
		catch (RpcException rex) when (
			rex.StatusCode == StatusCode.Cancelled && cancellationToken.IsCancellationRequested)
		{
			return MethodResult.Success;
		}
		catch (RpcException rex)
		{
			return new(rex.Status.Detail);
		}
		catch (Exception ex)
		{
			return new(ex.Message);
		}
	}

	/// <summary>
	/// Runs one unary call and returns the response without reading its Meta; only transport errors
	/// and exceptions become failures.
	/// </summary>
	private async Task<Result<TResponse, string>> ExecuteRawAsync<TResponse>(
		Func<OfficeDriveExchange.OfficeDriveExchangeClient, CancellationToken, AsyncUnaryCall<TResponse>> call,
		CancellationToken cancellationToken) where TResponse : class
	{
		try
		{
			var client = new OfficeDriveExchange.OfficeDriveExchangeClient(_handler.Invoker);
			var response = await call(client, cancellationToken).ConfigureAwait(false);
			return new(response);
		}
		catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
		{
			// Rethrown only when the caller's token was cancelled; any other
			// OperationCanceledException is returned as its message by the last handler.
			throw;
		}
		catch (RpcException ex)
		{
			return new(ex.Status.Detail);
		}
		catch (Exception ex)
		{
			return new(ex.Message);
		}
	}

	/// <summary>
	/// Normalises before comparing: " Completed " becomes "completed" and is terminal, while null
	/// becomes an empty string and is not.
	/// </summary>
	private static bool IsTerminalUploadStatus(string status)
	{
		var normalized = (status ?? string.Empty).Trim().ToLowerInvariant();
		return normalized is "completed" or "failed" or "cancelled" or "expired";
	}

	/// <summary>
	/// Runs one unary call, then reads Meta by matching the response's concrete type against the
	/// listed response classes.
	/// </summary>
	private async Task<Result<TResponse, string>> ExecuteAsync<TResponse>(
		Func<OfficeDriveExchange.OfficeDriveExchangeClient, CancellationToken, AsyncUnaryCall<TResponse>> call,
		CancellationToken cancellationToken) where TResponse : class
	{
		try
		{
			var client = new OfficeDriveExchange.OfficeDriveExchangeClient(_handler.Invoker);
			var response = await call(client, cancellationToken);

			// A response type missing from this list throws InvalidOperationException, which the
			// generic handler below returns as a failure carrying that message, so each new unary
			// wrapper needs an entry here.
			var meta = response switch
			{
				DriveDirectoriesResponse r => r.Meta,
				DriveDirectoryResponse r => r.Meta,
				DriveFilesResponse r => r.Meta,
				DriveSearchFilesResponse r => r.Meta,
				DriveFileResponse r => r.Meta,
				DriveOperationResponse r => r.Meta,
				DriveUrlResponse r => r.Meta,
				DriveShareResponse r => r.Meta,
				DriveSharesResponse r => r.Meta,
				DriveResolvedShareResponse r => r.Meta,
				DriveBillingSummaryResponse r => r.Meta,
				DriveBillingActivationResponse r => r.Meta,
				DriveEncryptionSettingResponse r => r.Meta,
				DriveFileRequestResponse r => r.Meta,
				DriveFileRequestsResponse r => r.Meta,
				DriveFileTransferResponse r => r.Meta,
				MoveDriveItemsResponse r => r.Meta,
				CreateDriveUploadJobResponse r => r.Meta,
				GetDriveUploadJobResponse r => r.Meta,
				CancelDriveUploadJobResponse r => r.Meta,
				CreateXsdocFileResponse r => r.Meta,
				OpenXsdocResponse r => r.Meta,
				ApplyXsdocOpsResponse r => r.Meta,
				XsdocLeaseResponse r => r.Meta,
				XsdocOperationResponse r => r.Meta,
				XsdocOpsPageResponse r => r.Meta,
				XsdocHeadResponse r => r.Meta,
				_ => throw new InvalidOperationException($"Unsupported Office response type {typeof(TResponse).Name}.")
			};

			// An error flag in Meta turns an otherwise successful RPC into a failure; a missing
			// Info or DebugCode falls back to a generic message and 0.
			return meta.IsError
				? new(meta.Info ?? "Office Drive request failed", meta.DebugCode ?? 0)
				: new(response);
		}
		catch (RpcException rex) when (rex.StatusCode == StatusCode.Unauthenticated)
		{
			// Unauthenticated calls return the server's status detail as the error.
			return new(rex.Status.Detail);
		}
		catch (RpcException rex)
		{
			return new(rex.Status.Detail);
		}
		catch (Exception ex)
		{
			// This handler also receives caller cancellation, since no cancellation filter comes
			// before it, so a cancelled drive call returns a failure with the exception's message
			// rather than throwing.
			return new(ex.Message);
		}
	}
}
