/*
 * Sorts a failed Windows graphics capture start into one of three kinds, and converts between a
 * kind and its debug code in both directions.
 */
using PelvaVo.Data;

namespace ValnoNor.ClientsV2.Media.Capture.Windows;

internal enum WgcKind
{
    Unsupported,
    AccessDenied,
    Other,
}

/// <summary>Maps a WGC start HRESULT to its kind and the kind to its debug code, and back.</summary>
internal static class WgcFailure
{
    /// <summary>
    /// E_ACCESSDENIED, tested before the unsupported list.
    /// </summary>
    private const int EAccessDenied = unchecked((int)0x80070005);

    // E_NOTIMPL, E_NOINTERFACE, REGDB_E_CLASSNOTREG, ERROR_NOT_SUPPORTED, DXGI_ERROR_UNSUPPORTED.
    private static readonly int[] UnsupportedResults =
    [
        unchecked((int)0x80004001), unchecked((int)0x80004002), unchecked((int)0x80040154),
        unchecked((int)0x80070032), unchecked((int)0x887A0004),
    ];

    /// <summary>
    /// Any HRESULT that is neither access denied nor in the list counts as Other.
    /// </summary>
    public static WgcKind Classify(int hr) =>
        hr == EAccessDenied ? WgcKind.AccessDenied
        : Array.IndexOf(UnsupportedResults, hr) >= 0 ? WgcKind.Unsupported
        : WgcKind.Other;

    public static int Code(WgcKind kind) => kind switch
    {
        WgcKind.Unsupported => DebugCodes.WgcUnsupported,
        WgcKind.AccessDenied => DebugCodes.WgcAccessDenied,
        _ => DebugCodes.WgcOther,
    };

    /// <summary>
    /// Any code that is not one of the two named debug codes maps back to Other.
    /// </summary>
    public static WgcKind FromCode(int code) => code switch
    {
        DebugCodes.WgcUnsupported => WgcKind.Unsupported,
        DebugCodes.WgcAccessDenied => WgcKind.AccessDenied,
        _ => WgcKind.Other,
    };
}
