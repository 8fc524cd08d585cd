using System.Net.Http.Headers;
using System.Text.Json;
using ValnoNor.ClientsV2.UiBridge;
using ValnoNor.Proto;
using VelleRex.Client;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    /// <summary>
    /// office.vellerex.billing.activate: buys the license for a server template. Like the drive and
    /// tasks twins, a non-blank idempotency key is required and a blank payment method is omitted.
    /// </summary>
    public async Task<BridgeInvokeResponse> ActivateBillingAsync(
        string correlationId,
        JsonElement? payload,
        CancellationToken cancellationToken)
    {
        if (!TryResolveAuthenticated(correlationId, out var authFailure))
        {
            return authFailure!;
        }

        if (payload is not { ValueKind: JsonValueKind.Object } json)
        {
            return Fail(correlationId, "Request body is required.");
        }

        if (!TryReadRequired(payload, "templateCodeName", out var templateCodeName, out var earlyError, correlationId))
        {
            return earlyError!;
        }

        // The key is trimmed before the check, so a whitespace-only key fails as missing.
        var idempotencyKey = ReadString(json, "idempotencyKey")?.Trim();
        if (string.IsNullOrWhiteSpace(idempotencyKey))
        {
            return Fail(correlationId, "idempotencyKey is required.");
        }

        var message = new ActivateVelleRexLicenseMessage
        {
            TemplateCodeName = templateCodeName!,
            IdempotencyKey = idempotencyKey,
        };
        // A blank or whitespace-only payment method leaves the field unset rather than sending an
        // empty string.
        var orgPaymentMethodId = ReadString(json, "orgPaymentMethodId")?.Trim();
        if (!string.IsNullOrWhiteSpace(orgPaymentMethodId))
        {
            message.OrgPaymentMethodId = orgPaymentMethodId;
        }

        var result = await _bootstrap.OfficeVelleRex.ActivateLicenseAsync(message, cancellationToken).ConfigureAwait(false);

        return result.IsError
            ? Fail(correlationId, result.Error)
            : Ok(correlationId, new
            {
                summary = MapBillingSummary(result.Value.Summary),
                paymentAction = MapPaymentAction(result.Value),
            });
    }

    /// <summary>
    /// PUTs the source to the edge upload URL with the session's bearer, pushing progress as bytes
    /// go out. The source is disposed here.
    /// </summary>
    private async Task<BridgeInvokeResponse> PutUploadStreamAsync(
        string correlationId,
        VelleRexEdgeSessionClient session,
        Guid uploadId,
        Stream source,
        long total,
        CancellationToken cancellationToken)
    {
        // Disposing through ownedSource covers every exit: the early return for a missing token, a
        // thrown send and a normal return. The caller hands the stream over and must not reuse or
        // dispose it.
        await using var ownedSource = source.ConfigureAwait(false);
        var accessToken = session.AccessToken;
        if (accessToken is not { Length: > 0 })
            return FailUpload(correlationId, uploadId, total, "Edge access token is missing.");

        PublishUploadProgress(uploadId, "uploading", 0, total);
        try
        {
            using var request = new HttpRequestMessage(HttpMethod.Put, VelleRexEdgeSessionClient.UploadPutUri(session.EdgeBaseUrl, uploadId));
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            request.Content = new VelleRexEdgeUploadProgressContent(
                source,
                total,
                bytes => PublishUploadProgress(uploadId, "uploading", bytes, total));
            // HttpClient's default 100-second timeout would cut off long uploads. With an infinite
            // timeout, only the cancellation token stops the send.
            using var http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
            using var response = await http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            var body = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
            // A non-success status does not throw, so the status code and body both go to
            // CompleteUpload. Only HttpRequestException is caught below, so cancellation
            // propagates to the caller.
            return CompleteUpload(correlationId, uploadId, total, (int)response.StatusCode, body);
        }
        catch (HttpRequestException ex)
        {
            LogEdgeUploadFailed(uploadId, ex);
            return FailUpload(correlationId, uploadId, total, "Upload failed: " + ex.Message);
        }
    }
}
