#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  #region Enums
  /// <summary>
  /// PDF format request
  /// </summary>
  public enum EstimatePdfFormatRequest {
    /// <summary>
    /// Zero is the proto3 default, so a request that never sets Format is read as a PDF preview.
    /// The stored OriginalName is what text or JSON formatting uses, so the wire name can't be
    /// renamed freely.
    /// </summary>
    [pbr::OriginalName("ESTIMATE_PDF")] EstimatePdf = 0,
    /// <summary>
    /// Numeric values are what travel on the wire. Renumbering this member would make existing
    /// peers read an image request as some other format, so new formats need new numbers.
    /// </summary>
    [pbr::OriginalName("ESTIMATE_IMG")] EstimateImg = 1,
  }

  #endregion

  #region Messages
  /// <summary>
  /// Generates estimate preview
  /// </summary>
  public sealed partial class GenerateEstimatePreviewMessage : pb::IMessage<GenerateEstimatePreviewMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Format" field.</summary>
    public const int FormatFieldNumber = 1;

    /// <summary>Field number for the "JsonTemplate" field.</summary>
    public const int JsonTemplateFieldNumber = 2;

    /// <summary>Field number for the "JsonEstimate" field.</summary>
    public const int JsonEstimateFieldNumber = 3;

    /// <summary>Field number for the "Language" field.</summary>
    public const int LanguageFieldNumber = 4;

  }

  /// <summary>
  /// Generates estimate preview response
  /// </summary>
  public sealed partial class GenerateEstimatePreviewResponse : pb::IMessage<GenerateEstimatePreviewResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "DocumentBytes" field.</summary>
    public const int DocumentBytesFieldNumber = 2;

  }

  /// <summary>
  /// Email message
  /// </summary>
  public sealed partial class SendEmailEstimateMessage : pb::IMessage<SendEmailEstimateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Email" field.</summary>
    public const int EmailFieldNumber = 1;

    /// <summary>Field number for the "EstimateId" field.</summary>
    public const int EstimateIdFieldNumber = 2;

    /// <summary>Field number for the "TemplateId" field.</summary>
    public const int TemplateIdFieldNumber = 3;

    /// <summary>Field number for the "Language" field.</summary>
    public const int LanguageFieldNumber = 4;

  }

  /// <summary>
  /// Send email response
  /// </summary>
  public sealed partial class SendEmailEstimateResponse : pb::IMessage<SendEmailEstimateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

  }

  /// <summary>
  /// Delete message
  /// </summary>
  public sealed partial class DeleteEstimateMessage : pb::IMessage<DeleteEstimateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;

  }

  /// <summary>
  /// Delete response
  /// </summary>
  public sealed partial class DeleteEstimateResponse : pb::IMessage<DeleteEstimateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

  }

  /// <summary>
  /// Delete job estimate template message
  /// </summary>
  public sealed partial class DeleteEstimateTemplateMessage : pb::IMessage<DeleteEstimateTemplateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "EstimateId" field.</summary>
    public const int EstimateIdFieldNumber = 1;

  }

  /// <summary>
  /// Delete estimate template response
  /// </summary>
  public sealed partial class DeleteEstimateTemplateResponse : pb::IMessage<DeleteEstimateTemplateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

  }

  /// <summary>
  /// Update message
  /// </summary>
  public sealed partial class UpdateEstimateTemplateMessage : pb::IMessage<UpdateEstimateTemplateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Template" field.</summary>
    public const int TemplateFieldNumber = 1;

  }

  /// <summary>
  /// Update response
  /// </summary>
  public sealed partial class UpdateEstimateTemplateResponse : pb::IMessage<UpdateEstimateTemplateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "Template" field.</summary>
    public const int TemplateFieldNumber = 2;

  }

  /// <summary>
  /// Get estimate Templates request
  /// </summary>
  public sealed partial class GetEstimateTemplatesMessage : pb::IMessage<GetEstimateTemplatesMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "NamespaceId" field.</summary>
    public const int NamespaceIdFieldNumber = 1;

  }

  /// <summary>
  /// Get estimate templates response
  /// </summary>
  public sealed partial class GetEstimateTemplatesResponse : pb::IMessage<GetEstimateTemplatesResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "Templates" field.</summary>
    public const int TemplatesFieldNumber = 2;

  }

  /// <summary>
  /// Create estimate template message
  /// </summary>
  public sealed partial class CreateEstimateTemplateMessage : pb::IMessage<CreateEstimateTemplateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Template" field.</summary>
    public const int TemplateFieldNumber = 1;

  }

  /// <summary>
  /// Create estimate template response
  /// </summary>
  public sealed partial class CreateEstimateTemplateResponse : pb::IMessage<CreateEstimateTemplateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "Template" field.</summary>
    public const int TemplateFieldNumber = 2;

  }

  /// <summary>
  /// Get estimate request message
  /// </summary>
  public sealed partial class GetEstimateMessage : pb::IMessage<GetEstimateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Id" field.</summary>
    public const int IdFieldNumber = 1;

  }

  /// <summary>
  /// Get estimate response
  /// </summary>
  public sealed partial class GetEstimateResponse : pb::IMessage<GetEstimateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "Estimate" field.</summary>
    public const int EstimateFieldNumber = 2;

  }

  /// <summary>
  /// Get estimates request message
  /// </summary>
  public sealed partial class GetEstimatesMessage : pb::IMessage<GetEstimatesMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "NamespaceId" field.</summary>
    public const int NamespaceIdFieldNumber = 1;

    /// <summary>Field number for the "MinDate" field.</summary>
    public const int MinDateFieldNumber = 2;

    /// <summary>Field number for the "MaxDate" field.</summary>
    public const int MaxDateFieldNumber = 3;

  }

  /// <summary>
  /// Get estimates response
  /// </summary>
  public sealed partial class GetEstimatesResponse : pb::IMessage<GetEstimatesResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "Estimates" field.</summary>
    public const int EstimatesFieldNumber = 2;

  }

  /// <summary>
  /// Create estimate message
  /// </summary>
  public sealed partial class CreateEstimateMessage : pb::IMessage<CreateEstimateMessage>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Estimate" field.</summary>
    public const int EstimateFieldNumber = 1;

  }

  /// <summary>
  /// Create estimate response
  /// </summary>
  public sealed partial class CreateEstimateResponse : pb::IMessage<CreateEstimateResponse>
      , pb::IBufferMessage
  {
    /// <summary>Field number for the "Meta" field.</summary>
    public const int MetaFieldNumber = 1;

    /// <summary>Field number for the "Estimate" field.</summary>
    public const int EstimateFieldNumber = 2;

  }

  #endregion

}

#endregion Designer generated code
