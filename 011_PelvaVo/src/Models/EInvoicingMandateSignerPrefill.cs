/*
 * Carries optional details of a mandate signer and converts them to and from their protobuf
 * message. Strings are trimmed in both directions, and blank ones become null. ToProto sets only
 * the fields that have a value, so the others keep their protobuf defaults. The date of birth goes
 * through the UserProfileDateOfBirth helpers on the way out and back.
 */
using ValnoNor.Proto;

namespace PelvaVo.Models;

public sealed class EInvoicingMandateSignerPrefill
{
    public string? FirstName { get; init; }
    public string? LastName { get; init; }
    public string? Function { get; init; }
    public string? ContactEmail { get; init; }
    public DateOnly? DateOfBirth { get; init; }

    public EInvoicingMandateSignerPrefillClass ToProto()
    {
        var proto = new EInvoicingMandateSignerPrefillClass();
        var firstName = NullIfBlank(FirstName);
        var lastName = NullIfBlank(LastName);
        var function = NullIfBlank(Function);
        var contactEmail = NullIfBlank(ContactEmail);
        // Each field is assigned only when non-null, because generated protobuf string setters
        // reject null.
        if (firstName is not null) proto.FirstName = firstName;
        if (lastName is not null) proto.LastName = lastName;
        if (function is not null) proto.Function = function;
        if (contactEmail is not null) proto.ContactEmail = contactEmail;
        if (DateOfBirth is { } dob)
            proto.DateOfBirth = UserProfileDateOfBirth.ToUtcMidnight(dob);
        return proto;
    }

    public static EInvoicingMandateSignerPrefill FromProto(EInvoicingMandateSignerPrefillClass proto)
    {
        ArgumentNullException.ThrowIfNull(proto);
        return new EInvoicingMandateSignerPrefill
        {
            FirstName = NullIfBlank(proto.FirstName),
            LastName = NullIfBlank(proto.LastName),
            Function = NullIfBlank(proto.Function),
            ContactEmail = NullIfBlank(proto.ContactEmail),
            DateOfBirth = proto.DateOfBirth is null ? null : UserProfileDateOfBirth.FromUtcTimestamp(proto.DateOfBirth)
        };
    }

    /// <summary>
    /// Returns null for null, empty or whitespace-only input and otherwise trims surrounding
    /// whitespace. For example, " CFO " becomes "CFO" and "   " becomes null.
    /// </summary>
    private static string? NullIfBlank(string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) return null;
        return value.Trim();
    }
}
