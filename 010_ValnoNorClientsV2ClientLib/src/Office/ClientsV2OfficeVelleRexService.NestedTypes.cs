/*
 * Holds nested helper types for ClientsV2OfficeVelleRexService: an empty value record, a class
 * pairing the service with an edge session client, and an exception whose message carries a
 * server-stopping token.
 */
using System;
using VelleRex.Client;

namespace ValnoNor.ClientsV2.ClientLib.Office;

public sealed partial class ClientsV2OfficeVelleRexService
{
    private readonly partial record struct BackgroundEdgeSession : IEquatable<BackgroundEdgeSession>
    {
    }

    private sealed class ClosedDisposeWork(ClientsV2OfficeVelleRexService service, VelleRexEdgeSessionClient client)
    {
        public ClientsV2OfficeVelleRexService Service { get; } = service;
        public VelleRexEdgeSessionClient Client { get; } = client;
    }

    internal sealed class EdgeServerStoppingException : Exception
    {
        internal const string StoppingToken = "server_stopping";
        internal const string DeallocatingToken = "vellerex.server.deallocating";

        /// <summary>
        /// The token is both the exception message and Token, so the two always match.
        /// </summary>
        internal EdgeServerStoppingException(string token) : base(token)
        {
            Token = token;
        }

        internal string Token { get; }
    }
}
