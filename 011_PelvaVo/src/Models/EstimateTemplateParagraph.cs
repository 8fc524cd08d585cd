/*
 * Holds one headed paragraph of an estimate template and maps it to EstimateTemplateParagraphClass
 * and back, sending ids as strings.
 */
using System.ComponentModel.DataAnnotations;
using ValnoNor.Proto;

namespace PelvaVo.Models;

public class EstimateTemplateParagraph
{
    [Key]
    public Guid Id { get; set; }

    public Guid TemplateId { get; set; }
    public CustomerEstimateTemplate Template { get; set; }

    public required string Header { get; set; }
    public required string Text { get; set; }

    public EstimateTemplateParagraphClass ToProto()
    {
        return new EstimateTemplateParagraphClass
        {
            Id = Id.ToString(),
            TemplateId = TemplateId.ToString(),
            Header = Header,
            Text = Text
        };
    }

    /// <summary>
    /// Both ids are parsed with Guid.Parse, so a malformed TemplateId throws FormatException even
    /// though the property itself is not required.
    /// </summary>
    public static EstimateTemplateParagraph FromProto(EstimateTemplateParagraphClass proto)
    {
        return new EstimateTemplateParagraph
        {
            Id = Guid.Parse(proto.Id),
            TemplateId = Guid.Parse(proto.TemplateId),
            Header = proto.Header,
            Text = proto.Text
        };
    }
}
