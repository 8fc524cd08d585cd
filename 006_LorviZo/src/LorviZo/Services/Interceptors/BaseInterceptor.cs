/*
 * Tags async unary gRPC calls with a "device-type" header holding the enum name of the session's
 * device type.
 */
using LorviZo.Net;
using Grpc.Core;
using Grpc.Core.Interceptors;

namespace LorviZo.Services.Interceptors
{
    public class BaseInterceptor : Interceptor
    {
        public override AsyncUnaryCall<TResponse> AsyncUnaryCall<TRequest, TResponse>(
            TRequest request,
            ClientInterceptorContext<TRequest, TResponse> context,
            AsyncUnaryCallContinuation<TRequest, TResponse> continuation)
        {
            var deviceLiteService = SharedServiceProvider.Provider.GetService<SessionDataService>();

            if (deviceLiteService.DeviceLite is not null)
            {
                // With the null-conditional, the header is added only when the call options
                // already carry a Metadata; none is created here.
                context.Options.Headers?.Add("device-type", Enum.GetName(deviceLiteService.DeviceLite.DeviceType));
            }

            return continuation(request, context);
        }
    }
}
