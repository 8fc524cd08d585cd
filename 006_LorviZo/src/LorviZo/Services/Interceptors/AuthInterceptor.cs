/*
 * Adds the session bearer, serialized as JSON, to each async unary gRPC call under the "ct-bearer"
 * header; blocking calls pass through unchanged.
 */
using LorviZo.Net;
using PelvaVo.Extensions;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace LorviZo.Services.Interceptors
{
    public class AuthInterceptor : Interceptor
    {
        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            // The session is resolved from SharedServiceProvider on every call, so Provider must
            // be set before the first call.
            var _sessionService = SharedServiceProvider.Provider.GetService<SessionService>();

            if (_sessionService.Bearer is not null)
            {
                var headers = context.Options.Headers ?? new Metadata();

                headers.Add("ct-bearer", _sessionService.Bearer.ToJson() );
                // The context is rebuilt because the header set may be a new Metadata that the old
                // options do not hold.
                context = new ClientInterceptorContext<TRequest, TResponse>(context.Method, context.Host, context.Options.WithHeaders(headers));
            }

            return continuation(request, context);
        }

        public override TResponse BlockingUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            BlockingUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            return base.BlockingUnaryCall(request, context, continuation);
        }
    }
}
