using System;
using System.Threading.Tasks;
using PelvaVo;
using Google.Protobuf.WellKnownTypes;
using Ct = ValnoNor.Proto; // Alias to avoid namespace conflicts with ValnoNor namespace.
using Grpc.Core;
using PelvaVo.Credentials;
using ValnoNor.Proto;

namespace ValnoNor_RemoteAppClientLib
{
    public class ValnoNorAPIv1ClientWrapper
    {
        /// <summary>
        /// Create a new ValnoNorAPIv1ClientWrapper with an APIClient that connects to the server.
        /// </summary>
        /// <param name="client">The gRPC client used to talk to the server.</param>
        public ValnoNorAPIv1ClientWrapper(APIClient client)
        {
            Client = client;
        }

        /// <summary>
        /// This is a public mutable field, so callers can swap the client after construction; every
        /// call uses whatever instance is set at that moment.
        /// </summary>
        public APIClient Client;

        #region authenticated calls
        /// <summary>
        /// Creates a new namespace with the supplied information.
        /// </summary>
        /// <param name="cred">The credential of the calling user.</param>
        /// <param name="name">The name of the new namespace.</param>
        /// <returns>The server's response for the created namespace.</returns>
        public async Task<CreateNamespaceResponse> CreateNamespaceAsync(ValnoNorCredential cred, string name)
        {
            // TransformIn's output is sent as the value of the "serversideCreds" metadata entry,
            // so it must be a string that gRPC accepts as an ASCII header value; binary data would
            // need a "-bin" key.
            var serverCred = cred.TransformIn();
            // The credential travels in call headers, not in the message body, so the server has
            // to read it from metadata under this exact key.
            var response = await this.Client.CreateNamespaceAsync(new CreateNamespaceMessage
            {
                Name = name
            }, new Grpc.Core.Metadata()
            {
                { "serversideCreds", serverCred }
            });

            return response;
        }

        /// <summary>
        /// Updates the name of the namespace with the given ID.
        /// </summary>
        /// <param name="cred">The credential of the calling user.</param>
        /// <param name="namespaceId">The ID of the namespace to rename.</param>
        /// <param name="newName">The new name of the namespace.</param>
        /// <returns>The server's response for the updated namespace.</returns>
        public async Task<UpdateNamespaceResponse> UpdateNamespaceAsync(ValnoNorCredential cred, Guid namespaceId, string newName)
        {
            var serverCred = cred.TransformIn();
            // The Guid is sent as its default "D" text form, with hyphens and no braces, for
            // example "0f8fad5b-d9cb-469f-a165-70867728950e".
            var response = await this.Client.UpdateNamespaceAsync(new UpdateNamespaceMessage()
            {
                NamespaceId = namespaceId.ToString(),
                NewName = newName
            }, new Grpc.Core.Metadata()
            {
                { "serversideCreds", serverCred }
            });
            return response;
        }
        #endregion
        #region unauthenticated calls

        // None for now.

        #endregion
    }
}
