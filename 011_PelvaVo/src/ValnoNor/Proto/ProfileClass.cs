using Google.Protobuf.WellKnownTypes;

namespace ValnoNor.Proto
{
    [System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class ProfileClass : Google.Protobuf.IMessage<ProfileClass>, Google.Protobuf.IMessage, System.IEquatable<ProfileClass>, Google.Protobuf.IDeepCloneable<ProfileClass>, Google.Protobuf.IBufferMessage
    {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        public const int IdFieldNumber = 1;
        private string id_;

        public const int UserIdFieldNumber = 2;
        public const int FirstNameFieldNumber = 3;
        private string firstName_;

        public const int LastNameFieldNumber = 4;
        private string lastName_;

        public const int ContactPhoneFieldNumber = 5;
        private string contactPhone_;

        public const int RolesFieldNumber = 6;
        public const int DateCreatedFieldNumber = 7;
        private Timestamp dateCreated_;

        public const int LanguageFieldNumber = 8;
        private int? language_;

        public const int ProfilePictureUrlFieldNumber = 9;
        private string profilePictureUrl_;

        public const int DateOfBirthFieldNumber = 10;
        private Timestamp dateOfBirth_;

        #region Static / Parser / Descriptor

        private static readonly Google.Protobuf.MessageParser<ProfileClass> _parser = new Google.Protobuf.MessageParser<ProfileClass>(() => new ProfileClass());

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<ProfileClass> Parser { get { return _parser; } }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor
        {
            get { return Proto.ModelsReflection.Descriptor.MessageTypes[11]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        #endregion Static / Parser / Descriptor

        #region Fields / Collections / Constants

        private string userId_ = "";

        /// <summary>
        /// RepeatedField (collection) — needs initialization
        /// </summary>
        private readonly Google.Protobuf.Collections.RepeatedField<string> roles_ = new Google.Protobuf.Collections.RepeatedField<string>();

        #endregion Fields / Collections / Constants

        #region Constructors

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ProfileClass() { }

        /// <summary>
        /// Copy constructor - clones all fields from another instance
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ProfileClass(ProfileClass other) : this()
        {
            Id = other.Id;
            userId_ = other.userId_;
            FirstName = other.FirstName;
            LastName = other.LastName;
            ContactPhone = other.ContactPhone;
            roles_ = other.roles_.Clone();
            dateCreated_ = other.dateCreated_ != null ? other.dateCreated_.Clone() : null;
            Language = other.Language;
            ProfilePictureUrl = other.ProfilePictureUrl;
            dateOfBirth_ = other.dateOfBirth_ != null ? other.dateOfBirth_.Clone() : null;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }


        #endregion Constructors

        #region Clone

        /// <summary>
        /// Creates a deep copy of this ProfileClass instance
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ProfileClass Clone()
        {
            return new ProfileClass(this);
        }

        #endregion Clone

        #region Properties (Fields)

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Id
        {
            get { return id_; }
            set { id_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string UserId
        {
            get { return userId_; }
            set { userId_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string FirstName
        {
            get { return firstName_; }
            set { firstName_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LastName
        {
            get { return lastName_; }
            set { lastName_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ContactPhone
        {
            get { return contactPhone_; }
            set { contactPhone_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.Collections.RepeatedField<string> Roles
        {
            get { return roles_; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Timestamp DateCreated
        {
            get { return dateCreated_; }
            set { dateCreated_ = value; }
        }

        /// <summary>
        /// Field is a wrapper type (nullable scalar)
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int? Language
        {
            get { return language_; }
            set { language_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ProfilePictureUrl
        {
            get { return profilePictureUrl_; }
            set { profilePictureUrl_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Timestamp DateOfBirth
        {
            get { return dateOfBirth_; }
            set { dateOfBirth_ = value; }
        }

        #endregion Properties (Fields)

        #region Equals / GetHashCode

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ProfileClass);
        }

        /// <summary>
        /// Typed equality check — compares all fields (including collection equality)
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(ProfileClass other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Id != other.Id) return false;
            if (UserId != other.UserId) return false;
            if (FirstName != other.FirstName) return false;
            if (LastName != other.LastName) return false;
            if (ContactPhone != other.ContactPhone) return false;
            if (!roles_.Equals(other.roles_)) return false;
            if (!object.Equals(DateCreated, other.DateCreated)) return false;
            if (Language != other.Language) return false;
            if (ProfilePictureUrl != other.ProfilePictureUrl) return false;
            if (!object.Equals(DateOfBirth, other.DateOfBirth)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Hash code based on field values
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (id_ != null) hash ^= Id.GetHashCode();
            if (UserId.Length != 0) hash ^= UserId.GetHashCode();
            if (firstName_ != null) hash ^= FirstName.GetHashCode();
            if (lastName_ != null) hash ^= LastName.GetHashCode();
            if (contactPhone_ != null) hash ^= ContactPhone.GetHashCode();
            hash ^= roles_.GetHashCode();
            if (dateCreated_ != null) hash ^= DateCreated.GetHashCode();
            if (language_ != null) hash ^= Language.GetHashCode();
            if (profilePictureUrl_ != null) hash ^= ProfilePictureUrl.GetHashCode();
            if (dateOfBirth_ != null) hash ^= DateOfBirth.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        #endregion Equals / GetHashCode

        #region ToString

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        #endregion ToString

        #region Serialization

        /// <summary>
        /// Writes the message to the CodedOutputStream (top-level API)
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        private static readonly Google.Protobuf.FieldCodec<string> _single_id_codec =
            Google.Protobuf.FieldCodec.ForClassWrapper<string>(10);

        private static readonly Google.Protobuf.FieldCodec<string> _single_firstName_codec =
            Google.Protobuf.FieldCodec.ForClassWrapper<string>(26);

        private static readonly Google.Protobuf.FieldCodec<string> _single_lastName_codec =
            Google.Protobuf.FieldCodec.ForClassWrapper<string>(34);

        private static readonly Google.Protobuf.FieldCodec<string> _single_contactPhone_codec =
            Google.Protobuf.FieldCodec.ForClassWrapper<string>(42);

        private static readonly Google.Protobuf.FieldCodec<string> _repeated_roles_codec
            = Google.Protobuf.FieldCodec.ForString(50);

        private static readonly Google.Protobuf.FieldCodec<int?> _single_language_codec =
            Google.Protobuf.FieldCodec.ForStructWrapper<int>(66);

        private static readonly Google.Protobuf.FieldCodec<string> _single_profilePictureUrl_codec =
            Google.Protobuf.FieldCodec.ForClassWrapper<string>(74);

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output)
        {
            if (id_ != null)
            {
                _single_id_codec.WriteTagAndValue(ref output, Id);
            }

            if (UserId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(UserId);
            }

            if (firstName_ != null)
            {
                _single_firstName_codec.WriteTagAndValue(ref output, FirstName);
            }

            if (lastName_ != null)
            {
                _single_lastName_codec.WriteTagAndValue(ref output, LastName);
            }

            if (contactPhone_ != null)
            {
                _single_contactPhone_codec.WriteTagAndValue(ref output, ContactPhone);
            }

            roles_.WriteTo(ref output, _repeated_roles_codec);

            // Message-type field: length-delimited
            if (dateCreated_ != null)
            {
                output.WriteRawTag(58);
                output.WriteMessage(DateCreated);
            }

            if (language_ != null)
            {
                _single_language_codec.WriteTagAndValue(ref output, Language);
            }

            if (profilePictureUrl_ != null)
            {
                _single_profilePictureUrl_codec.WriteTagAndValue(ref output, ProfilePictureUrl);
            }

            // Message-type field: length-delimited
            if (dateOfBirth_ != null)
            {
                output.WriteRawTag(82);
                output.WriteMessage(DateOfBirth);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        #endregion Serialization

        #region Size Calculation

        /// <summary>
        /// Returns the total serialized size of the message
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (id_ != null)
            {
                size += _single_id_codec.CalculateSizeWithTag(Id);
            }

            if (UserId.Length != 0)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(UserId);
            }

            if (firstName_ != null)
            {
                size += _single_firstName_codec.CalculateSizeWithTag(FirstName);
            }

            if (lastName_ != null)
            {
                size += _single_lastName_codec.CalculateSizeWithTag(LastName);
            }

            if (contactPhone_ != null)
            {
                size += _single_contactPhone_codec.CalculateSizeWithTag(ContactPhone);
            }

            size += roles_.CalculateSize(_repeated_roles_codec);

            if (dateCreated_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DateCreated);
            }

            if (language_ != null)
            {
                size += _single_language_codec.CalculateSizeWithTag(Language);
            }

            if (profilePictureUrl_ != null)
            {
                size += _single_profilePictureUrl_codec.CalculateSizeWithTag(ProfilePictureUrl);
            }

            if (dateOfBirth_ != null)
            {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DateOfBirth);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        #endregion Size Calculation

        #region Merge

        /// <summary>
        /// Merges all fields from another instance into this one
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(ProfileClass other)
        {
            if (other == null)
            {
                return;
            }
            if (other.id_ != null)
            {
                if (id_ == null || other.Id != "")
                {
                    Id = other.Id;
                }
            }

            if (other.UserId.Length != 0)
            {
                UserId = other.UserId;
            }

            if (other.firstName_ != null)
            {
                if (firstName_ == null || other.FirstName != "")
                {
                    FirstName = other.FirstName;
                }
            }

            if (other.lastName_ != null)
            {
                if (lastName_ == null || other.LastName != "")
                {
                    LastName = other.LastName;
                }
            }

            if (other.contactPhone_ != null)
            {
                if (contactPhone_ == null || other.ContactPhone != "")
                {
                    ContactPhone = other.ContactPhone;
                }
            }
            roles_.Add(other.roles_);

            if (other.dateCreated_ != null)
            {
                if (dateCreated_ == null)
                {
                    DateCreated = new Timestamp();
                }
                DateCreated.MergeFrom(other.DateCreated);
            }

            if (other.language_ != null)
            {
                if (language_ == null || other.Language != 0)
                {
                    Language = other.Language;
                }
            }

            if (other.profilePictureUrl_ != null)
            {
                if (profilePictureUrl_ == null || other.ProfilePictureUrl != "")
                {
                    ProfilePictureUrl = other.ProfilePictureUrl;
                }
            }

            if (other.dateOfBirth_ != null)
            {
                if (dateOfBirth_ == null)
                {
                    DateOfBirth = new Timestamp();
                }
                DateOfBirth.MergeFrom(other.DateOfBirth);
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        #endregion Merge

        #region Deserialization

        /// <summary>
        /// Reads and merges the message from a CodedInputStream (top-level API)
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(Google.Protobuf.CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }
                else
                {
                    switch (tag)
                    {
                        default:
                            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                            break;
                        case 10:
                            {
                                string value = _single_id_codec.Read(ref input);
                                if (id_ == null || value != "")
                                {
                                    Id = value;
                                }
                                break;
                            }

                        case 18:
                            {
                                UserId = input.ReadString();
                                break;
                            }

                        case 26:
                            {
                                string value = _single_firstName_codec.Read(ref input);
                                if (firstName_ == null || value != "")
                                {
                                    FirstName = value;
                                }
                                break;
                            }

                        case 34:
                            {
                                string value = _single_lastName_codec.Read(ref input);
                                if (lastName_ == null || value != "")
                                {
                                    LastName = value;
                                }
                                break;
                            }

                        case 42:
                            {
                                string value = _single_contactPhone_codec.Read(ref input);
                                if (contactPhone_ == null || value != "")
                                {
                                    ContactPhone = value;
                                }
                                break;
                            }

                        case 50: {
                                roles_.AddEntriesFrom(ref input, _repeated_roles_codec);

                                break;
                            }

                        // Message-type field: length-delimited
                        case 58:
                            {
                                if (dateCreated_ == null)
                                {
                                    DateCreated = new Timestamp();
                                }
                                input.ReadMessage(DateCreated);
                                break;
                            }

                        case 66:
                            {
                                int? value = _single_language_codec.Read(ref input);
                                if (language_ == null || value != 0)
                                {
                                    Language = value;
                                }
                                break;
                            }

                        case 74:
                            {
                                string value = _single_profilePictureUrl_codec.Read(ref input);
                                if (profilePictureUrl_ == null || value != "")
                                {
                                    ProfilePictureUrl = value;
                                }
                                break;
                            }

                        // Message-type field: length-delimited
                        case 82:
                            {
                                if (dateOfBirth_ == null)
                                {
                                    DateOfBirth = new Timestamp();
                                }
                                input.ReadMessage(DateOfBirth);
                                break;
                            }
                    }
                }
        }

        #endregion Deserialization

    }
}
