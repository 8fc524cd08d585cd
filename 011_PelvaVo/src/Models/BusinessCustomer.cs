using ValnoNor.Proto;
using PelvaVo.Extensions;
using PelvaVo.ResourceRepositories;
using PelvaVo.Services;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace PelvaVo.Models;

/// <summary>
/// Indexes serve lookups scoped to a namespace, optionally narrowed to guest customers or to one
/// email address.
/// </summary>
[Index(nameof(NamespaceId))]
[Index(nameof(NamespaceId), nameof(IsGuestCustomer))]
[Index(nameof(NamespaceId), nameof(Email))]
public class BusinessCustomer
{
    // for EF
    [Key] public Guid Id { get; set; }
    public required Guid OrgId { get; set; }
    public required Guid NamespaceId { get; set; }

    [MaxLength(100)] public string? Email { get; set; }

    [MaxLength(100)] public string? PhoneNumber { get; set; }

    [MaxLength(100)] public string? FirstName { get; set; }

    [MaxLength(100)] public string? LastName { get; set; }

    [MaxLength(100)] public string? CompanyName { get; set; }

    [MaxLength(500)] public string? AdditionalInformation { get; set; }

    [MaxLength(500)] public string? Notes { get; set; }

    public decimal TotalSpend { get; set; }

    [DefaultValue(false)] public bool IsGuestCustomer { get; set; }

    // when CompanyName is present, hide First/Last name in the bill's customer block and show CompanyName instead
    [DefaultValue(false)] public bool HideNameWhenCompanyPresent { get; set; }

    /// <summary>
    /// Addresses are stored as a single jsonb column, so they live inside the customer row rather
    /// than in their own table.
    /// </summary>
    [Column(TypeName = "jsonb")] public List<CustomerAddress> Addresses { get; set; } = [];

    public List<CustomerBill> Bills { get; set; } = [];

    // French fiscal identifiers
    [MaxLength(9)] public string? SirenFrance { get; set; }

    [MaxLength(14)] public string? SiretFrance { get; set; }

    [MaxLength(100)] public string? VatNumber { get; set; }

    public string? StripeCustomerId { get; set; }

    public DateTime DateCreated { get; set; }
    public CustomerDrive? Drive { get; set; }

    /// <summary>
    /// Always renders in English with the phone number shown, whatever the caller's language.
    /// </summary>
    public string DisplayNameGetter =>
        GenerateInfo(new LocaleService { CurrentLanguage = ClientLanguage.English }.Repo, showPhone: true);

    public string GetDisplayName(EntityLocales entityLocales)
    {
        // Either name part alone is enough; the output then keeps the spaces around a missing
        // part, plus at most four phone characters (TakeMax(4)).
        if (!string.IsNullOrWhiteSpace(FirstName) || !string.IsNullOrWhiteSpace(LastName))
            return $"{FirstName} {LastName} {PhoneNumber?.TakeMax(4)}";

        if (!string.IsNullOrWhiteSpace(Email)) return Email;

        if (!string.IsNullOrWhiteSpace(PhoneNumber)) return PhoneNumber;

        if (!string.IsNullOrWhiteSpace(CompanyName)) return CompanyName;

        // Fallback order is name, then email, then phone, then company, then the localized
        // no-information tag.
        return entityLocales.NoInformationTag;
    }

    /// <summary>
    ///     Generates a comprehensive, human-readable string containing the customer's personal details and all associated
    ///     addresses.
    /// </summary>
    /// <param name="expandAddresses">
    ///     If true, the returned string will include every address associated with the customer,
    ///     separated by headers and spacing. If false, only the first address will be included.
    /// </param>
    /// <param name="showPhone"> If true, the customer's phone number will be included</param>
    /// <returns>
    ///     A formatted string containing the customer's name, company, email, phone, notes, and their address(es). Fields
    ///     that are null, empty, or whitespace are omitted.
    /// </returns>
    public string GenerateInfo(EntityLocales entityLocales, bool expandAddresses = false, bool showPhone = true)
    {
        var info = new StringBuilder();

        // ensure que no lines are shown where no we don't have information to put down
        info.Append($"{entityLocales.Name}: {FirstName} {LastName}");

        if (!string.IsNullOrWhiteSpace(Email)) info.Append($"\n{entityLocales.Email}: {Email}");

        if (showPhone && !string.IsNullOrWhiteSpace(PhoneNumber))
            info.Append($"\n{entityLocales.Phone}: {PhoneNumber}");

        if (!string.IsNullOrWhiteSpace(CompanyName)) info.Append($"\n{entityLocales.Organization}: {CompanyName}");

        // Additional information goes out without a label, unlike the other optional lines.
        if (!string.IsNullOrWhiteSpace(AdditionalInformation)) info.Append($"\n{AdditionalInformation}");

        if (!string.IsNullOrWhiteSpace(Notes)) info.Append($"\n{entityLocales.Notes}: {Notes}");

        #region Adressing Logic

        AppendAddresses(info, entityLocales, expandAddresses);

        #endregion

        return info.ToString();
    }

    /// <summary>
    ///     Builds the customer block as it should appear on a bill: name (or company) followed by the address and any
    ///     legal comment, but without notes or any other internal information. When
    ///     <see cref="HideNameWhenCompanyPresent" /> is set and a company is present, the personal name is omitted and the
    ///     company stands in its place. Contact lines (email/phone) are appended after the main block so that street and
    ///     city stay grouped together, matching how a French facture separates addressing from the contact details.
    /// </summary>
    public string GenerateBillCustomerInfo(EntityLocales entityLocales, bool expandAddresses = false,
        bool showPhone = true)
    {
        var info = new StringBuilder();
        var hasCompany = !string.IsNullOrWhiteSpace(CompanyName);

        // The personal name is dropped only when the flag is set and a company is present; the
        // flag alone hides nothing.
        if (!(HideNameWhenCompanyPresent && hasCompany))
        {
            // Trim keeps a lone first or last name from leaving a stray space, and lets two empty
            // names produce no line at all.
            var fullName = $"{FirstName} {LastName}".Trim();
            if (!string.IsNullOrWhiteSpace(fullName)) info.Append(fullName);
        }

        if (hasCompany)
        {
            // A newline is added only when something precedes the company, so the block never
            // opens with an empty line.
            if (info.Length > 0) info.Append('\n');
            info.Append(CompanyName);
        }

        AppendBillAddresses(info);

        if (!string.IsNullOrWhiteSpace(AdditionalInformation)) info.Append($"\n{AdditionalInformation}");

        var hasContactLine = !string.IsNullOrWhiteSpace(Email) || (showPhone && !string.IsNullOrWhiteSpace(PhoneNumber));
        // One extra newline before the first contact line leaves a blank line between the address
        // block and the contact block, but only when both exist.
        if (info.Length > 0 && hasContactLine) info.Append('\n');
        if (!string.IsNullOrWhiteSpace(Email)) info.Append($"\n{entityLocales.Email}: {Email}");

        if (showPhone && !string.IsNullOrWhiteSpace(PhoneNumber))
            info.Append($"\n{entityLocales.Phone}: {PhoneNumber}");

        return info.ToString();
    }

    // Emits the French-facture addressing: road, optional complement, then postal code + city, then country.
    // Joined flush to the existing preceding line with a single '\n' (no extra blank separator).
    private void AppendBillAddresses(StringBuilder builder)
    {
        // Only the first address ever appears on a bill; expandAddresses has no effect here.
        var firstAddress = Addresses.FirstOrDefault();
        if (firstAddress == null) return;

        // Blank parts are skipped entirely, so a missing complement leaves no empty line.
        void AppendAddressLine(string? line)
        {
            if (string.IsNullOrWhiteSpace(line)) return;
            builder.Append('\n');
            builder.Append(line);
        }

        AppendAddressLine(firstAddress.RoadName);
        AppendAddressLine(firstAddress.Complement);
        AppendAddressLine(firstAddress.GetPostalCityLine());
        AppendAddressLine(firstAddress.Country);
    }

    private void AppendAddresses(StringBuilder builder, EntityLocales entityLocales, bool expandAddresses)
    {
        // First, do we expand or do we take as is?
        var addressList = expandAddresses ? Addresses : Addresses.Take(1);

        // Ensures one blank line separates the personal details from the first address line that
        // is actually printed.
        var isBeforeFirstAddressOutput = true;

        void AppendAddressLine(string? line)
        {
            if (string.IsNullOrWhiteSpace(line)) return;

            if (isBeforeFirstAddressOutput)
            {
                builder.Append('\n');
                isBeforeFirstAddressOutput = false;
            }

            builder.Append($"\n{line}");
        }

        // Second, do it because we need to output all the information
        foreach (var x in addressList)
        {
            // first or next addresses -> need to add some empty str
            if (expandAddresses)
            {
                // IndexOf uses reference equality here, so numbering stays correct as long as the
                // same address object is not in the list twice. Example: the third address is
                // shown as "#3".
                builder.Append($"\n\n{entityLocales.Address} #{Addresses.IndexOf(x) + 1}:");
                // The header already provides the separation, so no additional blank line is
                // inserted before that address's lines.
                isBeforeFirstAddressOutput = false;
            }

            AppendAddressLine(x.RoadName);
            AppendAddressLine(x.Complement);
            AppendAddressLine(x.GetPostalCityLine());
            AppendAddressLine(x.Country);
        }
    }

    #region Proto Surface

    /// <summary>
    /// Blank fiscal identifiers go out as null, so whitespace-only values are never sent over the
    /// wire.
    /// </summary>
    public BusinessCustomerClass ToProto() => new BusinessCustomerClass
    {
        Id = Id.ToString(),
        OrgId = OrgId.ToString(),
        NamespaceId = NamespaceId.ToString(),
        Email = Email,
        PhoneNumber = PhoneNumber,
        FirstName = FirstName,
        LastName = LastName,
        CompanyName = CompanyName,
        AdditionalInformation = AdditionalInformation,
        Notes = Notes,
        TotalSpend = TotalSpend.ToString(Formats.DecimalFormat),
        Addresses = { Addresses.Select(x => x.ToProto()) },
        IsGuestCustomer = IsGuestCustomer,
        HideNameWhenCompanyPresent = HideNameWhenCompanyPresent,
        SirenFrance = BlankToNull(SirenFrance),
        SiretFrance = BlankToNull(SiretFrance),
        VatNumber = BlankToNull(VatNumber)
    };

    /// <summary>
    /// Guid.Parse throws on a malformed or empty Id, OrgId or NamespaceId, and decimal.Parse does
    /// the same for TotalSpend.
    /// </summary>
    public static BusinessCustomer FromProto(BusinessCustomerClass proto) => new BusinessCustomer
    {
        Id = Guid.Parse(proto.Id),
        OrgId = Guid.Parse(proto.OrgId),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        Email = proto.Email,
        PhoneNumber = proto.PhoneNumber,
        FirstName = proto.FirstName,
        LastName = proto.LastName,
        CompanyName = proto.CompanyName,
        AdditionalInformation = proto.AdditionalInformation,
        Notes = proto.Notes,
        Addresses = proto.Addresses.Select(CustomerAddress.FromProto).ToList(),
        TotalSpend = decimal.Parse(proto.TotalSpend, Formats.DecimalFormat),
        IsGuestCustomer = proto.IsGuestCustomer,
        HideNameWhenCompanyPresent = proto.HideNameWhenCompanyPresent,
        SirenFrance = BlankToNull(proto.SirenFrance),
        SiretFrance = BlankToNull(proto.SiretFrance),
        VatNumber = BlankToNull(proto.VatNumber)
    };

    private static string? BlankToNull(string? value)
        => string.IsNullOrWhiteSpace(value) ? null : value;

    #endregion
}
