/*
 * Summary of a client device that converts to and from its protobuf message, sending the device
 * type enum as an int and LastActive as a protobuf Timestamp.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public class ClientDeviceLite
{
    public required Guid Id { get; set; }
    public required ClientDeviceType DeviceType { get; set; }
    public required DateTime LastActive { get; set; }
    public required string FriendlyName { get; set; }
    public required bool CurrentlyActive { get; set; }

    #region Proto Surface

    /// <summary>
    /// Timestamp.FromDateTime throws unless LastActive has DateTimeKind.Utc, so this needs UTC
    /// times.
    /// </summary>
    public ClientDeviceLiteClass ToProto() => new ClientDeviceLiteClass
    {
        Id = Id.ToString(),
        DeviceType = (int)DeviceType,
        LastActive = Timestamp.FromDateTime(LastActive),
        FriendlyName = FriendlyName,
        CurrentlyActive = CurrentlyActive
    };

    /// <summary>
    /// ToDateTime yields a UTC DateTime, and an int outside ClientDeviceType still casts without
    /// error.
    /// </summary>
    public static ClientDeviceLite FromProto(ClientDeviceLiteClass proto) => new ClientDeviceLite
    {
        Id = Guid.Parse(proto.Id),
        DeviceType = (ClientDeviceType)proto.DeviceType,
        LastActive = proto.LastActive.ToDateTime(),
        FriendlyName = proto.FriendlyName,
        CurrentlyActive = proto.CurrentlyActive
    };

    #endregion
}
