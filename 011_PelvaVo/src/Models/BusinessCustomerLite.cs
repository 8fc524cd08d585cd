/*
 * Short customer summary that converts to and from its protobuf message, field for field, with the
 * Guid id travelling as a string.
 */
using ValnoNor.Proto;

namespace PelvaVo.Models;

public class BusinessCustomerLite
{
    public required Guid Id { get; set; }
    public required string DisplayName { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? CompanyName { get; set; }

    #region Proto Surface

    public BusinessCustomerLiteClass ToProto() => new BusinessCustomerLiteClass
    {
        Id = Id.ToString(),
        DisplayName = DisplayName,
        Email = Email,
        PhoneNumber = Phone,
        CompanyName = CompanyName
    };

    /// <summary>
    /// Guid.Parse throws on an empty or malformed message id, and the model's Phone is filled from
    /// the message's PhoneNumber field, mirroring ToProto.
    /// </summary>
    public static BusinessCustomerLite FromProto(BusinessCustomerLiteClass proto) => new BusinessCustomerLite
    {
        Id = Guid.Parse(proto.Id),
        DisplayName = proto.DisplayName,
        Email = proto.Email,
        Phone = proto.PhoneNumber,
        CompanyName = proto.CompanyName
    };

    #endregion
}
