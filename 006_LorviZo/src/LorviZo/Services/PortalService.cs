/*
 * Sends JSON POST requests to the customer portal's /api endpoints and turns each response into a
 * result holding either data or a localized error message. All instances share one static
 * HttpClient whose base address comes from AppUrlResolver. Locale strings and the logger are
 * pulled from the shared service provider when an instance is created. Two private helpers build
 * the request and attach a bearer header when a token is held: one deserializes a typed body, the
 * other reports only success. OpenSupportTicketAsync passes ticket fields through the untyped
 * helper.
 */
using LorviZo.Net;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using PelvaVo.Types;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace LorviZo.Services;

public class PortalService
{
    /// <summary>
    /// Static, so every PortalService reuses one client and its connection pool. Relative paths
    /// such as /api/Support/OpenTicket resolve against this base address.
    /// </summary>
    private static readonly HttpClient _httpClient = new()
    {
        BaseAddress = new(AppUrlResolver.CustomerPortalUrl),
    };

    private readonly EntityLocales _locales = SharedServiceProvider.Provider.GetService<LocaleService>().Repo;
    private readonly ICtLogger _logger = SharedServiceProvider.Provider.GetService<ICtLogger>();

    private string? _bearer = null;

    /// <summary>
    /// On a non-success status, the error text is the JSON body's "message" property, or
    /// UnknownError when that value is null. A successful body that deserializes to null also
    /// yields UnknownError. This overload has no catch blocks of its own.
    /// </summary>
    private async Task<Result<TResp, string>> _makeRequestAsync<TResp>(string path, Dictionary<string, object> body)
    {
        using var request = new HttpRequestMessage(HttpMethod.Post, $"/api/{path}");

        // A null body is sent as an empty JSON object, {}.
        request.Content = new StringContent(JsonSerializer.Serialize(body ?? []), Encoding.UTF8, "application/json");
        if (_bearer is not null)
        {
            request.Headers.Add("Authorization", $"Bearer {_bearer}");
        }

        using var resp = await _httpClient.SendAsync(request);
        var respString = await resp.Content.ReadAsStringAsync();

        if (!resp.IsSuccessStatusCode)
        {
            var message = JsonDocument.Parse(respString).RootElement.GetProperty("message");
            return new(message.GetString() ?? _locales.UnknownError);
        }

        var item = JsonSerializer.Deserialize<TResp>(respString);
        if (item is null)
        {
            return new(_locales.UnknownError);
        }

        return new(item);
    }

    private async Task<VoidResult<string>> _makeRequestAsync(string path, Dictionary<string, object> body)
    {
        try
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, $"/api/{path}");

            request.Content = new StringContent(JsonSerializer.Serialize(body ?? []), Encoding.UTF8, "application/json");
            if (_bearer is not null)
            {
                request.Headers.Add("Authorization", $"Bearer {_bearer}");
            }

            using var resp = await _httpClient.SendAsync(request);
            // The body is parsed before the status check, so a non-JSON or empty response, even
            // with a success status, throws JsonException and is returned as NetworkError.
            using var docResult = JsonDocument.Parse(await resp.Content.ReadAsStringAsync());

            if (!resp.IsSuccessStatusCode)
            {
                var message = docResult.RootElement.GetProperty("message");
                return new(message.GetString() ?? _locales.UnknownError);
            }

            return VoidResult<string>.Success;
        }
        catch (JsonException ex)
        {
            // JSON failures and all other exceptions are logged with different messages but map to
            // the same NetworkError text.
            _logger.LogError(ex, "Failed to parse portal response");
            return new(_locales.NetworkError);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to make portal request");
            return new(_locales.NetworkError);
        }
    }

    public async Task<VoidResult<string>> OpenSupportTicketAsync(string email, string subject, string message, string name, string company)
    {
        // The dictionary keys become the JSON field names the endpoint receives. The result is
        // rewrapped so only success or the error string is returned.
        var resp = await _makeRequestAsync("Support/OpenTicket", new()
        {
            { "email", email },
            { "subject", subject },
            { "message", message },
            { "name", name },
            { "company", company },
        });

        if (resp.IsError)
        {
            return new(resp.Error);
        }

        return VoidResult<string>.Success;
    }
}
