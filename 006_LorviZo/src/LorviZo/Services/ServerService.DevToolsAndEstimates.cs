/*
 * Wraps the server's gRPC exchanges for a maintenance check, development seeding and cleanup,
 * France PDP mock webhooks, encryption key reset and estimate templates and previews. Each call
 * builds a new exchange client on the shared _handler.Invoker, sends one message and maps the
 * reply. When Meta.IsError is set, the result is a failure carrying Meta.Info. Otherwise the
 * payload is converted into model types or tuples. Most methods log exceptions through _logger and
 * return the localized NetworkError text, but SystemStatusCheckAsync returns the raw exception
 * message and ResetOrgEncryptionKeysAsync lets exceptions propagate. The namespace-scoped calls
 * read the namespace id from _sessionData.SelectedNamespace.
 */
using PelvaVo.Models;
using PelvaVo.Services;
using PelvaVo.Types;
using ValnoNor.Proto;
using static ValnoNor.Proto.SystemExchange;
using static ValnoNor.Proto.DevExchange;
using Grpc.Core;
using static ValnoNor.Proto.EncryptionKeyExchange;
using static ValnoNor.Proto.EstimatesExchange;
using System.Text.Json;
using System.Linq;

namespace LorviZo.Services;

public partial class ServerService
{
    /// <summary>
    /// Reports maintenance only when the first streamed status message carries at least one alert
    /// tag. An empty stream, a timeout and a message with no tags all end in Success, so the check
    /// never holds up a caller for more than about five seconds.
    /// </summary>
    public async Task<VoidResult<string>> SystemStatusCheckAsync()
    {
        // The same token bounds both the stream call and the read loop, so one deadline covers
        // connecting and waiting for the first message.
        var cts = new CancellationTokenSource();
        cts.CancelAfter(TimeSpan.FromSeconds(5));
        try
        {
            var client = new SystemExchangeClient(_handler.Invoker);
            var nextStream = client.GetSystemMaintenanceStatusStream(new GetSystemMaintenanceStatusMessage(), cancellationToken: cts.Token);
            bool hasAlertTag = false;
            // The loop reads at most one message. For example, if the first message has two alert
            // tags, hasAlertTag becomes true and the break ends the read without waiting for later
            // updates.
            await foreach (var tag in nextStream.ResponseStream.ReadAllAsync(cts.Token))
            {
                hasAlertTag = tag.AlertTags.Any();
                break;
            }
            // A stream that closes before sending anything leaves hasAlertTag false, which falls
            // through to Success.
            if (hasAlertTag)
            {
                return new VoidResult<string>("System is under maintenance");
            }

            return VoidResult<string>.Success;
            

        }
        catch (OperationCanceledException)
        {
            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            // Unlike the other methods here, this returns the exception's own message rather than
            // the localized network error.
            return new (ex.Message);
        }
        finally
        {
            // Cancelling in finally also runs after the early break, which ends the still-open
            // server stream.
            await cts.CancelAsync();
        }
    }
    
    /// <summary>
    /// Returns the product ids that the server reports as seeded for the currently selected
    /// namespace.
    /// </summary>
    public async Task<Result<IReadOnlyList<Guid>, string>> SeedNamespaceShopProductsAsync()
    {
        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            var response = await client.SeedNamespaceShopProductsRpcAsync(new SeedNamespaceShopProductsMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });
            if (response.Meta.IsError)
            {
                return new Result<IReadOnlyList<Guid>, string>(response.Meta.Info);
            }

            // Each id string is parsed with Guid.Parse. A malformed id throws, lands in the catch
            // below and is reported as the network error.
            return new Result<IReadOnlyList<Guid>, string>(response.ProductIds.Select(Guid.Parse).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<IReadOnlyList<Guid>, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Asks the server to seed count bills into the selected namespace and returns the ids it
    /// created; count defaults to 8 and is sent unchanged.
    /// </summary>
    public async Task<Result<IReadOnlyList<Guid>, string>> SeedNamespaceBillsAsync(int count = 8)
    {
        // The guard rejects both a missing namespace and the empty Guid before any network
        // traffic, so no request is sent with an all-zero namespace id.
        if (_sessionData.SelectedNamespace == null || _sessionData.SelectedNamespace.Id == Guid.Empty)
        {
            return new Result<IReadOnlyList<Guid>, string>("No selected namespace.");
        }

        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            var response = await client.SeedNamespaceBillsRpcAsync(new SeedNamespaceBillsMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                Count = count
            });

            if (response.Meta.IsError)
            {
                return new Result<IReadOnlyList<Guid>, string>(response.Meta.Info);
            }

            return new Result<IReadOnlyList<Guid>, string>(response.BillIds.Select(Guid.Parse).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<IReadOnlyList<Guid>, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Clears rate-limit events on the server and returns how many user and host events it deleted.
    /// </summary>
    public async Task<Result<(int UserEventsDeleted, int HostEventsDeleted), string>> ClearRateLimitEventsAsync()
    {
        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            var response = await client.ClearRateLimitEventsRpcAsync(new ClearRateLimitEventsMessage());

            if (response.Meta.IsError)
            {
                return new Result<(int, int), string>(response.Meta.Info);
            }

            // The unnamed tuple converts to the named return type by position: the first item is
            // UserEventsDeleted and the second is HostEventsDeleted, so swapping them would
            // silently mislabel the counts.
            return new Result<(int, int), string>((response.UserEventsDeleted, response.HostEventsDeleted));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<(int, int), string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Requests countPerType credits of each kind, defaulting to 5. It returns the four granted
    /// counts as the server reports them, which are not necessarily equal to the request.
    /// </summary>
    public async Task<Result<(int BillsGranted, int EmailsGranted, int ExportsGranted, int BillScansGranted), string>> SeedOrgCreditsAsync(int countPerType = 5)
    {
        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            var response = await client.SeedOrgCreditsRpcAsync(new SeedOrgCreditsMessage
            {
                CountPerType = countPerType
            });

            if (response.Meta.IsError)
            {
                return new Result<(int, int, int, int), string>(response.Meta.Info);
            }

            // Position decides the names: Bills, Emails, Exports, then BillScans. Reordering these
            // arguments changes what each named element means to callers.
            return new Result<(int, int, int, int), string>((
                response.BillsGranted,
                response.EmailsGranted,
                response.ExportsGranted,
                response.BillScansGranted));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<(int, int, int, int), string>(_localeService.Repo.NetworkError);
        }
    }
    
    /// <summary>
    /// Returns the server's SeededCount, not the requested count; the default request is 40000
    /// bills. It uses the same selected-namespace guard as SeedNamespaceBillsAsync.
    /// </summary>
    public async Task<Result<int, string>> SeedNamespaceBillsBulkAsync(int count = 40000)
    {
        if (_sessionData.SelectedNamespace == null || _sessionData.SelectedNamespace.Id == Guid.Empty)
        {
            return new Result<int, string>("No selected namespace.");
        }

        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            var response = await client.SeedNamespaceBillsBulkRpcAsync(new SeedNamespaceBillsBulkMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                Count = count
            });

            if (response.Meta.IsError)
            {
                return new Result<int, string>(response.Meta.Info);
            }

            return new Result<int, string>(response.SeededCount);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<int, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Debug only.
    /// </summary>
    public async Task<VoidResult<string>> InactivateFrenchPdpMandateAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            // ConfigureAwait(false) means the code after this await may run off the caller's
            // synchronization context, so nothing after it may touch UI state.
            var response = await client.InactivateFrenchPdpMandateRpcAsync(new InactivateFrenchPdpMandateMessage(), cancellationToken: cancellationToken).ConfigureAwait(false);
            if (response.Meta.IsError)
            {
                // A missing debug code is passed on as 0 alongside the server's info text.
                var debugCode = response.Meta.DebugCode ?? 0;
                return new VoidResult<string>(response.Meta.Info, debugCode);
            }

            return VoidResult<string>.Success;
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unimplemented)
        {
            return new VoidResult<string>("French mandate inactivation is not available in this environment.");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Debug only.
    /// </summary>
    public async Task<VoidResult<string>> SkipFrenchPdpIdentityVerificationAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var client = new DevExchangeClient(_handler.Invoker);
            // This follows the same pattern as the mandate inactivation call: the caller's token,
            // ConfigureAwait(false), and a debug code that defaults to 0.
            var response = await client.SkipFrenchPdpIdentityVerificationRpcAsync(new SkipFrenchPdpIdentityVerificationMessage(), cancellationToken: cancellationToken).ConfigureAwait(false);
            if (response.Meta.IsError)
            {
                var debugCode = response.Meta.DebugCode ?? 0;
                return new VoidResult<string>(response.Meta.Info, debugCode);
            }

            return VoidResult<string>.Success;
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unimplemented)
        {
            return new VoidResult<string>("Identity verification skip is not available in this environment.");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Debug only. Forwards a pre-serialized document to the local mock webhook.
    /// </summary>
    public async Task<Result<FrancePdpMockWebhookReceiptDto, string>> EmitFrancePdpMockWebhookAsync(SendDebugSelfBilledDocumentMessage document, CancellationToken cancellationToken = default)
    {
        try
        {
            // The caller's document is wrapped as-is inside the emit request and is not
            // re-serialized here.
            var client = new DevExchangeClient(_handler.Invoker);
            var request = new EmitFrancePdpMockWebhookMessage
            {
                Document = document
            };
            var response = await client.EmitFrancePdpMockWebhookRpcAsync(request, cancellationToken: cancellationToken).ConfigureAwait(false);
            if (response.Meta.IsError)
            {
                // The failure text combines the server info with the webhook HTTP status through
                // FormatMockWebhookError, and it also carries the debug code (0 when absent).
                return new Result<FrancePdpMockWebhookReceiptDto, string>(
                    FormatMockWebhookError(response.Meta.Info, response.WebhookHttpStatus),
                    response.Meta.DebugCode ?? 0);
            }

            // Null reply fields become empty strings or status 0. A blank or whitespace-only UBL
            // body becomes null, so callers can test UBL presence with a null check.
            return Result<FrancePdpMockWebhookReceiptDto, string>.AsValue(new FrancePdpMockWebhookReceiptDto(
                response.InvocationUlid ?? string.Empty,
                response.WebhookHttpStatus ?? 0,
                response.TypeCode ?? string.Empty,
                response.CustomizationId ?? string.Empty,
                response.ProfileId ?? string.Empty,
                string.IsNullOrWhiteSpace(response.UblXml) ? null : response.UblXml));
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unimplemented)
        {
            return new Result<FrancePdpMockWebhookReceiptDto, string>("Local mock webhook emit is not available in this environment.");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<FrancePdpMockWebhookReceiptDto, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Debug only. Forwards a pre-serialized lifecycle document to the local mock lifecycle webhook.
    /// </summary>
    public async Task<Result<FrancePdpMockLifecycleWebhookReceiptDto, string>> EmitFrancePdpMockLifecycleWebhookAsync(
        SendDebugLifecycleNotificationMessage document,
        CancellationToken cancellationToken = default)
    {
        try
        {
            // This mirrors EmitFrancePdpMockWebhookAsync but for lifecycle documents. The receipt
            // holds the lifecycle StatusCode and Xml instead of type, customization, profile and
            // UBL fields.
            var client = new DevExchangeClient(_handler.Invoker);
            var request = new EmitFrancePdpMockLifecycleWebhookMessage
            {
                Document = document
            };
            var response = await client.EmitFrancePdpMockLifecycleWebhookRpcAsync(request, cancellationToken: cancellationToken).ConfigureAwait(false);
            if (response.Meta.IsError)
            {
                return new Result<FrancePdpMockLifecycleWebhookReceiptDto, string>(
                    FormatMockWebhookError(response.Meta.Info, response.WebhookHttpStatus),
                    response.Meta.DebugCode ?? 0);
            }

            // The receipt's StatusCode here is the lifecycle status string from the reply,
            // separate from WebhookHttpStatus. A blank Xml body becomes null.
            return Result<FrancePdpMockLifecycleWebhookReceiptDto, string>.AsValue(new FrancePdpMockLifecycleWebhookReceiptDto(
                response.InvocationUlid ?? string.Empty,
                response.WebhookHttpStatus ?? 0,
                response.StatusCode ?? string.Empty,
                string.IsNullOrWhiteSpace(response.Xml) ? null : response.Xml));
        }
        catch (RpcException ex) when (ex.StatusCode == StatusCode.Unimplemented)
        {
            return new Result<FrancePdpMockLifecycleWebhookReceiptDto, string>("Local mock webhook emit is not available in this environment.");
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<FrancePdpMockLifecycleWebhookReceiptDto, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Builds one error line that mentions the webhook HTTP status exactly once. With status null
    /// it returns info, or empty text when info is null. With status 502 and blank info it returns
    /// "Local mock webhook returned HTTP 502". With info "Upstream failed" it returns "Upstream
    /// failed (HTTP 502)".
    /// </summary>
    private static string FormatMockWebhookError(string? info, int? webhookHttpStatus)
    {
        if (webhookHttpStatus is not { } status)
        {
            return info ?? string.Empty;
        }

        var statusToken = $"HTTP {status}";
        if (string.IsNullOrWhiteSpace(info))
        {
            return $"Local mock webhook returned {statusToken}";
        }

        // Text already naming the status is returned unchanged. For example, "HTTP 502 from mock"
        // matches the first test and "code 502" matches the second, so neither gets a duplicate
        // suffix. The digit test is a plain substring match, so "5021" also counts as containing
        // 502.
        if (info.Contains(statusToken, StringComparison.OrdinalIgnoreCase)
            || info.Contains(status.ToString(), StringComparison.Ordinal))
        {
            return info;
        }

        return $"{info} ({statusToken})";
    }

    /// <summary>
    /// This method has no try/catch, so transport exceptions reach the caller instead of becoming a
    /// NetworkError result.
    /// </summary>
    public async Task<VoidResult<string>> ResetOrgEncryptionKeysAsync()
    {
        var client = new EncryptionKeyExchangeClient(_handler.Invoker);
        var response = await client.ResetEncryptionKeyRpcAsync(new ResetEncryptionKeyMessage());
        if (response.Meta.IsError)
        {
            return new VoidResult<string>(response.Meta.Info);
        }
        
        return VoidResult<string>.Success;
    }
    
    /// <summary>
    /// Renders a template, optionally filled with an estimate, as a PDF when asPdf is true and
    /// otherwise as an image. It returns the bytes in a new MemoryStream that the caller owns and
    /// should dispose.
    /// </summary>
    public async Task<Result<MemoryStream, string>> GenerateEstimatePreviewAsync(CustomerEstimateTemplate template, CustomerEstimate? estimate, PelvaVo.Services.ClientLanguage language, bool asPdf)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var msg = new GenerateEstimatePreviewMessage
            {
                Format = asPdf ? ValnoNor.Proto.EstimatePdfFormatRequest.EstimatePdf : ValnoNor.Proto.EstimatePdfFormatRequest.EstimateImg,
                JsonTemplate = JsonSerializer.Serialize(template),
                Language = (int)language
            };
            
            // Without an estimate, JsonEstimate is simply not set, and the server renders the
            // template on its own.
            if (estimate != null)
            {
                msg.JsonEstimate = JsonSerializer.Serialize(estimate);
            }
            
            var response = await client.GenerateEstimatePreviewRpcAsync(msg);
            
            if (response.Meta.IsError)
                return new Result<MemoryStream, string>(response.Meta.Info);
            
            var stream = new MemoryStream();
            response.DocumentBytes.WriteTo(stream);
            // Rewinding is needed because WriteTo leaves the position at the end. Without it, a
            // reader would see an empty stream.
            stream.Position = 0;
            
            return new Result<MemoryStream, string>(stream);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<MemoryStream, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Asks the server to email the given estimate rendered with the given template and language.
    /// The ids are sent as standard hyphenated Guid strings.
    /// </summary>
    public async Task<VoidResult<string>> SendEmailEstimateAsync(string email, Guid estimateId, Guid templateId, PelvaVo.Services.ClientLanguage language)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var response = await client.SendEmailEstimateRpcAsync(new SendEmailEstimateMessage
            { 
                Email = email, 
                EstimateId = estimateId.ToString(),
                TemplateId = templateId.ToString(),
                Language = (int)language
            });
            if (response.Meta.IsError) return new VoidResult<string>(response.Meta.Info);
            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// The id passed in is sent in the EstimateId field of the template delete message, and only
    /// success or the server's info text comes back.
    /// </summary>
    public async Task<VoidResult<string>> DeleteEstimateTemplateAsync(Guid estimateId)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var response = await client.DeleteEstimateTemplateRpcAsync(new DeleteEstimateTemplateMessage
            {
                EstimateId = estimateId.ToString()
            });
            if (response.Meta.IsError)
            { 
                return new VoidResult<string>(response.Meta.Info);
            }
            
            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new VoidResult<string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// The template is converted to its proto form and sent. The result is built from the template
    /// the server returns, not from the input, so server-side changes are reflected.
    /// </summary>
    public async Task<Result<CustomerEstimateTemplate, string>> UpdateEstimateTemplateAsync(CustomerEstimateTemplate template)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var response = await client.UpdateEstimateTemplateRpcAsync(new UpdateEstimateTemplateMessage
            {
                Template = template.ToProto()
            });
            if (response.Meta.IsError) return new Result<CustomerEstimateTemplate, string>(response.Meta.Info);
            return new Result<CustomerEstimateTemplate, string>(CustomerEstimateTemplate.FromProto(response.Template));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<CustomerEstimateTemplate, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Fetches the templates of the selected namespace and converts each proto back into a model,
    /// keeping the server's order.
    /// </summary>
    public async Task<Result<List<CustomerEstimateTemplate>, string>> GetEstimateTemplatesAsync()
    {
        try
        { 
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var response = await client.GetTemplatesRpcAsync(new GetEstimateTemplatesMessage
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });
            if (response.Meta.IsError)
            {
                return new Result<List<CustomerEstimateTemplate>, string>(response.Meta.Info);
            }
            
            return new Result<List<CustomerEstimateTemplate>, string>(response.Templates.Select(CustomerEstimateTemplate.FromProto).ToList());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<List<CustomerEstimateTemplate>, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Creation follows the same round trip as update: the model goes out as a proto, and the
    /// server's copy comes back as the result.
    /// </summary>
    public async Task<Result<CustomerEstimateTemplate, string>> CreateEstimateTemplateAsync(CustomerEstimateTemplate template)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var response = await client.CreateTemplateRpcAsync(new CreateEstimateTemplateMessage
            {
                Template = template.ToProto()
            });
            if (response.Meta.IsError) return new Result<CustomerEstimateTemplate, string>(response.Meta.Info);
            return new Result<CustomerEstimateTemplate, string>(CustomerEstimateTemplate.FromProto(response.Template));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<CustomerEstimateTemplate, string>(_localeService.Repo.NetworkError);
        }
    }

    /// <summary>
    /// Looks up one estimate by its id string and converts the server's proto into a
    /// CustomerEstimate. Server-side errors come back as the Meta.Info text.
    /// </summary>
    public async Task<Result<CustomerEstimate, string>> GetEstimateAsync(Guid estimateId)
    {
        try
        {
            var client = new EstimatesExchangeClient(_handler.Invoker);
            var response = await client.GetEstimateRpcAsync(new GetEstimateMessage
            {
                Id = estimateId.ToString()
            });
            if (response.Meta.IsError) return new Result<CustomerEstimate, string>(response.Meta.Info);
            return new Result<CustomerEstimate, string>(CustomerEstimate.FromProto(response.Estimate));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new Result<CustomerEstimate, string>(_localeService.Repo.NetworkError);
        }
    }
}
