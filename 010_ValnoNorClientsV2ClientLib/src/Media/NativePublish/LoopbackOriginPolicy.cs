namespace ValnoNor.ClientsV2.ClientLib.Media.NativePublish;

using System.Collections.Generic;
using PelvaVo.Types;

/// <summary>
/// Pure origin-allow-list for the encoder-embed loopback WebSocket route.
/// The route accepts ONLY the wildcard-free list it is given;
/// a <c>*</c> entry or an empty entry in that list is dropped. No wildcard, no
/// blanket-localhost. An empty origin (non-browser client, e.g. the
/// ClientLib's own socket) is reported separately by <see cref="Evaluate" /> —
/// the origin check only gates browsers.
///
/// Pair: NO bypass paths. A rejected origin is a structured error, never a
/// silent downgrade to
/// <c>*</c>. Hence the <see cref="Evaluate" /> decision returns
/// three distinct states (<see cref="LoopbackOriginDecision" />) so the route can pick the
/// right behaviour per state without re-deriving it: an empty origin is
/// admitted with no
/// <c>Access-Control-Allow-Origin</c> wildcard, an allowed origin is echoed
/// verbatim, and a rejected origin gets a hard 403. Exactly one truth.
/// </summary>
public sealed class LoopbackOriginPolicy
{
    private readonly HashSet<string> _allowed;

    public LoopbackOriginPolicy(IEnumerable<string> allowedOrigins)
    {
        _allowed = new HashSet<string>(System.StringComparer.Ordinal);
        foreach (var origin in allowedOrigins)
        {
            // A null, empty or "*" entry is dropped here, so a wildcard in configuration can never
            // widen the list; an input of only such entries yields a policy that rejects every
            // browser origin.
            if (!string.IsNullOrEmpty(origin) && origin != "*")
            {
                _allowed.Add(origin);
            }
        }
    }

    /// <summary>
    /// True when the origin is present and on the allow-list. An empty origin
    /// is not reported as allowed here; use <see cref="Evaluate" /> to tell it
    /// apart from a rejected one. There is deliberately no opt-out / bypass.
    /// </summary>
    public bool IsAllowed(string? origin) =>
        !string.IsNullOrEmpty(origin) && origin != "*" && _allowed.Contains(origin);

    /// <summary>
    /// Three-state decision the route applies:
    /// <para>
    /// <item>
    /// <description>
    /// <see cref="LoopbackOriginDecision.NoOrigin" /> — no
    /// <c>Origin</c> header
    /// (non-browser client); 101 with no
    /// <c>Access-Control-Allow-Origin</c>.
    /// </description></item>
    /// <item>
    /// <description>
    /// <see cref="LoopbackOriginDecision.Allowed" /> — on the
    /// allow-list;
    /// 101, echo the origin verbatim.
    /// </description></item>
    /// <item>
    /// <description>
    /// <see cref="LoopbackOriginDecision.Rejected" /> — present
    /// but off
    /// the list; hard 403, no upgrade.
    /// </description></item>
    /// </para>
    /// </summary>
    public LoopbackOriginDecision Evaluate(string? origin)
    {
        // Null and empty are both treated as "no Origin header", so this check must stay first or
        // a missing origin would fall through to Rejected.
        if (string.IsNullOrEmpty(origin))
        {
            return LoopbackOriginDecision.NoOrigin;
        }
        // The "*" test is redundant with the constructor filter, but it keeps a literal "*" header
        // from ever being reported as Allowed.
        if (origin != "*" && _allowed.Contains(origin))
        {
            return LoopbackOriginDecision.Allowed;
        }
        // Any other present origin, including "*" and differently cased forms of a listed one,
        // lands here.
        return LoopbackOriginDecision.Rejected;
    }

    /// <summary>
    /// The <c>Access-Control-Allow-Origin</c> header value the route returns
    /// for a request carrying this origin, or null when either the origin is
    /// absent (non-browser) or not on the list. Never emits <c>*</c>.
    /// </summary>
    public string? AllowOriginHeader(string? requestOrigin) =>
        IsAllowed(requestOrigin) ? requestOrigin : null;

    /// <summary>
    /// Structured-result form — never silently admits a bad origin.
    /// </summary>
    public Result<bool, string> Check(string? origin) =>
        IsAllowed(origin)
            ? Result<bool, string>.AsValue(true)
            : Result<bool, string>.AsError(
                "origin rejected",
                NativePublishDebugCodes.OriginRejected);
}
