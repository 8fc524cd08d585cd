/*
 * A customer address that builds its bill postal line and converts to and from its protobuf
 * message. ToProto copies only fields that hold text. FromProto turns missing values back into
 * empty strings and blank optional ones into null, passing every text field except City through
 * TakeMax(100).
 */
using ValnoNor.Proto;
using static PelvaVo.Extensions.StringExtensions;

namespace PelvaVo.Models;

public class CustomerAddress
{
    public required Guid Id { get; set; }
    public string RoadName { get; set; } = string.Empty;
    public string? Complement { get; set; }
    public string ZipCode { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;
    public string Country { get; set; } = string.Empty;
    public string? CountrySubentity { get; set; }

    /// <summary>
    /// Returns zip and city joined by a space when both are present, otherwise whichever one is
    /// present, and null when neither is. For example, ZipCode "75008" with a blank City gives
    /// "75008".
    /// </summary>
    public string? GetPostalCityLine()
    {
        var hasZip = !string.IsNullOrWhiteSpace(ZipCode);
        var hasCity = !string.IsNullOrWhiteSpace(City);

        // French bill: postal code and city share one line, separated by a space ("75008 PARIS")
        if (hasZip && hasCity) return $"{ZipCode} {City}";
        if (hasZip) return ZipCode;
        if (hasCity) return City;
        return null;
    }

    #region Proto Surface

    /// <summary>
    /// Assigning only non-blank strings leaves empty fields unset in the message, and it keeps a
    /// null Complement or CountrySubentity away from the protobuf string setters, which reject
    /// null.
    /// </summary>
    public CustomerAddressClass ToProto()
    {
        var proto = new CustomerAddressClass { Id = Id.ToString() };
        if (!string.IsNullOrWhiteSpace(RoadName)) proto.RoadName = RoadName;
        if (!string.IsNullOrWhiteSpace(Complement)) proto.Complement = Complement;
        if (!string.IsNullOrWhiteSpace(ZipCode)) proto.ZipCode = ZipCode;
        if (!string.IsNullOrWhiteSpace(City)) proto.City = City;
        if (!string.IsNullOrWhiteSpace(Country)) proto.Country = Country;
        if (!string.IsNullOrWhiteSpace(CountrySubentity)) proto.CountrySubentity = CountrySubentity;
        
        return proto;
    }

    /// <summary>
    /// An Id that does not parse, including an empty one, becomes Guid.Empty instead of throwing.
    /// City is copied unchanged, and a blank Complement or CountrySubentity becomes null.
    /// </summary>
    public static CustomerAddress FromProto(CustomerAddressClass proto) => new CustomerAddress
    {
        RoadName = proto.RoadName?.TakeMax(100) ?? string.Empty,
        Complement = string.IsNullOrWhiteSpace(proto.Complement) ? null : proto.Complement.TakeMax(100), 
        ZipCode = proto.ZipCode?.TakeMax(100) ?? string.Empty,
        City = proto.City,
        Country = proto.Country?.TakeMax(100) ?? string.Empty,
        CountrySubentity = string.IsNullOrWhiteSpace(proto.CountrySubentity) ? null : proto.CountrySubentity.TakeMax(100),
        Id = Guid.TryParse(proto.Id, out var parsed) ? parsed : Guid.Empty
    };

    #endregion
}
