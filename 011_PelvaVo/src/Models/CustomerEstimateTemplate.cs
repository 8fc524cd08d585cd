/*
 * Holds a namespace's estimate layout and converts it to CustomerEstimateTemplateClass and back.
 * The layout covers the header, paragraphs, signature, currency format and tax name, plus an
 * optional logo and footer. Paragraphs are converted one by one through EstimateTemplateParagraph,
 * and the alignment enum travels as its int value. The optional logo file id is written as a
 * string and is parsed back only when present.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using PelvaVo.ResourceRepositories;
using ValnoNor.Proto;

namespace PelvaVo.Models;

public class CustomerEstimateTemplate
{
    [Key]
    public Guid Id { get; set; }

    public required Guid NamespaceId { get; set; }
    public Namespace Namespace { get; set; }

    public required string FriendlyName { get; set; }
    /// <summary>
    /// Null means there is no logo file, and it is mapped separately from LogoUrl.
    /// </summary>
    public Guid? LogoFileId { get; set; }
    public string? LogoUrl { get; set; }
    public required string Header { get; set; }
    public required List<EstimateTemplateParagraph> Paragraphs { get; set; } = new();
    public required string SignatureTemplate { get; set; }
    public required string CurrencyFormat { get; set; }
    public required string TaxName { get; set; }
    public required CurrencySymbolAlignment Alignment { get; set; }
    public string ?Footer { get; set; }
    /// <summary>
    /// Neither ToProto nor FromProto carries this flag, so a template built by FromProto always has
    /// Deleted false.
    /// </summary>
    [DefaultValue(false)]
    public bool Deleted { get; set; }

    public CustomerEstimateTemplateClass ToProto()
    {
        CustomerEstimateTemplateClass proto = new()
        {
            Id = Id.ToString(),
            NamespaceId = NamespaceId.ToString(),
            FriendlyName = FriendlyName,
            LogoFileId = LogoFileId?.ToString(),
            LogoUrl = LogoUrl!,
            Header = Header,
            SignatureTemplate = SignatureTemplate,
            CurrencyFormat = CurrencyFormat,
            Alignment = (int)Alignment,
        };
        proto.Paragraphs.Add(Paragraphs.Select(x=>x.ToProto()));
        proto.TaxName = TaxName;
        proto.Footer = Footer;
        return proto;
    }

    /// <summary>
    /// Guid.Parse throws FormatException on a malformed Id, NamespaceId or non-null LogoFileId, and
    /// paragraph order follows the proto list.
    /// </summary>
    public static CustomerEstimateTemplate FromProto(CustomerEstimateTemplateClass proto)
    {
        CustomerEstimateTemplate template = new()
        {
            Id = Guid.Parse(proto.Id),
            NamespaceId = Guid.Parse(proto.NamespaceId),
            FriendlyName = proto.FriendlyName,
            LogoFileId = proto.LogoFileId is null ? null : Guid.Parse(proto.LogoFileId),
            LogoUrl = proto.LogoUrl,
            Header = proto.Header,
            Paragraphs = proto.Paragraphs.Select(EstimateTemplateParagraph.FromProto).ToList(),
            SignatureTemplate = proto.SignatureTemplate,
            CurrencyFormat = proto.CurrencyFormat,
            Alignment = (CurrencySymbolAlignment)proto.Alignment,
            TaxName = proto.TaxName,
            Footer = proto.Footer
        };

        return template;
    }
}
