/*
 * Carries a person's email, phone, names and account creation time, and converts them field by
 * field to and from the protobuf AccountInfoClass, where DateCreated travels as a Timestamp.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models.Dto;

public class AccountInfo
{
    public required string Email { get; set; }
    public required string Phone { get; set; }
    public required string FirstName { get; set; }
    public required string LastName { get; set; }
    public required DateTime DateCreated { get; set; }

    /// <summary>
    /// Timestamp.FromDateTime throws unless DateCreated has Kind Utc, so callers must set a UTC
    /// value before converting.
    /// </summary>
    public AccountInfoClass ToProto()
    {
        return new AccountInfoClass
        {
            Email = Email,
            Phone = Phone,
            FirstName = FirstName,
            LastName = LastName,
            DateCreated = Timestamp.FromDateTime(DateCreated)
        };
    }

    public static AccountInfo FromProto(AccountInfoClass proto)
    {
        return new AccountInfo
        {
            Email = proto.Email,
            Phone = proto.Phone,
            FirstName = proto.FirstName,
            LastName = proto.LastName,
            DateCreated = proto.DateCreated.ToDateTime()
        };
    }
}
