/*
 * Sends one analytics event over gRPC, tagging it with the current OS platform name and turning
 * its values into strings. Failures are logged rather than thrown, so callers always get a success
 * result.
 */
using ValnoNor.Proto;
using LorviZo.Net;
using PelvaVo.Extensions;
using PelvaVo.Types;
using Grpc.Core;

namespace LorviZo.Services;

public sealed class AnalyticsStreamHandle : IAsyncDisposable
{
    private readonly CallInvoker _invoker;

    public AnalyticsStreamHandle(CallInvoker invoker)
    {
        _invoker = invoker;
    }

    public async Task<VoidResult<string>> PushEventAsync(string eventCode,
        Dictionary<string, object>? data = null)
    {
        try
        {
            data ??= new();

            // Overwrites any caller-supplied platform entry, and writes it into the caller's own
            // dictionary when one is passed in.
            data["platform"] =
                Enum.GetName(
                    typeof(PlatformID), Environment.OSVersion.Platform);

            var client = new AnalyticsExchange.AnalyticsExchangeClient(_invoker);

            // String values pass through unchanged, and every other value is serialized with
            // ToJson.
            await client.IngressRpcAsync(new IngressEventMessage
            {
                EventName = eventCode,
                Data =
                {
                    data?.ToDictionary(x => x.Key,
                        x => x.Value as string ?? x.Value.ToJson(true))
                }
            });
        }
        catch (Exception ex)
        {
            SharedServiceProvider.Provider.GetService<ICtLogger>().LogError(ex);
        }

        return VoidResult<string>.Success;
    }

    public async ValueTask DisposeAsync()
    {
    }
}
