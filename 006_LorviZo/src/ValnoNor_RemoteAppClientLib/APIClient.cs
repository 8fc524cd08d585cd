using ValnoNor.Proto;
using PelvaVo;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;

namespace ValnoNor_RemoteAppClientLib
{
    /// <summary>
    /// gRPC client for ValnoNor.
    /// </summary>
    public class APIClient : ValnoNor.Proto.ValnoNorNamespaceService.ValnoNorNamespaceServiceClient
    {
        /// <summary>
        /// Create a new gRPC client for ValnoNor.
        /// </summary>
        /// <param name="channel">A gRPC channel to use to communicate with the server.</param>
        public APIClient(ChannelBase channel) : base(channel)
        {
            // Call the base constructor to initialize the gRPC client.
            // The channel is used to communicate with the gRPC server.
        }
    }
}
