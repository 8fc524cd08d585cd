/*
 * Raises the shared Unauthorized event for any RpcException, whatever its status code, thrown
 * while starting an async unary call, then rethrows it.
 */
using LorviZo.Static;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace LorviZo.Services.Interceptors
{
    public class ErrorHandlingInterceptor : Interceptor
    {
        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            try
            {
                // Only exceptions thrown while the call starts are caught; errors surfacing when
                // the response is awaited pass by.
                return continuation(request, context);
            }
            catch (RpcException)
            {
                SharedStaticEvents.Unauthorized();
                throw;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
