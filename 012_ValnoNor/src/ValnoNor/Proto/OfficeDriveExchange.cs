#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace ValnoNor.Proto {
  public static partial class OfficeDriveExchange
  {
    /// <summary>
    /// Combined with each method name, this forms the call path the server routes on:
    /// "/ValnoNor.OfficeDriveExchange/" plus the name, for example
    /// "/ValnoNor.OfficeDriveExchange/OpenXsdocRpc". It must match the package and service name the
    /// server registers, letter for letter and in case. Any difference still compiles, but every
    /// call then fails at runtime as unimplemented. This field must also keep its place above every
    /// method descriptor. Static initializers run in textual order within this file, so a
    /// descriptor placed above it would be built while it is still null.
    /// </summary>
    static readonly string __ServiceName = "ValnoNor.OfficeDriveExchange";

    /// <summary>
    /// Marshallers.Create takes a writer and a reader. The writer is the shared serialize helper.
    /// The reader is a lambda that passes the deserialization context and
    /// ListDriveDirectoriesMessage.Parser to the shared deserialize helper. Only
    /// ListDriveDirectoriesRpc uses this field, as its request marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ListDriveDirectoriesMessage> __Marshaller_ValnoNor_ListDriveDirectoriesMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ListDriveDirectoriesMessage.Parser));
    /// <summary>
    /// Response side of ListDriveDirectoriesRpc. Parser is read inside the lambda, so it is fetched
    /// each time a reply is decoded rather than once when this field is built.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveDirectoriesResponse> __Marshaller_ValnoNor_DriveDirectoriesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveDirectoriesResponse.Parser));
    /// <summary>
    /// Request marshaller for GetDriveDirectoryRpc only. Like every marshaller here, it must stay
    /// above the descriptor that reads it, because static initializers run in textual order and a
    /// descriptor built first would capture null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveDirectoryMessage> __Marshaller_ValnoNor_GetDriveDirectoryMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveDirectoryMessage.Parser));
    /// <summary>
    /// DriveDirectoryResponse is the reply type of three calls: GetDriveDirectoryRpc,
    /// CreateDriveDirectoryRpc and SetDriveDirectoryAccessOverridesRpc. A change to this field
    /// changes how all three replies are decoded.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveDirectoryResponse> __Marshaller_ValnoNor_DriveDirectoryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveDirectoryResponse.Parser));
    /// <summary>
    /// Request marshaller for CreateDriveDirectoryRpc. Each message type has exactly one marshaller
    /// field in this class, so calls that share a type also share the same instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveDirectoryMessage> __Marshaller_ValnoNor_CreateDriveDirectoryMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveDirectoryMessage.Parser));
    /// <summary>
    /// Request marshaller for DeleteDriveDirectoryRpc alone. Its reply goes through the widely
    /// shared DriveOperationResponse marshaller declared next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DeleteDriveDirectoryMessage> __Marshaller_ValnoNor_DeleteDriveDirectoryMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DeleteDriveDirectoryMessage.Parser));
    /// <summary>
    /// DriveOperationResponse is the reply type of ten calls: DeleteDriveDirectoryRpc,
    /// MoveDriveFileRpc, DeleteDriveFileRpc, RestoreDriveFileRpc, PurgeDriveFileRpc,
    /// RevokeDriveShareRpc, ScheduleDriveBillingCancellationRpc, RevokeDriveFileRequestRpc,
    /// SendDriveFileRequestEmailRpc and DiscardDriveTemporaryFileRpc. Editing this one field
    /// reaches all of them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveOperationResponse> __Marshaller_ValnoNor_DriveOperationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveOperationResponse.Parser));
    /// <summary>
    /// Request marshaller for ListDriveFilesRpc. The trash listing call has its own request type
    /// but decodes the same response type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ListDriveFilesMessage> __Marshaller_ValnoNor_ListDriveFilesMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ListDriveFilesMessage.Parser));
    /// <summary>
    /// DriveFilesResponse decodes the replies of both ListDriveFilesRpc and
    /// ListDriveTrashedFilesRpc. The two calls return the same message shape and differ only in
    /// request type and method name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveFilesResponse> __Marshaller_ValnoNor_DriveFilesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveFilesResponse.Parser));
    /// <summary>
    /// Request marshaller for SearchDriveFilesRpc. Search has a reply type of its own,
    /// DriveSearchFilesResponse, instead of reusing DriveFilesResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.SearchDriveFilesMessage> __Marshaller_ValnoNor_SearchDriveFilesMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.SearchDriveFilesMessage.Parser));
    /// <summary>
    /// Response marshaller read only by SearchDriveFilesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveSearchFilesResponse> __Marshaller_ValnoNor_DriveSearchFilesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveSearchFilesResponse.Parser));
    /// <summary>
    /// Request marshaller for GetDriveFileRpc. The reply is decoded by the DriveFileResponse
    /// marshaller declared next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveFileMessage> __Marshaller_ValnoNor_GetDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveFileMessage.Parser));
    /// <summary>
    /// DriveFileResponse is the reply type of four calls: GetDriveFileRpc, CreateDriveFileRpc,
    /// RenameDriveFileRpc and SetDriveFileAccessOverridesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveFileResponse> __Marshaller_ValnoNor_DriveFileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveFileResponse.Parser));
    /// <summary>
    /// Request marshaller for CreateDriveFileRpc. CreateDriveFileRequestMessage further down is a
    /// different type with its own marshaller. The generic types keep the two from being swapped
    /// into the wrong descriptor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveFileMessage> __Marshaller_ValnoNor_CreateDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveFileMessage.Parser));
    /// <summary>
    /// Request marshaller for MoveDriveFileRpc, which replies with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.MoveDriveFileMessage> __Marshaller_ValnoNor_MoveDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.MoveDriveFileMessage.Parser));
    /// <summary>
    /// Request marshaller for MoveDriveItemsRpc. Unlike MoveDriveFileRpc, this call has a reply
    /// type of its own, declared next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.MoveDriveItemsMessage> __Marshaller_ValnoNor_MoveDriveItemsMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.MoveDriveItemsMessage.Parser));
    /// <summary>
    /// Response marshaller read only by MoveDriveItemsRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.MoveDriveItemsResponse> __Marshaller_ValnoNor_MoveDriveItemsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.MoveDriveItemsResponse.Parser));
    /// <summary>
    /// Request marshaller for RenameDriveFileRpc. Its reply is decoded as DriveFileResponse, the
    /// same type GetDriveFileRpc returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.RenameDriveFileMessage> __Marshaller_ValnoNor_RenameDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.RenameDriveFileMessage.Parser));
    /// <summary>
    /// Request marshaller for DeleteDriveFileRpc, answered with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DeleteDriveFileMessage> __Marshaller_ValnoNor_DeleteDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DeleteDriveFileMessage.Parser));
    /// <summary>
    /// Request marshaller for ListDriveTrashedFilesRpc. Its reply reuses the DriveFilesResponse
    /// marshaller of ListDriveFilesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ListDriveTrashedFilesMessage> __Marshaller_ValnoNor_ListDriveTrashedFilesMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ListDriveTrashedFilesMessage.Parser));
    /// <summary>
    /// Request marshaller for RestoreDriveFileRpc, answered with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.RestoreDriveFileMessage> __Marshaller_ValnoNor_RestoreDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.RestoreDriveFileMessage.Parser));
    /// <summary>
    /// Request marshaller for PurgeDriveFileRpc, answered with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.PurgeDriveFileMessage> __Marshaller_ValnoNor_PurgeDriveFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.PurgeDriveFileMessage.Parser));
    /// <summary>
    /// One request type serves three calls: GetDriveFileDownloadUrlRpc, GetDriveFileViewUrlRpc and
    /// GetDriveFilePreviewUrlRpc all send GetDriveFileUrlMessage, so the server can tell them apart
    /// only by method name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveFileUrlMessage> __Marshaller_ValnoNor_GetDriveFileUrlMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveFileUrlMessage.Parser));
    /// <summary>
    /// DriveUrlResponse decodes the replies of the same three URL calls. Those calls share both
    /// marshallers and differ in nothing but their name strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveUrlResponse> __Marshaller_ValnoNor_DriveUrlResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveUrlResponse.Parser));
    /// <summary>
    /// SetDriveAccessOverridesMessage is the request of two calls with different replies.
    /// SetDriveFileAccessOverridesRpc decodes DriveFileResponse, and
    /// SetDriveDirectoryAccessOverridesRpc decodes DriveDirectoryResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.SetDriveAccessOverridesMessage> __Marshaller_ValnoNor_SetDriveAccessOverridesMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.SetDriveAccessOverridesMessage.Parser));
    /// <summary>
    /// Request marshaller for CreateDriveShareRpc, paired with the DriveShareResponse marshaller
    /// next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveShareMessage> __Marshaller_ValnoNor_CreateDriveShareMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveShareMessage.Parser));
    /// <summary>
    /// Response marshaller read only by CreateDriveShareRpc. Listing shares uses the plural
    /// DriveSharesResponse type instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveShareResponse> __Marshaller_ValnoNor_DriveShareResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveShareResponse.Parser));
    /// <summary>
    /// Request marshaller for RevokeDriveShareRpc, answered with DriveOperationResponse rather than
    /// a share type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.RevokeDriveShareMessage> __Marshaller_ValnoNor_RevokeDriveShareMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.RevokeDriveShareMessage.Parser));
    /// <summary>
    /// Request marshaller for ListDriveSharesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ListDriveSharesMessage> __Marshaller_ValnoNor_ListDriveSharesMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ListDriveSharesMessage.Parser));
    /// <summary>
    /// Response marshaller read only by ListDriveSharesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveSharesResponse> __Marshaller_ValnoNor_DriveSharesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveSharesResponse.Parser));
    /// <summary>
    /// Request marshaller for ResolveDriveShareRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ResolveDriveShareMessage> __Marshaller_ValnoNor_ResolveDriveShareMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ResolveDriveShareMessage.Parser));
    /// <summary>
    /// Response marshaller read only by ResolveDriveShareRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveResolvedShareResponse> __Marshaller_ValnoNor_DriveResolvedShareResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveResolvedShareResponse.Parser));
    /// <summary>
    /// Request marshaller for GetDriveBillingSummaryRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveBillingSummaryMessage> __Marshaller_ValnoNor_GetDriveBillingSummaryMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveBillingSummaryMessage.Parser));
    /// <summary>
    /// Response marshaller read only by GetDriveBillingSummaryRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveBillingSummaryResponse> __Marshaller_ValnoNor_DriveBillingSummaryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveBillingSummaryResponse.Parser));
    /// <summary>
    /// Request marshaller for ActivateDriveBillingRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ActivateDriveBillingMessage> __Marshaller_ValnoNor_ActivateDriveBillingMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ActivateDriveBillingMessage.Parser));
    /// <summary>
    /// Response marshaller read only by ActivateDriveBillingRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveBillingActivationResponse> __Marshaller_ValnoNor_DriveBillingActivationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveBillingActivationResponse.Parser));
    /// <summary>
    /// Request marshaller for ScheduleDriveBillingCancellationRpc. There is no
    /// cancellation-specific reply marshaller, since that call answers with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ScheduleDriveBillingCancellationMessage> __Marshaller_ValnoNor_ScheduleDriveBillingCancellationMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ScheduleDriveBillingCancellationMessage.Parser));
    /// <summary>
    /// Request marshaller for GetDriveEncryptionSettingRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveEncryptionSettingMessage> __Marshaller_ValnoNor_GetDriveEncryptionSettingMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveEncryptionSettingMessage.Parser));
    /// <summary>
    /// DriveEncryptionSettingResponse is the reply of both GetDriveEncryptionSettingRpc and
    /// SetDriveEncryptionSettingRpc, so the read call and the write call return the same shape.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveEncryptionSettingResponse> __Marshaller_ValnoNor_DriveEncryptionSettingResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveEncryptionSettingResponse.Parser));
    /// <summary>
    /// Request marshaller for SetDriveEncryptionSettingRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.SetDriveEncryptionSettingMessage> __Marshaller_ValnoNor_SetDriveEncryptionSettingMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.SetDriveEncryptionSettingMessage.Parser));
    /// <summary>
    /// Request marshaller for the server-streaming PollDriveUploadProgressRpc. The client sends a
    /// single request per call, so this writer runs once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.PollDriveUploadProgressMessage> __Marshaller_ValnoNor_PollDriveUploadProgressMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.PollDriveUploadProgressMessage.Parser));
    /// <summary>
    /// Reads every message of the PollDriveUploadProgressRpc stream. The deserialize lambda
    /// therefore runs once per streamed shard, not once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.PollDriveUploadProgressResponseShard> __Marshaller_ValnoNor_PollDriveUploadProgressResponseShard = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.PollDriveUploadProgressResponseShard.Parser));
    /// <summary>
    /// Request marshaller for CreateDriveFileRequestRpc. It is a distinct type from
    /// CreateDriveFileMessage above, despite the similar name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveFileRequestMessage> __Marshaller_ValnoNor_CreateDriveFileRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveFileRequestMessage.Parser));
    /// <summary>
    /// DriveFileRequestResponse decodes the replies of both CreateDriveFileRequestRpc and
    /// GetDriveFileRequestRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveFileRequestResponse> __Marshaller_ValnoNor_DriveFileRequestResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveFileRequestResponse.Parser));
    /// <summary>
    /// Request marshaller for GetDriveFileRequestRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveFileRequestMessage> __Marshaller_ValnoNor_GetDriveFileRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveFileRequestMessage.Parser));
    /// <summary>
    /// Request marshaller for ListDriveFileRequestsRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ListDriveFileRequestsMessage> __Marshaller_ValnoNor_ListDriveFileRequestsMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ListDriveFileRequestsMessage.Parser));
    /// <summary>
    /// Response marshaller read only by ListDriveFileRequestsRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveFileRequestsResponse> __Marshaller_ValnoNor_DriveFileRequestsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveFileRequestsResponse.Parser));
    /// <summary>
    /// Request marshaller for RevokeDriveFileRequestRpc, answered with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.RevokeDriveFileRequestMessage> __Marshaller_ValnoNor_RevokeDriveFileRequestMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.RevokeDriveFileRequestMessage.Parser));
    /// <summary>
    /// Request marshaller for SendDriveFileRequestEmailRpc, answered with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.SendDriveFileRequestEmailMessage> __Marshaller_ValnoNor_SendDriveFileRequestEmailMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.SendDriveFileRequestEmailMessage.Parser));
    /// <summary>
    /// Request marshaller for CreateDriveFileTransferRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveFileTransferMessage> __Marshaller_ValnoNor_CreateDriveFileTransferMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveFileTransferMessage.Parser));
    /// <summary>
    /// Response marshaller read only by CreateDriveFileTransferRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DriveFileTransferResponse> __Marshaller_ValnoNor_DriveFileTransferResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DriveFileTransferResponse.Parser));
    /// <summary>
    /// Request marshaller for DiscardDriveTemporaryFileRpc, answered with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.DiscardDriveTemporaryFileMessage> __Marshaller_ValnoNor_DiscardDriveTemporaryFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.DiscardDriveTemporaryFileMessage.Parser));
    /// <summary>
    /// Request marshaller for CreateDriveUploadJobRpc. The three upload job calls each have their
    /// own request and response types, six marshallers in all, with none shared.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveUploadJobMessage> __Marshaller_ValnoNor_CreateDriveUploadJobMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveUploadJobMessage.Parser));
    /// <summary>
    /// Response marshaller read only by CreateDriveUploadJobRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateDriveUploadJobResponse> __Marshaller_ValnoNor_CreateDriveUploadJobResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateDriveUploadJobResponse.Parser));
    /// <summary>
    /// Request marshaller for GetDriveUploadJobRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveUploadJobMessage> __Marshaller_ValnoNor_GetDriveUploadJobMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveUploadJobMessage.Parser));
    /// <summary>
    /// Response marshaller read only by GetDriveUploadJobRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetDriveUploadJobResponse> __Marshaller_ValnoNor_GetDriveUploadJobResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetDriveUploadJobResponse.Parser));
    /// <summary>
    /// Request marshaller for CancelDriveUploadJobRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CancelDriveUploadJobMessage> __Marshaller_ValnoNor_CancelDriveUploadJobMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CancelDriveUploadJobMessage.Parser));
    /// <summary>
    /// Response marshaller read only by CancelDriveUploadJobRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CancelDriveUploadJobResponse> __Marshaller_ValnoNor_CancelDriveUploadJobResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CancelDriveUploadJobResponse.Parser));
    /// <summary>
    /// Request marshaller for CreateXsdocFileRpc, paired with CreateXsdocFileResponse next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateXsdocFileMessage> __Marshaller_ValnoNor_CreateXsdocFileMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateXsdocFileMessage.Parser));
    /// <summary>
    /// Response marshaller read only by CreateXsdocFileRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.CreateXsdocFileResponse> __Marshaller_ValnoNor_CreateXsdocFileResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.CreateXsdocFileResponse.Parser));
    /// <summary>
    /// Request marshaller for OpenXsdocRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.OpenXsdocMessage> __Marshaller_ValnoNor_OpenXsdocMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.OpenXsdocMessage.Parser));
    /// <summary>
    /// Response marshaller read only by OpenXsdocRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.OpenXsdocResponse> __Marshaller_ValnoNor_OpenXsdocResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.OpenXsdocResponse.Parser));
    /// <summary>
    /// Request marshaller for ApplyXsdocOpsRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ApplyXsdocOpsMessage> __Marshaller_ValnoNor_ApplyXsdocOpsMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ApplyXsdocOpsMessage.Parser));
    /// <summary>
    /// Response marshaller read only by ApplyXsdocOpsRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ApplyXsdocOpsResponse> __Marshaller_ValnoNor_ApplyXsdocOpsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ApplyXsdocOpsResponse.Parser));
    /// <summary>
    /// Request marshaller for RenewXsdocLeaseRpc, whose reply is decoded as XsdocLeaseResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.RenewXsdocLeaseMessage> __Marshaller_ValnoNor_RenewXsdocLeaseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.RenewXsdocLeaseMessage.Parser));
    /// <summary>
    /// XsdocLeaseResponse is read only by RenewXsdocLeaseRpc. ReleaseXsdocLeaseRpc replies with
    /// XsdocOperationResponse instead.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocLeaseResponse> __Marshaller_ValnoNor_XsdocLeaseResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocLeaseResponse.Parser));
    /// <summary>
    /// Request marshaller for ReleaseXsdocLeaseRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ReleaseXsdocLeaseMessage> __Marshaller_ValnoNor_ReleaseXsdocLeaseMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ReleaseXsdocLeaseMessage.Parser));
    /// <summary>
    /// Response marshaller read only by ReleaseXsdocLeaseRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocOperationResponse> __Marshaller_ValnoNor_XsdocOperationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocOperationResponse.Parser));
    /// <summary>
    /// Request marshaller for GetXsdocOpsSinceRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetXsdocOpsSinceMessage> __Marshaller_ValnoNor_GetXsdocOpsSinceMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetXsdocOpsSinceMessage.Parser));
    /// <summary>
    /// Response marshaller read only by GetXsdocOpsSinceRpc. It arrives as a single unary reply,
    /// not as a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocOpsPageResponse> __Marshaller_ValnoNor_XsdocOpsPageResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocOpsPageResponse.Parser));
    /// <summary>
    /// Request marshaller for GetXsdocHeadRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.GetXsdocHeadMessage> __Marshaller_ValnoNor_GetXsdocHeadMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.GetXsdocHeadMessage.Parser));
    /// <summary>
    /// Response marshaller read only by GetXsdocHeadRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocHeadResponse> __Marshaller_ValnoNor_XsdocHeadResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocHeadResponse.Parser));
    /// <summary>
    /// Request marshaller for the server-streaming WatchXsdocEventsRpc. It is written once per
    /// call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.WatchXsdocEventsMessage> __Marshaller_ValnoNor_WatchXsdocEventsMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.WatchXsdocEventsMessage.Parser));
    /// <summary>
    /// Decodes each XsdocEventShard of the WatchXsdocEventsRpc stream, once for every message the
    /// server sends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocEventShard> __Marshaller_ValnoNor_XsdocEventShard = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocEventShard.Parser));
    /// <summary>
    /// Request marshaller for the server-streaming ExportXsdocPdfRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ExportXsdocPdfMessage> __Marshaller_ValnoNor_ExportXsdocPdfMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ExportXsdocPdfMessage.Parser));
    /// <summary>
    /// Decodes each XsdocPdfShard of the ExportXsdocPdfRpc stream separately. Joining the shards is
    /// left to whatever code reads the stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocPdfShard> __Marshaller_ValnoNor_XsdocPdfShard = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocPdfShard.Parser));
    /// <summary>
    /// Request marshaller for the server-streaming ExportXsdocDocxRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.ExportXsdocDocxMessage> __Marshaller_ValnoNor_ExportXsdocDocxMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.ExportXsdocDocxMessage.Parser));
    /// <summary>
    /// Decodes each XsdocDocxShard of the ExportXsdocDocxRpc stream. It is the last marshaller, so
    /// it sits above every descriptor below, as the textual initialization order requires.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::ValnoNor.Proto.XsdocDocxShard> __Marshaller_ValnoNor_XsdocDocxShard = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::ValnoNor.Proto.XsdocDocxShard.Parser));

    /// <summary>
    /// Unary descriptor: one ListDriveDirectoriesMessage in, one DriveDirectoriesResponse out.
    /// Arguments go in this order: call type, service name, method name, request marshaller,
    /// response marshaller. The generic types make a mismatched marshaller fail to compile, while a
    /// misspelled name string fails only at runtime.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ListDriveDirectoriesMessage, global::ValnoNor.Proto.DriveDirectoriesResponse> __Method_ListDriveDirectoriesRpc = new grpc::Method<global::ValnoNor.Proto.ListDriveDirectoriesMessage, global::ValnoNor.Proto.DriveDirectoriesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDriveDirectoriesRpc",
        __Marshaller_ValnoNor_ListDriveDirectoriesMessage,
        __Marshaller_ValnoNor_DriveDirectoriesResponse);

    /// <summary>
    /// Unary. Its full name works out to /ValnoNor.OfficeDriveExchange/GetDriveDirectoryRpc. The
    /// response marshaller is the instance shared with CreateDriveDirectoryRpc and
    /// SetDriveDirectoryAccessOverridesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveDirectoryMessage, global::ValnoNor.Proto.DriveDirectoryResponse> __Method_GetDriveDirectoryRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveDirectoryMessage, global::ValnoNor.Proto.DriveDirectoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveDirectoryRpc",
        __Marshaller_ValnoNor_GetDriveDirectoryMessage,
        __Marshaller_ValnoNor_DriveDirectoryResponse);

    /// <summary>
    /// Unary. It returns the same DriveDirectoryResponse type as GetDriveDirectoryRpc, so callers
    /// can handle a created directory and a fetched one with the same code.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateDriveDirectoryMessage, global::ValnoNor.Proto.DriveDirectoryResponse> __Method_CreateDriveDirectoryRpc = new grpc::Method<global::ValnoNor.Proto.CreateDriveDirectoryMessage, global::ValnoNor.Proto.DriveDirectoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriveDirectoryRpc",
        __Marshaller_ValnoNor_CreateDriveDirectoryMessage,
        __Marshaller_ValnoNor_DriveDirectoryResponse);

    /// <summary>
    /// Unary. It is the first of ten calls whose reply is DriveOperationResponse, all decoded by
    /// the one marshaller declared for that type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.DeleteDriveDirectoryMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_DeleteDriveDirectoryRpc = new grpc::Method<global::ValnoNor.Proto.DeleteDriveDirectoryMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDriveDirectoryRpc",
        __Marshaller_ValnoNor_DeleteDriveDirectoryMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary descriptor pairing ListDriveFilesMessage with DriveFilesResponse.
    /// ListDriveTrashedFilesRpc further down uses the same response marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ListDriveFilesMessage, global::ValnoNor.Proto.DriveFilesResponse> __Method_ListDriveFilesRpc = new grpc::Method<global::ValnoNor.Proto.ListDriveFilesMessage, global::ValnoNor.Proto.DriveFilesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDriveFilesRpc",
        __Marshaller_ValnoNor_ListDriveFilesMessage,
        __Marshaller_ValnoNor_DriveFilesResponse);

    /// <summary>
    /// Unary. Its request and response marshallers are both used by this call alone.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.SearchDriveFilesMessage, global::ValnoNor.Proto.DriveSearchFilesResponse> __Method_SearchDriveFilesRpc = new grpc::Method<global::ValnoNor.Proto.SearchDriveFilesMessage, global::ValnoNor.Proto.DriveSearchFilesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SearchDriveFilesRpc",
        __Marshaller_ValnoNor_SearchDriveFilesMessage,
        __Marshaller_ValnoNor_DriveSearchFilesResponse);

    /// <summary>
    /// Unary. It is one of four descriptors that share the DriveFileResponse marshaller, along with
    /// CreateDriveFileRpc, RenameDriveFileRpc and SetDriveFileAccessOverridesRpc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveFileMessage, global::ValnoNor.Proto.DriveFileResponse> __Method_GetDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveFileMessage, global::ValnoNor.Proto.DriveFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveFileRpc",
        __Marshaller_ValnoNor_GetDriveFileMessage,
        __Marshaller_ValnoNor_DriveFileResponse);

    /// <summary>
    /// Unary. Its request marshaller is the CreateDriveFileMessage one, not
    /// CreateDriveFileRequestMessage, and the generic arguments enforce that choice at compile
    /// time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateDriveFileMessage, global::ValnoNor.Proto.DriveFileResponse> __Method_CreateDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.CreateDriveFileMessage, global::ValnoNor.Proto.DriveFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriveFileRpc",
        __Marshaller_ValnoNor_CreateDriveFileMessage,
        __Marshaller_ValnoNor_DriveFileResponse);

    /// <summary>
    /// Unary. It moves a single item and replies with DriveOperationResponse, while
    /// MoveDriveItemsRpc next has a reply type of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.MoveDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_MoveDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.MoveDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MoveDriveFileRpc",
        __Marshaller_ValnoNor_MoveDriveFileMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary. Both of its marshallers are private to this call: MoveDriveItemsMessage in,
    /// MoveDriveItemsResponse out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.MoveDriveItemsMessage, global::ValnoNor.Proto.MoveDriveItemsResponse> __Method_MoveDriveItemsRpc = new grpc::Method<global::ValnoNor.Proto.MoveDriveItemsMessage, global::ValnoNor.Proto.MoveDriveItemsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MoveDriveItemsRpc",
        __Marshaller_ValnoNor_MoveDriveItemsMessage,
        __Marshaller_ValnoNor_MoveDriveItemsResponse);

    /// <summary>
    /// Unary. It sends RenameDriveFileMessage and reads back a DriveFileResponse, the same type
    /// GetDriveFileRpc returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.RenameDriveFileMessage, global::ValnoNor.Proto.DriveFileResponse> __Method_RenameDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.RenameDriveFileMessage, global::ValnoNor.Proto.DriveFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RenameDriveFileRpc",
        __Marshaller_ValnoNor_RenameDriveFileMessage,
        __Marshaller_ValnoNor_DriveFileResponse);

    /// <summary>
    /// Unary, with DriveOperationResponse as the reply. The name string is all that separates it
    /// from the other calls sharing that reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.DeleteDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_DeleteDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.DeleteDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteDriveFileRpc",
        __Marshaller_ValnoNor_DeleteDriveFileMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary. It reuses the DriveFilesResponse marshaller of ListDriveFilesRpc, so both listings
    /// decode into the same message type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ListDriveTrashedFilesMessage, global::ValnoNor.Proto.DriveFilesResponse> __Method_ListDriveTrashedFilesRpc = new grpc::Method<global::ValnoNor.Proto.ListDriveTrashedFilesMessage, global::ValnoNor.Proto.DriveFilesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDriveTrashedFilesRpc",
        __Marshaller_ValnoNor_ListDriveTrashedFilesMessage,
        __Marshaller_ValnoNor_DriveFilesResponse);

    /// <summary>
    /// Unary, replying with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.RestoreDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_RestoreDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.RestoreDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RestoreDriveFileRpc",
        __Marshaller_ValnoNor_RestoreDriveFileMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary, replying with DriveOperationResponse. Its request type, PurgeDriveFileMessage, is
    /// distinct from both DeleteDriveFileMessage and RestoreDriveFileMessage.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.PurgeDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_PurgeDriveFileRpc = new grpc::Method<global::ValnoNor.Proto.PurgeDriveFileMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PurgeDriveFileRpc",
        __Marshaller_ValnoNor_PurgeDriveFileMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// First of three unary descriptors whose request and response marshallers are identical. If
    /// the name strings of these three were swapped, everything would still compile and the wrong
    /// server handler would answer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveFileUrlMessage, global::ValnoNor.Proto.DriveUrlResponse> __Method_GetDriveFileDownloadUrlRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveFileUrlMessage, global::ValnoNor.Proto.DriveUrlResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveFileDownloadUrlRpc",
        __Marshaller_ValnoNor_GetDriveFileUrlMessage,
        __Marshaller_ValnoNor_DriveUrlResponse);

    /// <summary>
    /// Unary, the same marshaller pair as GetDriveFileDownloadUrlRpc. Only the name string
    /// GetDriveFileViewUrlRpc routes it to a different handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveFileUrlMessage, global::ValnoNor.Proto.DriveUrlResponse> __Method_GetDriveFileViewUrlRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveFileUrlMessage, global::ValnoNor.Proto.DriveUrlResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveFileViewUrlRpc",
        __Marshaller_ValnoNor_GetDriveFileUrlMessage,
        __Marshaller_ValnoNor_DriveUrlResponse);

    /// <summary>
    /// Unary, the same marshaller pair again. The full name
    /// /ValnoNor.OfficeDriveExchange/GetDriveFilePreviewUrlRpc is what sets it apart from the other
    /// two.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveFileUrlMessage, global::ValnoNor.Proto.DriveUrlResponse> __Method_GetDriveFilePreviewUrlRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveFileUrlMessage, global::ValnoNor.Proto.DriveUrlResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveFilePreviewUrlRpc",
        __Marshaller_ValnoNor_GetDriveFileUrlMessage,
        __Marshaller_ValnoNor_DriveUrlResponse);

    /// <summary>
    /// Unary. It shares the SetDriveAccessOverridesMessage request marshaller with the directory
    /// call next, but decodes its reply as DriveFileResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.SetDriveAccessOverridesMessage, global::ValnoNor.Proto.DriveFileResponse> __Method_SetDriveFileAccessOverridesRpc = new grpc::Method<global::ValnoNor.Proto.SetDriveAccessOverridesMessage, global::ValnoNor.Proto.DriveFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDriveFileAccessOverridesRpc",
        __Marshaller_ValnoNor_SetDriveAccessOverridesMessage,
        __Marshaller_ValnoNor_DriveFileResponse);

    /// <summary>
    /// Unary. It has the same request type as SetDriveFileAccessOverridesRpc but a
    /// DriveDirectoryResponse reply, so the two descriptors differ in response type and name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.SetDriveAccessOverridesMessage, global::ValnoNor.Proto.DriveDirectoryResponse> __Method_SetDriveDirectoryAccessOverridesRpc = new grpc::Method<global::ValnoNor.Proto.SetDriveAccessOverridesMessage, global::ValnoNor.Proto.DriveDirectoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDriveDirectoryAccessOverridesRpc",
        __Marshaller_ValnoNor_SetDriveAccessOverridesMessage,
        __Marshaller_ValnoNor_DriveDirectoryResponse);

    /// <summary>
    /// Unary. CreateDriveShareMessage goes in and DriveShareResponse comes out, and neither
    /// marshaller is used by any other call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateDriveShareMessage, global::ValnoNor.Proto.DriveShareResponse> __Method_CreateDriveShareRpc = new grpc::Method<global::ValnoNor.Proto.CreateDriveShareMessage, global::ValnoNor.Proto.DriveShareResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriveShareRpc",
        __Marshaller_ValnoNor_CreateDriveShareMessage,
        __Marshaller_ValnoNor_DriveShareResponse);

    /// <summary>
    /// Unary, replying with DriveOperationResponse rather than a share type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.RevokeDriveShareMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_RevokeDriveShareRpc = new grpc::Method<global::ValnoNor.Proto.RevokeDriveShareMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RevokeDriveShareRpc",
        __Marshaller_ValnoNor_RevokeDriveShareMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary. DriveSharesResponse, the plural type, is read only here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ListDriveSharesMessage, global::ValnoNor.Proto.DriveSharesResponse> __Method_ListDriveSharesRpc = new grpc::Method<global::ValnoNor.Proto.ListDriveSharesMessage, global::ValnoNor.Proto.DriveSharesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDriveSharesRpc",
        __Marshaller_ValnoNor_ListDriveSharesMessage,
        __Marshaller_ValnoNor_DriveSharesResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ResolveDriveShareMessage, global::ValnoNor.Proto.DriveResolvedShareResponse> __Method_ResolveDriveShareRpc = new grpc::Method<global::ValnoNor.Proto.ResolveDriveShareMessage, global::ValnoNor.Proto.DriveResolvedShareResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ResolveDriveShareRpc",
        __Marshaller_ValnoNor_ResolveDriveShareMessage,
        __Marshaller_ValnoNor_DriveResolvedShareResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveBillingSummaryMessage, global::ValnoNor.Proto.DriveBillingSummaryResponse> __Method_GetDriveBillingSummaryRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveBillingSummaryMessage, global::ValnoNor.Proto.DriveBillingSummaryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveBillingSummaryRpc",
        __Marshaller_ValnoNor_GetDriveBillingSummaryMessage,
        __Marshaller_ValnoNor_DriveBillingSummaryResponse);

    /// <summary>
    /// Unary. ActivateDriveBillingMessage goes in and DriveBillingActivationResponse comes out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ActivateDriveBillingMessage, global::ValnoNor.Proto.DriveBillingActivationResponse> __Method_ActivateDriveBillingRpc = new grpc::Method<global::ValnoNor.Proto.ActivateDriveBillingMessage, global::ValnoNor.Proto.DriveBillingActivationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ActivateDriveBillingRpc",
        __Marshaller_ValnoNor_ActivateDriveBillingMessage,
        __Marshaller_ValnoNor_DriveBillingActivationResponse);

    /// <summary>
    /// Unary. The billing cancellation call replies with the shared DriveOperationResponse instead
    /// of a billing type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ScheduleDriveBillingCancellationMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_ScheduleDriveBillingCancellationRpc = new grpc::Method<global::ValnoNor.Proto.ScheduleDriveBillingCancellationMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ScheduleDriveBillingCancellationRpc",
        __Marshaller_ValnoNor_ScheduleDriveBillingCancellationMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary. It shares its response marshaller with SetDriveEncryptionSettingRpc next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveEncryptionSettingMessage, global::ValnoNor.Proto.DriveEncryptionSettingResponse> __Method_GetDriveEncryptionSettingRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveEncryptionSettingMessage, global::ValnoNor.Proto.DriveEncryptionSettingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveEncryptionSettingRpc",
        __Marshaller_ValnoNor_GetDriveEncryptionSettingMessage,
        __Marshaller_ValnoNor_DriveEncryptionSettingResponse);

    /// <summary>
    /// Unary. It returns the same DriveEncryptionSettingResponse type as the read call above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.SetDriveEncryptionSettingMessage, global::ValnoNor.Proto.DriveEncryptionSettingResponse> __Method_SetDriveEncryptionSettingRpc = new grpc::Method<global::ValnoNor.Proto.SetDriveEncryptionSettingMessage, global::ValnoNor.Proto.DriveEncryptionSettingResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SetDriveEncryptionSettingRpc",
        __Marshaller_ValnoNor_SetDriveEncryptionSettingMessage,
        __Marshaller_ValnoNor_DriveEncryptionSettingResponse);

    /// <summary>
    /// First of four ServerStreaming descriptors: one request, then zero or more
    /// PollDriveUploadProgressResponseShard messages until the server ends the call. The MethodType
    /// value must match on client and server, because it sets how each side drives the call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.PollDriveUploadProgressMessage, global::ValnoNor.Proto.PollDriveUploadProgressResponseShard> __Method_PollDriveUploadProgressRpc = new grpc::Method<global::ValnoNor.Proto.PollDriveUploadProgressMessage, global::ValnoNor.Proto.PollDriveUploadProgressResponseShard>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PollDriveUploadProgressRpc",
        __Marshaller_ValnoNor_PollDriveUploadProgressMessage,
        __Marshaller_ValnoNor_PollDriveUploadProgressResponseShard);

    /// <summary>
    /// Unary. It shares its DriveFileRequestResponse marshaller with GetDriveFileRequestRpc next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateDriveFileRequestMessage, global::ValnoNor.Proto.DriveFileRequestResponse> __Method_CreateDriveFileRequestRpc = new grpc::Method<global::ValnoNor.Proto.CreateDriveFileRequestMessage, global::ValnoNor.Proto.DriveFileRequestResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriveFileRequestRpc",
        __Marshaller_ValnoNor_CreateDriveFileRequestMessage,
        __Marshaller_ValnoNor_DriveFileRequestResponse);

    /// <summary>
    /// Unary, returning the same DriveFileRequestResponse type as the create call above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveFileRequestMessage, global::ValnoNor.Proto.DriveFileRequestResponse> __Method_GetDriveFileRequestRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveFileRequestMessage, global::ValnoNor.Proto.DriveFileRequestResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveFileRequestRpc",
        __Marshaller_ValnoNor_GetDriveFileRequestMessage,
        __Marshaller_ValnoNor_DriveFileRequestResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ListDriveFileRequestsMessage, global::ValnoNor.Proto.DriveFileRequestsResponse> __Method_ListDriveFileRequestsRpc = new grpc::Method<global::ValnoNor.Proto.ListDriveFileRequestsMessage, global::ValnoNor.Proto.DriveFileRequestsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDriveFileRequestsRpc",
        __Marshaller_ValnoNor_ListDriveFileRequestsMessage,
        __Marshaller_ValnoNor_DriveFileRequestsResponse);

    /// <summary>
    /// Unary, replying with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.RevokeDriveFileRequestMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_RevokeDriveFileRequestRpc = new grpc::Method<global::ValnoNor.Proto.RevokeDriveFileRequestMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RevokeDriveFileRequestRpc",
        __Marshaller_ValnoNor_RevokeDriveFileRequestMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary, replying with DriveOperationResponse. The name string SendDriveFileRequestEmailRpc is
    /// the only thing that routes it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.SendDriveFileRequestEmailMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_SendDriveFileRequestEmailRpc = new grpc::Method<global::ValnoNor.Proto.SendDriveFileRequestEmailMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SendDriveFileRequestEmailRpc",
        __Marshaller_ValnoNor_SendDriveFileRequestEmailMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateDriveFileTransferMessage, global::ValnoNor.Proto.DriveFileTransferResponse> __Method_CreateDriveFileTransferRpc = new grpc::Method<global::ValnoNor.Proto.CreateDriveFileTransferMessage, global::ValnoNor.Proto.DriveFileTransferResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriveFileTransferRpc",
        __Marshaller_ValnoNor_CreateDriveFileTransferMessage,
        __Marshaller_ValnoNor_DriveFileTransferResponse);

    /// <summary>
    /// Unary. It is the last of the ten descriptors that reply with DriveOperationResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.DiscardDriveTemporaryFileMessage, global::ValnoNor.Proto.DriveOperationResponse> __Method_DiscardDriveTemporaryFileRpc = new grpc::Method<global::ValnoNor.Proto.DiscardDriveTemporaryFileMessage, global::ValnoNor.Proto.DriveOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DiscardDriveTemporaryFileRpc",
        __Marshaller_ValnoNor_DiscardDriveTemporaryFileMessage,
        __Marshaller_ValnoNor_DriveOperationResponse);

    /// <summary>
    /// Unary. The upload job calls use the Unary call type, unlike the streaming
    /// PollDriveUploadProgressRpc above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateDriveUploadJobMessage, global::ValnoNor.Proto.CreateDriveUploadJobResponse> __Method_CreateDriveUploadJobRpc = new grpc::Method<global::ValnoNor.Proto.CreateDriveUploadJobMessage, global::ValnoNor.Proto.CreateDriveUploadJobResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDriveUploadJobRpc",
        __Marshaller_ValnoNor_CreateDriveUploadJobMessage,
        __Marshaller_ValnoNor_CreateDriveUploadJobResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetDriveUploadJobMessage, global::ValnoNor.Proto.GetDriveUploadJobResponse> __Method_GetDriveUploadJobRpc = new grpc::Method<global::ValnoNor.Proto.GetDriveUploadJobMessage, global::ValnoNor.Proto.GetDriveUploadJobResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDriveUploadJobRpc",
        __Marshaller_ValnoNor_GetDriveUploadJobMessage,
        __Marshaller_ValnoNor_GetDriveUploadJobResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CancelDriveUploadJobMessage, global::ValnoNor.Proto.CancelDriveUploadJobResponse> __Method_CancelDriveUploadJobRpc = new grpc::Method<global::ValnoNor.Proto.CancelDriveUploadJobMessage, global::ValnoNor.Proto.CancelDriveUploadJobResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CancelDriveUploadJobRpc",
        __Marshaller_ValnoNor_CancelDriveUploadJobMessage,
        __Marshaller_ValnoNor_CancelDriveUploadJobResponse);

    /// <summary>
    /// Unary. It is the first of the descriptors built on Xsdoc message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.CreateXsdocFileMessage, global::ValnoNor.Proto.CreateXsdocFileResponse> __Method_CreateXsdocFileRpc = new grpc::Method<global::ValnoNor.Proto.CreateXsdocFileMessage, global::ValnoNor.Proto.CreateXsdocFileResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateXsdocFileRpc",
        __Marshaller_ValnoNor_CreateXsdocFileMessage,
        __Marshaller_ValnoNor_CreateXsdocFileResponse);

    /// <summary>
    /// Unary. Its full path matches the example in the __ServiceName comment.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.OpenXsdocMessage, global::ValnoNor.Proto.OpenXsdocResponse> __Method_OpenXsdocRpc = new grpc::Method<global::ValnoNor.Proto.OpenXsdocMessage, global::ValnoNor.Proto.OpenXsdocResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "OpenXsdocRpc",
        __Marshaller_ValnoNor_OpenXsdocMessage,
        __Marshaller_ValnoNor_OpenXsdocResponse);

    /// <summary>
    /// Unary. ApplyXsdocOpsMessage goes in and ApplyXsdocOpsResponse comes out, one of each per
    /// call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ApplyXsdocOpsMessage, global::ValnoNor.Proto.ApplyXsdocOpsResponse> __Method_ApplyXsdocOpsRpc = new grpc::Method<global::ValnoNor.Proto.ApplyXsdocOpsMessage, global::ValnoNor.Proto.ApplyXsdocOpsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ApplyXsdocOpsRpc",
        __Marshaller_ValnoNor_ApplyXsdocOpsMessage,
        __Marshaller_ValnoNor_ApplyXsdocOpsResponse);

    /// <summary>
    /// Unary. It is the only user of the XsdocLeaseResponse marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.RenewXsdocLeaseMessage, global::ValnoNor.Proto.XsdocLeaseResponse> __Method_RenewXsdocLeaseRpc = new grpc::Method<global::ValnoNor.Proto.RenewXsdocLeaseMessage, global::ValnoNor.Proto.XsdocLeaseResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RenewXsdocLeaseRpc",
        __Marshaller_ValnoNor_RenewXsdocLeaseMessage,
        __Marshaller_ValnoNor_XsdocLeaseResponse);

    /// <summary>
    /// Unary. It replies with XsdocOperationResponse, not the XsdocLeaseResponse that the renew
    /// call returns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ReleaseXsdocLeaseMessage, global::ValnoNor.Proto.XsdocOperationResponse> __Method_ReleaseXsdocLeaseRpc = new grpc::Method<global::ValnoNor.Proto.ReleaseXsdocLeaseMessage, global::ValnoNor.Proto.XsdocOperationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReleaseXsdocLeaseRpc",
        __Marshaller_ValnoNor_ReleaseXsdocLeaseMessage,
        __Marshaller_ValnoNor_XsdocOperationResponse);

    /// <summary>
    /// Unary. Each call returns one XsdocOpsPageResponse, so a caller that wants more must issue
    /// further calls with a new request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetXsdocOpsSinceMessage, global::ValnoNor.Proto.XsdocOpsPageResponse> __Method_GetXsdocOpsSinceRpc = new grpc::Method<global::ValnoNor.Proto.GetXsdocOpsSinceMessage, global::ValnoNor.Proto.XsdocOpsPageResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetXsdocOpsSinceRpc",
        __Marshaller_ValnoNor_GetXsdocOpsSinceMessage,
        __Marshaller_ValnoNor_XsdocOpsPageResponse);

    /// <summary>
    /// Unary, with both marshallers used only by this call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.GetXsdocHeadMessage, global::ValnoNor.Proto.XsdocHeadResponse> __Method_GetXsdocHeadRpc = new grpc::Method<global::ValnoNor.Proto.GetXsdocHeadMessage, global::ValnoNor.Proto.XsdocHeadResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetXsdocHeadRpc",
        __Marshaller_ValnoNor_GetXsdocHeadMessage,
        __Marshaller_ValnoNor_XsdocHeadResponse);

    /// <summary>
    /// ServerStreaming. The client sends one WatchXsdocEventsMessage and then reads XsdocEventShard
    /// messages for as long as the server keeps the call open.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.WatchXsdocEventsMessage, global::ValnoNor.Proto.XsdocEventShard> __Method_WatchXsdocEventsRpc = new grpc::Method<global::ValnoNor.Proto.WatchXsdocEventsMessage, global::ValnoNor.Proto.XsdocEventShard>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "WatchXsdocEventsRpc",
        __Marshaller_ValnoNor_WatchXsdocEventsMessage,
        __Marshaller_ValnoNor_XsdocEventShard);

    /// <summary>
    /// ServerStreaming. One ExportXsdocPdfMessage goes in and a sequence of XsdocPdfShard messages
    /// comes out, each decoded on its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ExportXsdocPdfMessage, global::ValnoNor.Proto.XsdocPdfShard> __Method_ExportXsdocPdfRpc = new grpc::Method<global::ValnoNor.Proto.ExportXsdocPdfMessage, global::ValnoNor.Proto.XsdocPdfShard>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ExportXsdocPdfRpc",
        __Marshaller_ValnoNor_ExportXsdocPdfMessage,
        __Marshaller_ValnoNor_XsdocPdfShard);

    /// <summary>
    /// ServerStreaming and the last descriptor, mirroring the PDF export but with
    /// ExportXsdocDocxMessage in and XsdocDocxShard messages out.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::ValnoNor.Proto.ExportXsdocDocxMessage, global::ValnoNor.Proto.XsdocDocxShard> __Method_ExportXsdocDocxRpc = new grpc::Method<global::ValnoNor.Proto.ExportXsdocDocxMessage, global::ValnoNor.Proto.XsdocDocxShard>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ExportXsdocDocxRpc",
        __Marshaller_ValnoNor_ExportXsdocDocxMessage,
        __Marshaller_ValnoNor_XsdocDocxShard);
  }
}
#endregion
