/*
 * Wraps the bill template gRPC exchange for the selected namespace and keeps two client-side
 * caches. Single templates are cached by id in _cacheService.BillTemplates, and a miss fetches the
 * whole namespace list and refills the cache with every entry. The namespace's default template is
 * kept in _sessionData.DefaultTemplates. It is read and filled under a semaphore and dropped
 * whenever a new default is set, so the next read goes back to the server. Templates travel as
 * JSON strings inside the RPC messages. Server failures come back as the Meta.Info text on the
 * error side of the result.
 */
using System.Text.Json;
using ValnoNor.Proto;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Net.Client;
using PelvaVo.Extensions;
using Grpc.Core;
using System.Collections.Generic;
using PelvaVo.Models;
using PelvaVo.Types;
using Microsoft.Extensions.Caching.Memory;

namespace LorviZo.Services;

public partial class ServerService
{
    public async Task<Result<BillTemplate, string>> GetBillTemplateAsync(Guid templateId, bool invalidateCache = false)
    {
        try
        {
            // With invalidateCache set, the lookup is skipped, but the list fetch below still
            // overwrites the cache. A forced read therefore also refreshes every other template in
            // the namespace.
            BillTemplate? template = invalidateCache ? null : _cacheService.BillTemplates.Get<BillTemplate>(templateId);
            if (template is null)
            {
                Result<List<BillTemplate>, string> templates = await GetBillTemplatesAsync();
                if (templates.IsError)
                    return new(templates.Error);

                // Every returned template is cached, not just the requested one. If the id is
                // absent from the list, template stays null and the TemplateNotFound text is
                // returned.
                foreach (BillTemplate cachedTemplate in templates.Value)
                {
                    if (cachedTemplate.Id == templateId)
                        template = cachedTemplate;
                    _cacheService.BillTemplates.Set(cachedTemplate.Id, cachedTemplate);
                }
            }
            if (template is null)
                return new(_localeService.Repo.TemplateNotFound);
            return new(template);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<List<BillTemplate>, string>> GetBillTemplatesAsync()
    {
        try
        {
            // A new client is built over the shared invoker on each call, and the request is
            // scoped to the currently selected namespace.
            GetTemplatesResponse response = await new BillTemplateExchange.BillTemplateExchangeClient(_handler.Invoker).GetTemplatesRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            // The whole list arrives as a single JSON string and is deserialized with
            // System.Text.Json default options.
            return new(JsonSerializer.Deserialize<List<BillTemplate>>(response.JsonTemplates));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }

    public async Task<Result<BillTemplate, string>> CreateBillTemplateAsync(BillTemplate template)
    {
        // The template passed in is mutated so its namespace matches the selected one before
        // serialization. The server's returned JSON, not the input object, becomes the result.
        template.NamespaceId = _sessionData.SelectedNamespace.Id;
        // Unlike the read methods, create, update and delete have no try/catch, so RPC and JSON
        // exceptions propagate to the caller.
        CreateTemplateResponse response = await new BillTemplateExchange.BillTemplateExchangeClient(_handler.Invoker).CreateTemplateRpcAsync(new()
        {
            JsonTemplate = JsonSerializer.Serialize(template)
        });
        if (response.Meta.IsError)
            return new(response.Meta.Info);

        return new(JsonSerializer.Deserialize<BillTemplate>(response.JsonTemplate));
    }

    public async Task<VoidResult<string>> UpdateBillTemplateAsync(BillTemplate template)
    {
        UpdateTemplateResponse response = await new BillTemplateExchange.BillTemplateExchangeClient(_handler.Invoker).UpdateTemplateRpcAsync(new()
        {
            Id = template.Id.ToString(),
            JsonTemplate = template.ToJson(false)
        });
        if (response.Meta.IsError)
            return new(response.Meta.Info);

        return VoidResult<string>.Success;
    }

    public async Task<VoidResult<string>> DeleteBillTemplateAsync(Guid templateId)
    {
        DeleteTemplateResponse response = await new BillTemplateExchange.BillTemplateExchangeClient(_handler.Invoker).DeleteTemplateRpcAsync(new()
        {
            Id = templateId.ToString()
        });
        if (response.Meta.IsError)
            return new(response.Meta.Info);

        return VoidResult<string>.Success;
    }

    public async Task<Result<BillTemplate, string>> GetDefaultBillTemplateAsync()
    {
        try
        {
            // The semaphore makes concurrent callers wait, so only one fetch runs at a time and
            // later callers find the default already cached. The finally block releases it on
            // every path, including the early returns.
            await _defaultBillTemplateGetterLock.WaitAsync();
            if (_sessionData.DefaultTemplates.TryGetValue(_sessionData.SelectedNamespace.Id, out BillTemplate? cachedDefault))
                return new(cachedDefault);

            GetDefaultTemplateResponse response = await new BillTemplateExchange.BillTemplateExchangeClient(_handler.Invoker).GetDefaultTemplateRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);

            // A null deserialization result is reported as UnknownError and is not cached, so the
            // next call asks the server again.
            BillTemplate? template = response.TemplateJson.FromJson<BillTemplate>();
            if (template is null)
                return new(_localeService.Repo.UnknownError);
            _sessionData.DefaultTemplates[_sessionData.SelectedNamespace.Id] = template;
            return new(template);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
        finally
        {
            _defaultBillTemplateGetterLock.Release();
        }
    }

    public async Task<VoidResult<string>> SetDefaultBillTemplateAsync(Guid templateId)
    {
        try
        {
            SetDefaultTemplateResponse response = await new BillTemplateExchange.BillTemplateExchangeClient(_handler.Invoker).SetDefaultTemplateRpcAsync(new()
            {
                NamespaceId = _sessionData.SelectedNamespace.Id.ToString(),
                TemplateId = templateId.ToString()
            });
            if (response.Meta.IsError)
                return new(response.Meta.Info);
            // Removing the cached default after success makes the next GetDefaultBillTemplateAsync
            // fetch the new one. On a server error the old entry stays.
            _sessionData.DefaultTemplates.Remove(_sessionData.SelectedNamespace.Id, out _);
            return VoidResult<string>.Success;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex);
            return new(_localeService.Repo.UnknownError);
        }
    }
}
