/*
 * Uploads batch bill scan files to the server by two routes. The first reads a file through a
 * ThrottledStream wrapper in chunks and writes each chunk as a shard to a gRPC client stream that
 * the caller opened, reporting progress after every write; the method never completes that stream
 * itself. The second buffers the whole file in memory while reporting progress, PUTs it over HTTP,
 * and turns the JSON reply into a temporary source reference. Both methods dispose the file's
 * stream when they finish.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Net.Http.Json;
using System.Threading;
using Grpc.Net.Client;
using ValnoNor.Proto;
using PelvaVo.Models;
using PelvaVo.Extensions;
using PelvaVo.Types;

namespace LorviZo.Services;

public partial class ServerService
{
    private async Task _uploadBatchBillFileAsync(
        BatchBillScanUploadFile file,
        int fileNumber,
        Grpc.Core.IClientStreamWriter<PrepareBatchBillsRequestShard> serverStream,
        Func<(int fileNumber, double percentage), Task> onUploadProcessing,
        CancellationToken cancellationToken
    )
    {
        string nsId = _sessionData.SelectedNamespace.Id.ToString();
        long totalBytesRead = 0;
        // Each read fills at most 32 * 1000 = 32,000 bytes. Only the filled prefix
        // buffer.Span[..bytesRead] is copied into a shard, because the last read is usually
        // shorter.
        Memory<byte> buffer = new byte[32 * 1000];
        int bytesRead = 0;
        await using Stream fileStream = file.Stream;
        await using PelvaVo.Types.ThrottledStream throttledStream = new(fileStream, 150000);

        while ((bytesRead = await throttledStream.ReadAsync(buffer, cancellationToken)) > 0)
        {
            await serverStream.WriteAsync(new()
            {
                NamespaceId = nsId,
                FileNumber = fileNumber,
                StreamDataBuffer = Google.Protobuf.ByteString.CopyFrom(buffer.Span[..bytesRead]),
                FileFormat = (int)file.InputType
            }, cancellationToken);
            totalBytesRead += bytesRead;
            // Progress is a fraction, not a percent: after 32,000 of 64,000 bytes it is 0.5. If
            // the cast size is null, the divisor falls back to totalBytesRead, so the value
            // reports 1.
            await onUploadProcessing((fileNumber, totalBytesRead / ((double?)file.FileSize ?? totalBytesRead)));
        }
    }

    private async Task<Result<BatchBillScanAzureTempSource, string>> _uploadBatchBillScanFileViaHttpAsync(
        BatchBillScanUploadFile file,
        Func<(int fileNumber, double percentage), Task> onUploadProcessing,
        CancellationToken cancellationToken)
    {
        // A trailing slash on ServerUrl is trimmed so the path does not double it. With file
        // number 3 and no original name, the query carries fileName=scan-3, and any supplied name
        // is escaped.
        string requestUrl = $"{Config.ConfigurationProvider.ServerUrl.TrimEnd('/')}/api/batch-bill-scans/uploads/{file.FileNumber}?fileFormat={(int)file.InputType}&fileName={Uri.EscapeDataString(file.OriginalFileName ?? $"scan-{file.FileNumber}")}";
        using HttpRequestMessage request = new(HttpMethod.Put, requestUrl);
        request.Headers.Add("ct-bearer", _sessionData.Bearer.ToJson(false));
        await using MemoryStream payloadBuffer = new();
        await using (ProgressReadStream progressStream = new(file.Stream, file.FileSize, async percentage =>
        {
            await onUploadProcessing((file.FileNumber, percentage));
        }))
        {
            // The whole payload is copied into memory before sending. Progress therefore reaches
            // the end before any network transfer starts, and the full file is held in RAM.
            await progressStream.CopyToAsync(payloadBuffer, cancellationToken).ConfigureAwait(false);
        }
        byte[] payloadBytes = payloadBuffer.ToArray();

        request.Content = new ByteArrayContent(payloadBytes);
        // Any input type other than Pdf is labelled image/jpeg.
        request.Content.Headers.ContentType = new MediaTypeHeaderValue(file.InputType == BillScanInputType.Pdf
            ? "application/pdf"
            : "image/jpeg");

        using HttpResponseMessage response = await _handler.HttpClient.SendAsync(
            request,
            HttpCompletionOption.ResponseHeadersRead,
            cancellationToken);

        if (!response.IsSuccessStatusCode)
        {
            // A failed status returns the raw response body as the error text. Exceptions from
            // building, sending or reading are not caught here and reach the caller.
            string errorMessage = await response.Content.ReadAsStringAsync(cancellationToken);
            return new(errorMessage);
        }

        BatchBillScanHttpUploadResponse? payload = await response.Content.ReadFromJsonAsync<BatchBillScanHttpUploadResponse>(cancellationToken);
        if (payload is null)
            return new(_localeService.Repo.UnknownError);

        return new(new BatchBillScanAzureTempSource(payload.TempFileId, payload.FileFormat));
    }
}
