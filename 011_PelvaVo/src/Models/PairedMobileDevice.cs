/*
 * Entity for a mobile device paired to a user, with a display name, a device identifier and a
 * last-active time, plus conversion to and from its protobuf message.
 */
using ValnoNor.Proto;

using Google.Protobuf.WellKnownTypes;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelvaVo.Models;

public class PairedMobileDevice
{
    [Key]
    public Guid Id { get; set; }

    [Required]
    public required Guid UserId { get; set; }
    [ForeignKey(nameof(UserId))]
    public User User { get; set; } = null!;

    [Required]
    [MaxLength(100)]
    public required string FriendlyName { get; set; }

    [Required]
    [MaxLength(1_000)]
    public required string DeviceIdentifier { get; set; }

    [Required]
    public required DateTime LastActive { get; set; }

    /// <summary>
    /// Guids are sent as strings; Timestamp.FromDateTime throws unless LastActive has
    /// DateTimeKind.Utc.
    /// </summary>
    public PairedMobileDeviceClass ToProto()
    {
        return new PairedMobileDeviceClass
        {
            Id = Id.ToString(),
            UserId = UserId.ToString(),
            FriendlyName = FriendlyName,
            DeviceIdentifier = DeviceIdentifier,
            LastActive = Timestamp.FromDateTime(LastActive)
        };
    }

    /// <summary>
    /// Guid.Parse throws if Id or UserId is not a valid GUID; the User navigation is left unset.
    /// </summary>
    public static PairedMobileDevice FromProto(PairedMobileDeviceClass proto)
    {
        return new PairedMobileDevice
        {
            Id = Guid.Parse(proto.Id),
            UserId = Guid.Parse(proto.UserId),
            FriendlyName = proto.FriendlyName,
            DeviceIdentifier = proto.DeviceIdentifier,
            LastActive = proto.LastActive.ToDateTime()
        };
    }
}
