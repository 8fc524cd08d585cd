namespace PelvaVo.Models;

public static class BearerSubApp {
    /// <summary>
    /// Decodes the wire <c>sub_app</c> value into <see cref="OAuthClient"/>; values that are not defined decode to null.
    /// </summary>
    public static OAuthClient? FromWire(int? value) {
        // Enum.IsDefined rejects numbers with no named member, so a value sent by a newer client
        // becomes null instead of an unnamed enum value.
        if (value is int v && Enum.IsDefined(typeof(OAuthClient), v)) {
            return (OAuthClient)v;
        }
        return null;
    }

    /// <summary>
    /// Effective subapp for a refresh: the requested one, falling back to the previous bearer's subapp.
    /// </summary>
    public static OAuthClient? ForRefresh(OAuthClient? requested, OAuthClient? previous) => requested ?? previous;

    /// <summary>
    /// Subapp for a start request: the declared one, otherwise the one resolved from the mode unless that mode was blank or unknown.
    /// </summary>
    public static OAuthClient? ForMelvotecStart(OAuthClient? declared, OAuthClient resolvedFromXsMode, bool xsModeBlankOrUnknown) =>
        declared ?? (xsModeBlankOrUnknown ? null : resolvedFromXsMode);
}
