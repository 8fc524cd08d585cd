/*
 * Calls two Office core RPCs over the handler's invoker and converts their replies and exceptions
 * into Result values. PingAsync returns the server's version string, while GetOfficeSessionAsync
 * checks Meta and then parses the user id and optional organization id.
 */
using ValnoNor.Proto;
using PelvaVo.Types;
using Grpc.Core;

namespace BrivaLor.Services;

public class OfficeCoreService
{
    private readonly OfficeServiceHandler _handler;
    public OfficeCoreService(OfficeServiceHandler handler) { _handler = handler; }

    public async Task<Result<string, string>> PingAsync(CancellationToken ct = default)
    {
        try
        {
            var client = new OfficeCoreExchange.OfficeCoreExchangeClient(_handler.Invoker);
            var response = await client.OfficePingRpcAsync(new OfficePingMessage(), cancellationToken: ct);
            // Both type arguments are string here, so the named factories state which side of the
            // Result is meant.
            return Result<string, string>.AsValue(response.Version);
        }
        catch (RpcException e) when (e.StatusCode == StatusCode.Unauthenticated)
        {
            return Result<string, string>.AsError(e.Status.Detail);
        }
        catch (RpcException e)
        {
            return Result<string, string>.AsError(e.Status.Detail);
        }
        catch (Exception e)
        {
            return Result<string, string>.AsError(e.Message);
        }
    }

    public async Task<Result<(Guid userId, Guid? orgId), string>> GetOfficeSessionAsync(CancellationToken ct = default)
    {
        try
        {
            var client = new OfficeCoreExchange.OfficeCoreExchangeClient(_handler.Invoker);
            var response = await client.GetOfficeSessionRpcAsync(new GetOfficeSessionMessage(), cancellationToken: ct);
            if (response.Meta.IsError)
                return new Result<(Guid, Guid?), string>(response.Meta.Info ?? "GetOfficeSession failed");

            // A malformed or empty UserId makes Guid.Parse throw, and the general catch returns
            // that exception's message as the error.
            var userId = Guid.Parse(response.UserId);
            // An empty OrgId means no organization and yields null; any other text must parse as a
            // Guid.
            Guid? orgId = string.IsNullOrEmpty(response.OrgId) ? null : Guid.Parse(response.OrgId);
            return new Result<(Guid, Guid?), string>((userId, orgId));
        }
        catch (RpcException e) when (e.StatusCode == StatusCode.Unauthenticated)
        {
            // Unlike PingAsync, only Unauthenticated RPC failures return the status detail; other
            // RpcExceptions reach the general catch and report e.Message.
            return new Result<(Guid, Guid?), string>(e.Status.Detail);
        }
        catch (Exception e)
        {
            return new Result<(Guid, Guid?), string>(e.Message);
        }
    }
}
