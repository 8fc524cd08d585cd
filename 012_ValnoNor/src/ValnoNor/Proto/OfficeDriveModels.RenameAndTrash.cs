using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace ValnoNor.Proto
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RenameDriveFileMessage : pb::IMessage<RenameDriveFileMessage>, IEquatable<RenameDriveFileMessage>, pb::IDeepCloneable<RenameDriveFileMessage>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<RenameDriveFileMessage> _parser = new pb::MessageParser<RenameDriveFileMessage>(() => new RenameDriveFileMessage());
        private pb::UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<RenameDriveFileMessage> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return OfficeDriveModelsReflection.Descriptor.MessageTypes[17]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RenameDriveFileMessage()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RenameDriveFileMessage(RenameDriveFileMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            fileId_ = other.fileId_;
            newFileName_ = other.newFileName_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RenameDriveFileMessage Clone()
        {
            return new RenameDriveFileMessage(this);
        }

        public const int NamespaceIdFieldNumber = 1;
        private string namespaceId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string NamespaceId
        {
            get { return namespaceId_; }
            set { namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int FileIdFieldNumber = 2;
        private string fileId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string FileId
        {
            get { return fileId_; }
            set { fileId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int NewFileNameFieldNumber = 3;
        private string newFileName_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string NewFileName
        {
            get { return newFileName_; }
            set { newFileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as RenameDriveFileMessage);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(RenameDriveFileMessage other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (NamespaceId != other.NamespaceId) return false;
            if (FileId != other.FileId) return false;
            if (NewFileName != other.NewFileName) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (FileId.Length != 0) hash ^= FileId.GetHashCode();
            if (NewFileName.Length != 0) hash ^= NewFileName.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (FileId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(FileId);
            }
            if (NewFileName.Length != 0)
            {
                output.WriteRawTag(26);
                output.WriteString(NewFileName);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (NamespaceId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
            if (FileId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(FileId);
            if (NewFileName.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(NewFileName);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(RenameDriveFileMessage other)
        {
            if (other == null) return;
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.FileId.Length != 0) FileId = other.FileId;
            if (other.NewFileName.Length != 0) NewFileName = other.NewFileName;
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    case 18:
                        FileId = input.ReadString();
                        break;
                    case 26:
                        NewFileName = input.ReadString();
                        break;
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class DeleteDriveFileMessage : pb::IMessage<DeleteDriveFileMessage>, IEquatable<DeleteDriveFileMessage>, pb::IDeepCloneable<DeleteDriveFileMessage>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<DeleteDriveFileMessage> _parser = new pb::MessageParser<DeleteDriveFileMessage>(() => new DeleteDriveFileMessage());
        private pb::UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<DeleteDriveFileMessage> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return OfficeDriveModelsReflection.Descriptor.MessageTypes[18]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeleteDriveFileMessage()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeleteDriveFileMessage(DeleteDriveFileMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            fileId_ = other.fileId_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DeleteDriveFileMessage Clone()
        {
            return new DeleteDriveFileMessage(this);
        }

        public const int NamespaceIdFieldNumber = 1;
        private string namespaceId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string NamespaceId
        {
            get { return namespaceId_; }
            set { namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int FileIdFieldNumber = 2;
        private string fileId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string FileId
        {
            get { return fileId_; }
            set { fileId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as DeleteDriveFileMessage);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(DeleteDriveFileMessage other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (NamespaceId != other.NamespaceId) return false;
            if (FileId != other.FileId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (FileId.Length != 0) hash ^= FileId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (FileId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(FileId);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (NamespaceId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
            if (FileId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(FileId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(DeleteDriveFileMessage other)
        {
            if (other == null) return;
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.FileId.Length != 0) FileId = other.FileId;
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    case 18:
                        FileId = input.ReadString();
                        break;
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ListDriveTrashedFilesMessage : pb::IMessage<ListDriveTrashedFilesMessage>, IEquatable<ListDriveTrashedFilesMessage>, pb::IDeepCloneable<ListDriveTrashedFilesMessage>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<ListDriveTrashedFilesMessage> _parser = new pb::MessageParser<ListDriveTrashedFilesMessage>(() => new ListDriveTrashedFilesMessage());
        private pb::UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<ListDriveTrashedFilesMessage> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return OfficeDriveModelsReflection.Descriptor.MessageTypes[19]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ListDriveTrashedFilesMessage()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ListDriveTrashedFilesMessage(ListDriveTrashedFilesMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ListDriveTrashedFilesMessage Clone()
        {
            return new ListDriveTrashedFilesMessage(this);
        }

        public const int NamespaceIdFieldNumber = 1;
        private string namespaceId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string NamespaceId
        {
            get { return namespaceId_; }
            set { namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ListDriveTrashedFilesMessage);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ListDriveTrashedFilesMessage other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (NamespaceId != other.NamespaceId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (NamespaceId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ListDriveTrashedFilesMessage other)
        {
            if (other == null) return;
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }

    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class RestoreDriveFileMessage : pb::IMessage<RestoreDriveFileMessage>, IEquatable<RestoreDriveFileMessage>, pb::IDeepCloneable<RestoreDriveFileMessage>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<RestoreDriveFileMessage> _parser = new pb::MessageParser<RestoreDriveFileMessage>(() => new RestoreDriveFileMessage());
        private pb::UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<RestoreDriveFileMessage> Parser { get { return _parser; } }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return OfficeDriveModelsReflection.Descriptor.MessageTypes[20]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RestoreDriveFileMessage()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RestoreDriveFileMessage(RestoreDriveFileMessage other) : this()
        {
            namespaceId_ = other.namespaceId_;
            fileId_ = other.fileId_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RestoreDriveFileMessage Clone()
        {
            return new RestoreDriveFileMessage(this);
        }

        public const int NamespaceIdFieldNumber = 1;
        private string namespaceId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string NamespaceId
        {
            get { return namespaceId_; }
            set { namespaceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int FileIdFieldNumber = 2;
        private string fileId_ = "";

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string FileId
        {
            get { return fileId_; }
            set { fileId_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as RestoreDriveFileMessage);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(RestoreDriveFileMessage other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (NamespaceId != other.NamespaceId) return false;
            if (FileId != other.FileId) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (NamespaceId.Length != 0) hash ^= NamespaceId.GetHashCode();
            if (FileId.Length != 0) hash ^= FileId.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (NamespaceId.Length != 0)
            {
                output.WriteRawTag(10);
                output.WriteString(NamespaceId);
            }
            if (FileId.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(FileId);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (NamespaceId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(NamespaceId);
            if (FileId.Length != 0) size += 1 + pb::CodedOutputStream.ComputeStringSize(FileId);
            if (_unknownFields != null) size += _unknownFields.CalculateSize();
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(RestoreDriveFileMessage other)
        {
            if (other == null) return;
            if (other.NamespaceId.Length != 0) NamespaceId = other.NamespaceId;
            if (other.FileId.Length != 0) FileId = other.FileId;
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4) return;
                switch (tag)
                {
                    case 10:
                        NamespaceId = input.ReadString();
                        break;
                    case 18:
                        FileId = input.ReadString();
                        break;
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                }
            }
        }
    }
}
