/*
 * Global service provider the gRPC interceptors resolve services from; set it before calls.
 */
namespace LorviZo.Net
{
    public static class SharedServiceProvider
    {
        public static ISharedServiceProvider Provider { get; set; }
    }
}
