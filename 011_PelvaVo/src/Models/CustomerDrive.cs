using ValnoNor.Proto;
using System.ComponentModel.DataAnnotations;

namespace PelvaVo.Models;

/// <summary>
/// Represents a virtual storage space for a customer's files.
/// </summary>
public class CustomerDrive
{
    /// <summary>
    /// A drive groups the files of one customer.
    /// </summary>
    [Key]
    public Guid Id { get; set; }

    /// <summary>
    /// The unique identifier of the customer associated with this drive.
    /// </summary>
    public Guid CustomerId { get; set; }
    /// <summary>
    /// Optional navigation, null unless loaded.
    /// </summary>
    public BusinessCustomer? Customer { get; set; }

    /// <summary>
    /// Total size of the files in this drive
    /// </summary>
    public long EstimatedDataSize { get; set; }

    /// <summary>
    /// The list of files stored in this customer drive.
    /// </summary>
    public List<CustomerDriveFile> Files { get; set; } = [];
}

/// <summary>
/// Represents a file stored within a customer's drive.
/// </summary>
public class CustomerDriveFile
{
    [Key]
    public Guid Id { get; set; }

    /// <summary>
    /// The unique identifier of the namespace to which the file belongs.
    /// DENORMALIZED - equals to drive NamespaceId for performance reasons.
    /// </summary>
    public required Guid NamespaceId { get; set; }

    /// <summary>
    /// The unique identifier of the drive to which the file belongs.
    /// </summary>
    public required Guid DriveId { get; set; }
    public CustomerDrive? Drive { get; set; }
    
    /// <summary>
    /// The unique identifier of the customer to which the file belongs.
    /// DENORMALIZED - equals to drive CustomerId for performance reasons.
    /// </summary>
    public required Guid CustomerId { get; set; }


    /// <summary>
    /// Sent as an int and cast back without range checks.
    /// </summary>
    public CustomerDriveFileKind Kind { get; set; }
    
    // -- OPTIONS
    /// <summary>
    /// When we're wrapping a stray file into a drive, this property is filled with its ID
    /// </summary>
    public Guid? StrayFileId { get; set; }
    public StrayFile? StrayFile { get; set; }

    /// <summary>
    /// When this file is a microsoft 365 document (MicrosoftWord, MicrosoftExcel, MicrosoftPowerPoint...),
    /// this value contains the external identifier in OneDrive.
    /// </summary>
    [MaxLength(64)]
    public string? OfficeDriveFileId { get; set; }
    
    /// <summary>
    /// Optional. Only non-empty values are sent over the wire.
    /// </summary>
    [MaxLength(64)]
    public string? FileRequestFormId { get; set; }




    /// <summary>
    /// Converts the CustomerDriveFile to a protobuf-compatible object.
    /// </summary>
    /// <returns>A CustomerDriveFileClass instance representing the current CustomerDriveFile.</returns>
    public CustomerDriveFileClass ToProto()
    {
        // Optional ids are set only when present, because proto strings default to empty and
        // cannot hold null.
        var output = new CustomerDriveFileClass
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            DriveId = DriveId.ToString(),
            CustomerId = CustomerId.ToString(),
            Kind = (int)Kind
        };
        // nested stray file
        if (StrayFileId.HasValue)
            output.StrayFileId = StrayFileId.Value.ToString();
        // assoc with office365
        if (!string.IsNullOrEmpty(OfficeDriveFileId))
            output.OfficeDriveFileId = OfficeDriveFileId;
        // assoc with file requested
        if (!string.IsNullOrEmpty(FileRequestFormId))
            output.FileRequestFormId = FileRequestFormId;
        return output;
    }

    /// <summary>
    /// Initializes and returns a CustomerDriveFile object from a CustomerDriveFileClass instance.
    /// </summary>
    /// <param name="proto">The CustomerDriveFileClass source to retrieve data from.</param>
    /// <returns>A CustomerDriveFile with the properties of the given proto instance.</returns>
    public static CustomerDriveFile FromProto(CustomerDriveFileClass proto)
    {
        // Empty wire strings become null, mirroring ToProto, so null and empty both come back as
        // null. Guid.Parse throws if a required id is empty.
        var output = new CustomerDriveFile
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            DriveId = Guid.Parse(proto.DriveId),
            CustomerId = Guid.Parse(proto.CustomerId),
            Kind = (CustomerDriveFileKind)proto.Kind,
            StrayFileId = string.IsNullOrEmpty(proto.StrayFileId) ? null : Guid.Parse(proto.StrayFileId),
            OfficeDriveFileId = string.IsNullOrEmpty(proto.OfficeDriveFileId) ? null : proto.OfficeDriveFileId,
            FileRequestFormId = string.IsNullOrEmpty(proto.FileRequestFormId) ? null : proto.FileRequestFormId
        };

        return output;
    }

}
