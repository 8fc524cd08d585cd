/*
 * Defines two protocol buffer messages: a login request with a return URL, two flags and three
 * optional wrapper fields, and a response with a nested CtResponseMeta plus four optional wrapper
 * strings. Serialization uses the IBufferMessage path: WriteTo and MergeFrom(CodedInputStream)
 * hand off to the stream, which calls back into InternalWriteTo and InternalMergeFrom.
 * CalculateSize must report exactly the bytes InternalWriteTo emits. Plain fields are written only
 * when they differ from their default, while wrapper fields are written whenever they are
 * non-null, so null means absent and an explicit empty string or zero is still sent. Fields with
 * tags the readers do not recognise are kept in _unknownFields and written back out, so a parse
 * and re-serialize round trip preserves them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace ValnoNor.Proto {

  /// <summary>
  /// Request message in which ReturnUrl, CreateAccount and IsIosRequest are plain fields with
  /// defaults of empty string and false, while ClientFamily, XsMode and SubApp are wrapper fields
  /// whose null value marks them as unset.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class RequestLoginAuthorizationUrlMessage : pb::IMessage<RequestLoginAuthorizationUrlMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory creates a new empty instance for each parse, so every parsed
    /// message starts with all fields at their defaults or null.
    /// </summary>
    private static readonly pb::MessageParser<RequestLoginAuthorizationUrlMessage> _parser = new pb::MessageParser<RequestLoginAuthorizationUrlMessage>(() => new RequestLoginAuthorizationUrlMessage());
    /// <summary>
    /// Holds fields read from the wire whose tags the switch does not handle; it stays null until
    /// one is seen, and every method here checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<RequestLoginAuthorizationUrlMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Resolves the descriptor by position 0 in the file descriptor held by
      // MelvotecExchangeReflection, so this message must be first in that file's message list.
      get { return global::ValnoNor.Proto.MelvotecExchangeReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RequestLoginAuthorizationUrlMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RequestLoginAuthorizationUrlMessage(RequestLoginAuthorizationUrlMessage other) : this() {
      returnUrl_ = other.returnUrl_;
      createAccount_ = other.createAccount_;
      isIosRequest_ = other.isIosRequest_;
      ClientFamily = other.ClientFamily;
      XsMode = other.XsMode;
      SubApp = other.SubApp;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RequestLoginAuthorizationUrlMessage Clone() {
      return new RequestLoginAuthorizationUrlMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ReturnUrlFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string rather than null, so ReturnUrl.Length can be read without a null
    /// check; the setter keeps that invariant.
    /// </summary>
    private string returnUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ReturnUrl {
      get { return returnUrl_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so ReturnUrl is never null; assign an
        // empty string to clear it.
        returnUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int CreateAccountFieldNumber = 2;
    private bool createAccount_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool CreateAccount {
      get { return createAccount_; }
      set {
        createAccount_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int IsIosRequestFieldNumber = 3;
    private bool isIosRequest_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsIosRequest {
      get { return isIosRequest_; }
      set {
        isIosRequest_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int ClientFamilyFieldNumber = 4;
    /// <summary>
    /// Wrapper codec on tag 34, which is field 4 shifted left by three bits with wire type 2
    /// (length-delimited), because a wrapper value travels as a nested message.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_clientFamily_codec = pb::FieldCodec.ForClassWrapper<string>(34);
    private string clientFamily_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ClientFamily {
      get { return clientFamily_; }
      set {
        clientFamily_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int XsModeFieldNumber = 5;
    /// <summary>
    /// Same scheme as the ClientFamily codec: 42 is field 5 with wire type 2.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_xsMode_codec = pb::FieldCodec.ForClassWrapper<string>(42);
    private string xsMode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string XsMode {
      get { return xsMode_; }
      set {
        xsMode_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int SubAppFieldNumber = 6;
    /// <summary>
    /// Int32 wrapper codec on tag 50 (field 6, wire type 2); the nullable int lets SubApp tell
    /// unset (null) apart from an explicit zero.
    /// </summary>
    private static readonly pb::FieldCodec<int?> _single_subApp_codec = pb::FieldCodec.ForStructWrapper<int>(50);
    private int? subApp_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? SubApp {
      get { return subApp_; }
      set {
        subApp_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as cast yields null for objects of other types, and the typed overload then reports
      // them as unequal.
      return Equals(other as RequestLoginAuthorizationUrlMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(RequestLoginAuthorizationUrlMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ReturnUrl != other.ReturnUrl) return false;
      if (CreateAccount != other.CreateAccount) return false;
      if (IsIosRequest != other.IsIosRequest) return false;
      if (ClientFamily != other.ClientFamily) return false;
      if (XsMode != other.XsMode) return false;
      // Nullable comparison treats null and 0 as different, which matches how they serialize: null
      // is omitted and 0 is written as a wrapper.
      if (SubApp != other.SubApp) return false;
      // Unknown fields take part in equality, so two messages with the same known values but
      // different unrecognised data are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is set, so a fresh instance hashes to
      // 1; skipping defaults and nulls keeps the hash consistent with Equals.
      int hash = 1;
      if (ReturnUrl.Length != 0) hash ^= ReturnUrl.GetHashCode();
      if (CreateAccount != false) hash ^= CreateAccount.GetHashCode();
      if (IsIosRequest != false) hash ^= IsIosRequest.GetHashCode();
      if (clientFamily_ != null) hash ^= ClientFamily.GetHashCode();
      if (xsMode_ != null) hash ^= XsMode.GetHashCode();
      if (subApp_ != null) hash ^= SubApp.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream calls back into InternalWriteTo below, which does the actual field encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 with wire type 2; an empty ReturnUrl is skipped, so a reader sees "" and
      // absent as the same value.
      if (ReturnUrl.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(ReturnUrl);
      }
      if (CreateAccount != false) {
        // Tag 16 is field 2 with wire type 0 (varint); false is the default and is omitted.
        output.WriteRawTag(16);
        output.WriteBool(CreateAccount);
      }
      if (IsIosRequest != false) {
        output.WriteRawTag(24);
        output.WriteBool(IsIosRequest);
      }
      // Wrapper fields test the backing field for null rather than the value, so an empty string
      // or a zero is still written once it has been set.
      if (clientFamily_ != null) {
        _single_clientFamily_codec.WriteTagAndValue(ref output, ClientFamily);
      }
      if (xsMode_ != null) {
        _single_xsMode_codec.WriteTagAndValue(ref output, XsMode);
      }
      if (subApp_ != null) {
        _single_subApp_codec.WriteTagAndValue(ref output, SubApp);
      }
      // Unknown fields are written last, after the known fields in field-number order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // The result must equal the bytes InternalWriteTo emits, because callers use it to size
      // buffers and the length prefixes of enclosing messages.
      int size = 0;
      if (ReturnUrl.Length != 0) {
        // One tag byte plus a varint length and the UTF-8 bytes; for "ab" that is 1 + (1 + 2) = 4.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ReturnUrl);
      }
      if (CreateAccount != false) {
        // One tag byte and one varint byte, since true encodes as the single byte 1.
        size += 1 + 1;
      }
      if (IsIosRequest != false) {
        size += 1 + 1;
      }
      if (clientFamily_ != null) {
        // The codec's size covers the tag, the length prefix and the nested wrapper message
        // together.
        size += _single_clientFamily_codec.CalculateSizeWithTag(ClientFamily);
      }
      if (xsMode_ != null) {
        size += _single_xsMode_codec.CalculateSizeWithTag(XsMode);
      }
      if (subApp_ != null) {
        size += _single_subApp_codec.CalculateSizeWithTag(SubApp);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(RequestLoginAuthorizationUrlMessage other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Plain fields copy only non-default values, so a merge can never reset ReturnUrl to "" or a
      // flag back to false.
      if (other.ReturnUrl.Length != 0) {
        ReturnUrl = other.ReturnUrl;
      }
      if (other.CreateAccount != false) {
        CreateAccount = other.CreateAccount;
      }
      if (other.IsIosRequest != false) {
        IsIosRequest = other.IsIosRequest;
      }
      if (other.clientFamily_ != null) {
        // A set wrapper in other replaces this one unless it holds "" while this one is already
        // set. With ours "web" and theirs "", ours stays "web"; with ours null and theirs "", ours
        // becomes "".
        if (clientFamily_ == null || other.ClientFamily != "") {
          ClientFamily = other.ClientFamily;
        }
      }
      if (other.xsMode_ != null) {
        if (xsMode_ == null || other.XsMode != "") {
          XsMode = other.XsMode;
        }
      }
      // Same rule for the int wrapper: theirs 0 replaces ours only when ours is null, while theirs
      // 5 always replaces ours.
      if (other.subApp_ != null) {
        if (subApp_ == null || other.SubApp != 0) {
          SubApp = other.SubApp;
        }
      }
      // The static merge returns the combined set, which has to be stored back because
      // _unknownFields may have been null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Parses into this instance, so fields that are already set are merged into rather than
      // cleared first.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // A tag of 0 marks the end of input; each pass reads one field, and for a field that appears
      // twice the later occurrence wins.
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept verbatim here, including a known field number that
            // arrives with an unexpected wire type, for example field 1 as a varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            ReturnUrl = input.ReadString();
            break;
          }
          case 16: {
            CreateAccount = input.ReadBool();
            break;
          }
          case 24: {
            IsIosRequest = input.ReadBool();
            break;
          }
          case 34: {
            string value = _single_clientFamily_codec.Read(ref input);
            // Mirrors MergeFrom: an empty string read from the wire does not overwrite a value
            // that is already set.
            if (clientFamily_ == null || value != "") {
              ClientFamily = value;
            }
            break;
          }
          case 42: {
            string value = _single_xsMode_codec.Read(ref input);
            if (xsMode_ == null || value != "") {
              XsMode = value;
            }
            break;
          }
          case 50: {
            int? value = _single_subApp_codec.Read(ref input);
            if (subApp_ == null || value != 0) {
              SubApp = value;
            }
            break;
          }
        }
      }
    }
  }

  /// <summary>Login authorization URL result.</summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class RequestLoginAuthorizationUrlResponse : pb::IMessage<RequestLoginAuthorizationUrlResponse>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Each parse starts from a new empty response, so Meta and every wrapper string begin as null.
    /// </summary>
    private static readonly pb::MessageParser<RequestLoginAuthorizationUrlResponse> _parser = new pb::MessageParser<RequestLoginAuthorizationUrlResponse>(() => new RequestLoginAuthorizationUrlResponse());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<RequestLoginAuthorizationUrlResponse> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::ValnoNor.Proto.MelvotecExchangeReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RequestLoginAuthorizationUrlResponse() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RequestLoginAuthorizationUrlResponse(RequestLoginAuthorizationUrlResponse other) : this() {
      // Meta is deep-cloned because it is a mutable message, while the wrapper strings are shared
      // because strings cannot change.
      meta_ = other.meta_ != null ? other.meta_.Clone() : null;
      RedirectUrl = other.RedirectUrl;
      SessionId = other.SessionId;
      State = other.State;
      CompletionSecret = other.CompletionSecret;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public RequestLoginAuthorizationUrlResponse Clone() {
      return new RequestLoginAuthorizationUrlResponse(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int MetaFieldNumber = 1;
    /// <summary>
    /// Nested message field with no default instance: null means Meta was not sent, and the setter
    /// accepts null.
    /// </summary>
    private global::ValnoNor.Proto.CtResponseMeta meta_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::ValnoNor.Proto.CtResponseMeta Meta {
      get { return meta_; }
      set {
        meta_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int RedirectUrlFieldNumber = 2;
    /// <summary>
    /// Tag 18 is field 2 with wire type 2; the three codecs below follow the same wrapper scheme,
    /// with tags 26, 34 and 42 for fields 3 to 5.
    /// </summary>
    private static readonly pb::FieldCodec<string> _single_redirectUrl_codec = pb::FieldCodec.ForClassWrapper<string>(18);
    private string redirectUrl_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RedirectUrl {
      get { return redirectUrl_; }
      set {
        redirectUrl_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int SessionIdFieldNumber = 3;
    private static readonly pb::FieldCodec<string> _single_sessionId_codec = pb::FieldCodec.ForClassWrapper<string>(26);
    private string sessionId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SessionId {
      get { return sessionId_; }
      set {
        sessionId_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int StateFieldNumber = 4;
    private static readonly pb::FieldCodec<string> _single_state_codec = pb::FieldCodec.ForClassWrapper<string>(34);
    private string state_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public const int CompletionSecretFieldNumber = 5;
    private static readonly pb::FieldCodec<string> _single_completionSecret_codec = pb::FieldCodec.ForClassWrapper<string>(42);
    private string completionSecret_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CompletionSecret {
      get { return completionSecret_; }
      set {
        completionSecret_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as RequestLoginAuthorizationUrlResponse);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(RequestLoginAuthorizationUrlResponse other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles a null Meta on either side before it delegates to CtResponseMeta's
      // own Equals.
      if (!object.Equals(Meta, other.Meta)) return false;
      if (RedirectUrl != other.RedirectUrl) return false;
      if (SessionId != other.SessionId) return false;
      if (State != other.State) return false;
      if (CompletionSecret != other.CompletionSecret) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Meta contributes to the hash only when it is present, and its value comes from
      // CtResponseMeta's GetHashCode.
      if (meta_ != null) hash ^= Meta.GetHashCode();
      if (redirectUrl_ != null) hash ^= RedirectUrl.GetHashCode();
      if (sessionId_ != null) hash ^= SessionId.GetHashCode();
      if (state_ != null) hash ^= State.GetHashCode();
      if (completionSecret_ != null) hash ^= CompletionSecret.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (meta_ != null) {
        // Tag 10 is field 1 as length-delimited; WriteMessage emits Meta's size prefix and then
        // its fields.
        output.WriteRawTag(10);
        output.WriteMessage(Meta);
      }
      if (redirectUrl_ != null) {
        _single_redirectUrl_codec.WriteTagAndValue(ref output, RedirectUrl);
      }
      if (sessionId_ != null) {
        _single_sessionId_codec.WriteTagAndValue(ref output, SessionId);
      }
      if (state_ != null) {
        _single_state_codec.WriteTagAndValue(ref output, State);
      }
      if (completionSecret_ != null) {
        _single_completionSecret_codec.WriteTagAndValue(ref output, CompletionSecret);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (meta_ != null) {
        // One tag byte plus ComputeMessageSize, which already includes the varint length prefix of
        // the nested message.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Meta);
      }
      if (redirectUrl_ != null) {
        size += _single_redirectUrl_codec.CalculateSizeWithTag(RedirectUrl);
      }
      if (sessionId_ != null) {
        size += _single_sessionId_codec.CalculateSizeWithTag(SessionId);
      }
      if (state_ != null) {
        size += _single_state_codec.CalculateSizeWithTag(State);
      }
      if (completionSecret_ != null) {
        size += _single_completionSecret_codec.CalculateSizeWithTag(CompletionSecret);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(RequestLoginAuthorizationUrlResponse other) {
      if (other == null) {
        return;
      }
      // The nested Meta is merged field by field into the existing instance rather than replaced,
      // and it is created first when this side has none.
      if (other.meta_ != null) {
        if (meta_ == null) {
          Meta = new global::ValnoNor.Proto.CtResponseMeta();
        }
        Meta.MergeFrom(other.Meta);
      }
      if (other.redirectUrl_ != null) {
        // Wrapper strings follow the same rule as the request: a set "" from other only fills in a
        // field that is null here.
        if (redirectUrl_ == null || other.RedirectUrl != "") {
          RedirectUrl = other.RedirectUrl;
        }
      }
      if (other.sessionId_ != null) {
        if (sessionId_ == null || other.SessionId != "") {
          SessionId = other.SessionId;
        }
      }
      if (other.state_ != null) {
        if (state_ == null || other.State != "") {
          State = other.State;
        }
      }
      if (other.completionSecret_ != null) {
        if (completionSecret_ == null || other.CompletionSecret != "") {
          CompletionSecret = other.CompletionSecret;
        }
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Same flow as the request: the stream calls back into InternalMergeFrom, merging into the
      // fields already present.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A Meta that occurs again on the wire merges into the same instance instead of
            // replacing it, as the protobuf rules require for singular message fields.
            if (meta_ == null) {
              Meta = new global::ValnoNor.Proto.CtResponseMeta();
            }
            input.ReadMessage(Meta);
            break;
          }
          case 18: {
            // Read yields the unwrapped string; an empty value keeps any earlier value from this
            // stream or from a prior merge.
            string value = _single_redirectUrl_codec.Read(ref input);
            if (redirectUrl_ == null || value != "") {
              RedirectUrl = value;
            }
            break;
          }
          case 26: {
            string value = _single_sessionId_codec.Read(ref input);
            if (sessionId_ == null || value != "") {
              SessionId = value;
            }
            break;
          }
          case 34: {
            string value = _single_state_codec.Read(ref input);
            if (state_ == null || value != "") {
              State = value;
            }
            break;
          }
          case 42: {
            string value = _single_completionSecret_codec.Read(ref input);
            if (completionSecret_ == null || value != "") {
              CompletionSecret = value;
            }
            break;
          }
        }
      }
    }
  }

}

#endregion Designer generated code
