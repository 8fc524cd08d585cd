namespace PelvaVo.Data;

/// <summary>
/// Event names are matched by log queries; renaming one silently breaks existing dashboards and
/// alerts.
/// </summary>
public static class BillPdfLogEvents
{
    /// <summary>
    /// Server-side failed to load bill or related data from database.
    /// </summary>
    public const string LoadFailed = "bills.pdf.server.load_failed";
    /// <summary>
    /// Server-side failed while building PDF document model/template input.
    /// </summary>
    public const string DocumentBuildFailed = "bills.pdf.server.document_build_failed";
    /// <summary>
    /// Server-side PDF rendering failure.
    /// </summary>
    public const string RenderFailed = "bills.pdf.server.render_failed";
    /// <summary>
    /// RPC-level failure for bill PDF endpoint.
    /// </summary>
    public const string RpcFailed = "bills.pdf.server.rpc_failed";
    /// <summary>
    /// Unhandled RPC exception while generating bill PDF.
    /// </summary>
    public const string RpcUnhandled = "bills.pdf.server.rpc_unhandled";
    /// <summary>
    /// Runtime asset/font load failure while generating PDF.
    /// </summary>
    public const string AssetLoadFailed = "bills.pdf.server.asset_load_failed";
    /// <summary>
    /// PDF generated successfully.
    /// </summary>
    public const string Generated = "bills.pdf.server.generated";
}
