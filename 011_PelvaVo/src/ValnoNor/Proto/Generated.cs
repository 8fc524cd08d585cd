/*
 * Defines two protocol-buffer messages: a payment terminal record and a lightweight user record.
 * Each keeps its fields in private backing fields. It reads them by switching on wire tags in
 * InternalMergeFrom and writes them back in field-number order in InternalWriteTo, skipping
 * scalars that hold their default value. Optional strings use a wrapper codec in which null means
 * absent and stays distinct from an empty string. Tags that no case recognises are stored in
 * _unknownFields and written out again, so reading and re-writing a message keeps them. MergeFrom
 * overlays non-default values and appends repeated entries, while CalculateSize must agree byte
 * for byte with InternalWriteTo.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto {
    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed partial class OrgPaymentTerminalClass : pb::IMessage<OrgPaymentTerminalClass>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Shared parser whose factory yields a fresh empty instance that the library fills through
        /// InternalMergeFrom, so each ParseFrom call returns a new message.
        /// </summary>
        private static readonly pb::MessageParser<OrgPaymentTerminalClass> _parser = new pb::MessageParser<OrgPaymentTerminalClass>(() => new OrgPaymentTerminalClass());
        /// <summary>
        /// Holds fields whose tags no case in InternalMergeFrom recognises; it stays null until
        /// such a field arrives and is written after the known fields on output.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<OrgPaymentTerminalClass> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Returns the entry at position 39 of the reflection descriptor's message list;
            // ToString and other reflection-based code read this message's field layout from that
            // entry.
            get { return global::ValnoNor.Proto.ModelsReflection.Descriptor.MessageTypes[39]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public OrgPaymentTerminalClass() {
            // Runs the partial hook; when no implementation of the partial method exists the call
            // compiles to nothing, so every field keeps its default.
            OnConstruction();
        }

        partial void OnConstruction();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public OrgPaymentTerminalClass(OrgPaymentTerminalClass other) : this() {
            // Strings are immutable, so copying the references gives an independent copy; the
            // client id goes through its setter, which accepts null, so an absent value stays
            // absent in the copy.
            id_ = other.id_;
            orgId_ = other.orgId_;
            friendlyName_ = other.friendlyName_;
            providerTerminalId_ = other.providerTerminalId_;
            terminalType_ = other.terminalType_;
            hidden_ = other.hidden_;
            ValnoNorClientId = other.ValnoNorClientId;
            // Clones the unknown set so a later merge into either message does not change the
            // other; a null set stays null.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public OrgPaymentTerminalClass Clone() {
            // Deep copy through the copy constructor; Equals between the clone and this message
            // returns true until either one changes.
            return new OrgPaymentTerminalClass(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Starts as "" and the setter rejects null, so the writer, the size calculation and the
        /// hash code test Length without a null check.
        /// </summary>
        private string id_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Id {
            get { return id_; }
            set {
                // A null value throws; assign "" to clear the field, which then is left out of the
                // wire output.
                id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "org_id" field.</summary>
        public const int OrgIdFieldNumber = 2;
        private string orgId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string OrgId {
            get { return orgId_; }
            set {
                orgId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "friendly_name" field.</summary>
        public const int FriendlyNameFieldNumber = 3;
        private string friendlyName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FriendlyName {
            get { return friendlyName_; }
            set {
                friendlyName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "provider_terminal_id" field.</summary>
        public const int ProviderTerminalIdFieldNumber = 4;
        private string providerTerminalId_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ProviderTerminalId {
            get { return providerTerminalId_; }
            set {
                providerTerminalId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "terminal_type" field.</summary>
        public const int TerminalTypeFieldNumber = 5;
        /// <summary>
        /// Zero is the default and is neither written nor hashed, so after a round trip a terminal
        /// type of 0 cannot be told apart from one never set.
        /// </summary>
        private int terminalType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int TerminalType {
            get { return terminalType_; }
            set {
                terminalType_ = value;
            }
        }

        /// <summary>Field number for the "hidden" field.</summary>
        public const int HiddenFieldNumber = 6;
        /// <summary>
        /// false is the default and is skipped on write, so only true reaches the wire.
        /// </summary>
        private bool hidden_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Hidden {
            get { return hidden_; }
            set {
                hidden_ = value;
            }
        }

        /// <summary>Field number for the "valnonor_client_id" field.</summary>
        public const int ValnoNorClientIdFieldNumber = 7;
        /// <summary>
        /// Wrapper codec under tag 58, which is field 7 shifted left three bits (56) plus wire type
        /// 2 for a length-delimited value; it nests the string in its own message so null and ""
        /// stay distinct on the wire.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_valnoNorClientId_codec = pb::FieldCodec.ForClassWrapper<string>(58);
        /// <summary>
        /// Null means absent; the setter has no null check, so every method tests this field
        /// against null rather than testing Length.
        /// </summary>
        private string valnoNorClientId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ValnoNorClientId {
            get { return valnoNorClientId_; }
            set {
                valnoNorClientId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // The as cast turns an object of any other type into null, which the typed overload
            // reports as unequal.
            return Equals(other as OrgPaymentTerminalClass);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(OrgPaymentTerminalClass other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares each field by value, strings by ordinal ==, then the unknown fields; a null
            // client id and an empty one compare unequal.
            if (Id != other.Id) return false;
            if (OrgId != other.OrgId) return false;
            if (FriendlyName != other.FriendlyName) return false;
            if (ProviderTerminalId != other.ProviderTerminalId) return false;
            if (TerminalType != other.TerminalType) return false;
            if (Hidden != other.Hidden) return false;
            if (ValnoNorClientId != other.ValnoNorClientId) return false;
            // The static object.Equals treats two null sets as equal and one null set as unequal
            // before calling the set's own Equals.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // XORs the hashes of non-default fields only; defaults add nothing, so two messages
            // that Equals reports equal produce the same hash.
            int hash = 1;
            if (Id.Length != 0) hash ^= Id.GetHashCode();
            if (OrgId.Length != 0) hash ^= OrgId.GetHashCode();
            if (FriendlyName.Length != 0) hash ^= FriendlyName.GetHashCode();
            if (ProviderTerminalId.Length != 0) hash ^= ProviderTerminalId.GetHashCode();
            if (TerminalType != 0) hash ^= TerminalType.GetHashCode();
            if (Hidden != false) hash ^= Hidden.GetHashCode();
            if (valnoNorClientId_ != null) hash ^= ValnoNorClientId.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Formats the message as JSON through the library's diagnostic formatter; the debugger
            // display attribute on the class shows this text.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // The stream calls back into InternalWriteTo through the IBufferMessage interface.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each field is a one-byte tag followed by its value, where tag = field number << 3 |
            // wire type; Id (field 1, type 2) gets 10 and Hidden (field 6, varint type 0) gets 48.
            if (Id.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Id);
            }
            if (OrgId.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(OrgId);
            }
            if (FriendlyName.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(FriendlyName);
            }
            if (ProviderTerminalId.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(ProviderTerminalId);
            }
            if (TerminalType != 0) {
                output.WriteRawTag(40);
                output.WriteInt32(TerminalType);
            }
            if (Hidden != false) {
                output.WriteRawTag(48);
                output.WriteBool(Hidden);
            }
            // Presence decides, not emptiness: a client id of "" is still written as an empty
            // wrapper, while null writes nothing.
            if (valnoNorClientId_ != null) {
                _single_valnoNorClientId_codec.WriteTagAndValue(ref output, ValnoNorClientId);
            }
            // Unknown fields go last, after every known field.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Must count exactly the bytes InternalWriteTo emits under the same conditions,
            // because the library uses it to size buffers and length prefixes; change both methods
            // together.
            int size = 0;
            if (Id.Length != 0) {
                // Counts one tag byte, then the length prefix and the UTF-8 bytes; an Id of "T1"
                // costs 1 + 1 + 2 = 4 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
            }
            if (OrgId.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(OrgId);
            }
            if (FriendlyName.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(FriendlyName);
            }
            if (ProviderTerminalId.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(ProviderTerminalId);
            }
            if (TerminalType != 0) {
                // Varint size: 300 takes 2 bytes, so the field costs 3; a negative value is
                // sign-extended to 64 bits and takes 10.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(TerminalType);
            }
            if (Hidden != false) {
                // One tag byte plus one varint byte holding true.
                size += 1 + 1;
            }
            if (valnoNorClientId_ != null) {
                // Includes the tag, the wrapper's length prefix and its inner field; for "" the
                // inner field is omitted, giving 1 + 1 = 2 bytes.
                size += _single_valnoNorClientId_codec.CalculateSizeWithTag(ValnoNorClientId);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(OrgPaymentTerminalClass other) {
            // A null source is ignored instead of throwing.
            if (other == null) {
                return;
            }
            // Only non-default source values overwrite, so a source Id of "" leaves this Id as it
            // is; merging can set a field but never reset it to its default.
            if (other.Id.Length != 0) {
                Id = other.Id;
            }
            if (other.OrgId.Length != 0) {
                OrgId = other.OrgId;
            }
            if (other.FriendlyName.Length != 0) {
                FriendlyName = other.FriendlyName;
            }
            if (other.ProviderTerminalId.Length != 0) {
                ProviderTerminalId = other.ProviderTerminalId;
            }
            if (other.TerminalType != 0) {
                TerminalType = other.TerminalType;
            }
            if (other.Hidden != false) {
                Hidden = other.Hidden;
            }
            if (other.valnoNorClientId_ != null) {
                // An absent source value changes nothing; a present one replaces ours unless it is
                // "" while ours is set. For example, ours "c1" with source "" keeps "c1", and ours
                // null with source "" becomes "".
                if (valnoNorClientId_ == null || other.ValnoNorClientId != "") {
                    ValnoNorClientId = other.ValnoNorClientId;
                }
            }
            // Combines both unknown sets into this one, creating it when this message had none.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // Reads through InternalMergeFrom; fields already set are overwritten or appended,
            // never cleared first.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current length-limited segment,
            // which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            // The low three bits of a tag hold the wire type; returning here leaves the end-group
            // tag to the reader of the enclosing group.
            if ((tag & 7) == 4) {
              // Abort on any end group tag.
              return;
            }
            switch(tag) {
                    default:
                        // A tag with no case is stored and written back later instead of being
                        // dropped. This includes a known field number sent with another wire type,
                        // such as tag 8 for field 1 as a varint.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // A field that occurs more than once takes its last occurrence.
                        Id = input.ReadString();
                        break;
                    }
                    case 18: {
                        OrgId = input.ReadString();
                        break;
                    }
                    case 26: {
                        FriendlyName = input.ReadString();
                        break;
                    }
                    case 34: {
                        ProviderTerminalId = input.ReadString();
                        break;
                    }
                    case 40: {
                        // Reads a varint and keeps its low 32 bits.
                        TerminalType = input.ReadInt32();
                        break;
                    }
                    case 48: {
                        Hidden = input.ReadBool();
                        break;
                    }
                    case 58: {
                        // Reads the nested wrapper; an empty wrapper yields "", and the check
                        // below lets that fill only a null field, so a later empty occurrence
                        // cannot erase an earlier non-empty value.
                        string value = _single_valnoNorClientId_codec.Read(ref input);
                        if (valnoNorClientId_ == null || value != "") {
                            ValnoNorClientId = value;
                        }
                        break;
                    }
                }
            }
        }
    }

    [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
    public sealed partial class UserLiteClass : pb::IMessage<UserLiteClass>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Same parser pattern as the terminal message; each ParseFrom builds a new user record.
        /// </summary>
        private static readonly pb::MessageParser<UserLiteClass> _parser = new pb::MessageParser<UserLiteClass>(() => new UserLiteClass());
        private pb::UnknownFieldSet _unknownFields;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<UserLiteClass> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Returns the entry at position 40 of the same reflection descriptor's message list.
            get { return global::ValnoNor.Proto.ModelsReflection.Descriptor.MessageTypes[40]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UserLiteClass() {
            OnConstruction();
        }

        partial void OnConstruction();

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UserLiteClass(UserLiteClass other) : this() {
            // Both repeated lists are cloned, so the copy owns separate lists and adding to one
            // leaves the other unchanged; the three wrapper strings go through setters that accept
            // null.
            id_ = other.id_;
            username_ = other.username_;
            Email = other.Email;
            MetaOrgId = other.MetaOrgId;
            roles_ = other.roles_.Clone();
            orgPermissions_ = other.orgPermissions_.Clone();
            FullName = other.FullName;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public UserLiteClass Clone() {
            return new UserLiteClass(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Id and Username keep the non-null invariant: they start at "" and their setters reject
        /// null.
        /// </summary>
        private string id_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Id {
            get { return id_; }
            set {
                id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "username" field.</summary>
        public const int UsernameFieldNumber = 2;
        private string username_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Username {
            get { return username_; }
            set {
                username_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "email" field.</summary>
        public const int EmailFieldNumber = 3;
        /// <summary>
        /// Email, MetaOrgId and FullName each use a wrapper codec, under tags 26, 34 and 58 for
        /// fields 3, 4 and 7, so null means not sent and "" means sent empty.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_email_codec = pb::FieldCodec.ForClassWrapper<string>(26);
        private string email_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Email {
            get { return email_; }
            set {
                email_ = value;
            }
        }

        /// <summary>Field number for the "meta_org_id" field.</summary>
        public const int MetaOrgIdFieldNumber = 4;
        private static readonly pb::FieldCodec<string> _single_metaOrgId_codec = pb::FieldCodec.ForClassWrapper<string>(34);
        private string metaOrgId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string MetaOrgId {
            get { return metaOrgId_; }
            set {
                metaOrgId_ = value;
            }
        }

        /// <summary>Field number for the "roles" field.</summary>
        public const int RolesFieldNumber = 5;
        /// <summary>
        /// Roles are written as one tag-42 entry per string (field 5, length-delimited); strings
        /// have no packed form, so each element carries its own tag.
        /// </summary>
        private static readonly pb::FieldCodec<string> _repeated_roles_codec
            = pb::FieldCodec.ForString(42);
        /// <summary>
        /// The list has no setter and keeps its reference; callers change its contents through Add,
        /// Remove or Clear, and an empty list writes nothing.
        /// </summary>
        private readonly pbc::RepeatedField<string> roles_ = new pbc::RepeatedField<string>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<string> Roles {
            get { return roles_; }
        }

        /// <summary>Field number for the "org_permissions" field.</summary>
        public const int OrgPermissionsFieldNumber = 6;
        /// <summary>
        /// Tag 50 (field 6 &lt;&lt; 3 | 2) selects the packed form: one tag, one length prefix,
        /// then each value as a varint, so [1, 2] is written as 50, 2, 1, 2.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_orgPermissions_codec
            = pb::FieldCodec.ForInt32(50);
        private readonly pbc::RepeatedField<int> orgPermissions_ = new pbc::RepeatedField<int>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<int> OrgPermissions {
            get { return orgPermissions_; }
        }

        /// <summary>Field number for the "fullName" field.</summary>
        public const int FullNameFieldNumber = 7;
        private static readonly pb::FieldCodec<string> _single_fullName_codec = pb::FieldCodec.ForClassWrapper<string>(58);
        private string fullName_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FullName {
            get { return fullName_; }
            set {
                fullName_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as UserLiteClass);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(UserLiteClass other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Id != other.Id) return false;
            if (Username != other.Username) return false;
            if (Email != other.Email) return false;
            if (MetaOrgId != other.MetaOrgId) return false;
            // RepeatedField equality compares element by element in order, so ["a","b"] and
            // ["b","a"] are unequal.
            if(!roles_.Equals(other.roles_)) return false;
            if(!orgPermissions_.Equals(other.orgPermissions_)) return false;
            if (FullName != other.FullName) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Id.Length != 0) hash ^= Id.GetHashCode();
            if (Username.Length != 0) hash ^= Username.GetHashCode();
            if (email_ != null) hash ^= Email.GetHashCode();
            if (metaOrgId_ != null) hash ^= MetaOrgId.GetHashCode();
            // The lists are hashed even when empty; equal lists produce equal hashes, which keeps
            // the hash consistent with Equals.
            hash ^= roles_.GetHashCode();
            hash ^= orgPermissions_.GetHashCode();
            if (fullName_ != null) hash ^= FullName.GetHashCode();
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
            if (Id.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Id);
            }
            if (Username.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Username);
            }
            // Written only when present; a null Email adds no bytes at all.
            if (email_ != null) {
                _single_email_codec.WriteTagAndValue(ref output, Email);
            }
            if (metaOrgId_ != null) {
                _single_metaOrgId_codec.WriteTagAndValue(ref output, MetaOrgId);
            }
            // Each list writes itself with its own codec and writes nothing when empty; roles come
            // before permissions to keep field-number order.
            roles_.WriteTo(ref output, _repeated_roles_codec);
            orgPermissions_.WriteTo(ref output, _repeated_orgPermissions_codec);
            if (fullName_ != null) {
                _single_fullName_codec.WriteTagAndValue(ref output, FullName);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Id.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
            }
            if (Username.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Username);
            }
            if (email_ != null) {
                size += _single_email_codec.CalculateSizeWithTag(Email);
            }
            if (metaOrgId_ != null) {
                size += _single_metaOrgId_codec.CalculateSizeWithTag(MetaOrgId);
            }
            // Sizes follow the forms WriteTo uses: a tag and prefix per role, and a single tag and
            // length prefix around the packed permissions.
            size += roles_.CalculateSize(_repeated_roles_codec);
            size += orgPermissions_.CalculateSize(_repeated_orgPermissions_codec);
            if (fullName_ != null) {
                size += _single_fullName_codec.CalculateSizeWithTag(FullName);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(UserLiteClass other) {
            if (other == null) {
                return;
            }
            if (other.Id.Length != 0) {
                Id = other.Id;
            }
            if (other.Username.Length != 0) {
                Username = other.Username;
            }
            if (other.email_ != null) {
                // Same wrapper rule as for the client id: a present "" only fills a null Email and
                // never replaces a set one.
                if (email_ == null || other.Email != "") {
                    Email = other.Email;
                }
            }
            if (other.metaOrgId_ != null) {
                if (metaOrgId_ == null || other.MetaOrgId != "") {
                    MetaOrgId = other.MetaOrgId;
                }
            }
            // Lists append rather than replace: merging Roles ["b"] into ["a"] gives ["a","b"],
            // and duplicates are kept.
            roles_.Add(other.roles_);
            orgPermissions_.Add(other.orgPermissions_);
            if (other.fullName_ != null) {
                if (fullName_ == null || other.FullName != "") {
                    FullName = other.FullName;
                }
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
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
                        Id = input.ReadString();
                        break;
                    }
                    case 18: {
                        Username = input.ReadString();
                        break;
                    }
                    case 26: {
                        // An empty wrapper reads as ""; the check keeps an Email that was already
                        // set.
                        string value = _single_email_codec.Read(ref input);
                        if (email_ == null || value != "") {
                            Email = value;
                        }
                        break;
                    }
                    case 34: {
                        string value = _single_metaOrgId_codec.Read(ref input);
                        if (metaOrgId_ == null || value != "") {
                            MetaOrgId = value;
                        }
                        break;
                    }
                    case 42: {
                        // Each tag-42 occurrence adds one role, so repeated occurrences build up
                        // the list in wire order.
                        roles_.AddEntriesFrom(ref input, _repeated_roles_codec);
                        break;
                    }
                    // Accepts both the packed tag 50 (wire type 2) and the unpacked tag 48 (wire
                    // type 0) for field 6, and AddEntriesFrom reads according to the tag; output
                    // always uses the packed form.
                    case 50:
                    case 48: {
                        orgPermissions_.AddEntriesFrom(ref input, _repeated_orgPermissions_codec);
                        break;
                    }
                    case 58: {
                        // Same wrapper rule again: a present "" only fills a null FullName, and a
                        // non-empty value always replaces it.
                        string value = _single_fullName_codec.Read(ref input);
                        if (fullName_ == null || value != "") {
                            FullName = value;
                        }
                        break;
                    }
                }
            }
        }
    }

}
