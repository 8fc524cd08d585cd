/*
 * Moves an invoice, including its PDF bytes, between this model and the protobuf
 * ServiceInvoiceClass. The amount travels as text through Formats.DecimalFormat in both
 * directions, and the PDF is copied between a Stream and a ByteString.
 */
using ValnoNor.Proto;
using PelvaVo.ResourceRepositories;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models.Tbo;

public class ServiceInvoice
{
    public required string Id { get; set; }
    public required decimal TotalAmount { get; set; }
    public required DateTime UtcDate { get; set; }
    public required Stream InvoicePdf { get; set; }

    /// <summary>
    /// ByteString.FromStream reads from the stream's current position, so InvoicePdf should be at
    /// its start, and UtcDate must have Kind Utc.
    /// </summary>
    public ServiceInvoiceClass ToProto()
    {
        return new ServiceInvoiceClass
        {
            Id = Id,
            TotalAmount = TotalAmount.ToString(Formats.DecimalFormat),
            UtcDate = Timestamp.FromDateTime(UtcDate),
            InvoicePdf = ByteString.FromStream(InvoicePdf)
        };
    }

    public static ServiceInvoice FromProto(ServiceInvoiceClass proto)
    {
        var invoicePdfStream = proto.InvoicePdf is null ? null : new MemoryStream();
        proto.InvoicePdf?.WriteTo(invoicePdfStream!);
        if (invoicePdfStream is not null)
        {
            // Rewinds so readers start at the first byte, not at the end where WriteTo left it.
            invoicePdfStream.Position = 0;
        }
        return new ServiceInvoice
        {
            Id = proto.Id,
            TotalAmount = decimal.Parse(proto.TotalAmount, Formats.DecimalFormat),
            UtcDate = proto.UtcDate.ToDateTime(),
            InvoicePdf = invoicePdfStream!
        };
    }
}
