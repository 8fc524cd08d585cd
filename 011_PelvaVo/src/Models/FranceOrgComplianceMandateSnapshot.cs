/*
 * Holds the state of an organisation's mandate request (status codes, start date, lifecycle
 * timestamps, error code and flags) and maps it to and from protobuf. ToProto trims strings and
 * drops blank ones, writes StartDate as an invariant yyyy-MM-dd string and normalises every
 * timestamp to UTC before building a Timestamp. FromProto does the reverse and turns blanks or
 * malformed dates into null. Empty is the fallback used when a settings message carries no mandate
 * at all.
 */
using System.Globalization;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public sealed class FranceOrgComplianceMandateSnapshot
{
    /// <summary>
    /// This is one shared instance. Its properties are init-only, so it cannot be altered after
    /// construction; RequiresSupportIntervention keeps its default of false.
    /// </summary>
    public static FranceOrgComplianceMandateSnapshot Empty { get; } = new()
    {
        HasCurrentRequest = false,
        HasSignedMandateDocument = false,
        CanContinueSetup = true
    };

    public string? SystemStatus { get; init; }
    public string? PaStatusCode { get; init; }
    public DateOnly? StartDate { get; init; }
    public DateTime? SignedAt { get; init; }
    public DateTime? SubmittedAt { get; init; }
    public DateTime? ReviewedAt { get; init; }
    public DateTime? ActivatedAt { get; init; }
    public string? LastErrorCode { get; init; }
    public required bool HasCurrentRequest { get; init; }
    public required bool HasSignedMandateDocument { get; init; }
    public required bool CanContinueSetup { get; init; }
    public bool RequiresSupportIntervention { get; init; }

    public FranceOrgComplianceMandateSnapshotClass ToProto()
    {
        // The four flags are copied unconditionally, so false is sent explicitly rather than
        // omitted.
        var proto = new FranceOrgComplianceMandateSnapshotClass
        {
            HasCurrentRequest = HasCurrentRequest,
            HasSignedMandateDocument = HasSignedMandateDocument,
            CanContinueSetup = CanContinueSetup,
            RequiresSupportIntervention = RequiresSupportIntervention
        };
        var systemStatus = NullIfBlank(SystemStatus);
        if (systemStatus is not null)
            proto.SystemStatus = systemStatus;
        var paStatusCode = NullIfBlank(PaStatusCode);
        if (paStatusCode is not null)
            proto.PaStatusCode = paStatusCode;
        // Formatting uses the fixed pattern and the invariant culture, so the text does not depend
        // on the server culture and matches what TryParseIsoDate accepts.
        if (StartDate is { } startDate)
            proto.StartDate = startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        // Each timestamp is converted only when it has a value; missing ones leave the proto field
        // unset.
        var signedAt = ToUtcTimestamp(SignedAt);
        if (signedAt is not null) proto.SignedAt = signedAt;
        var submittedAt = ToUtcTimestamp(SubmittedAt);
        if (submittedAt is not null) proto.SubmittedAt = submittedAt;
        var reviewedAt = ToUtcTimestamp(ReviewedAt);
        if (reviewedAt is not null) proto.ReviewedAt = reviewedAt;
        var activatedAt = ToUtcTimestamp(ActivatedAt);
        if (activatedAt is not null) proto.ActivatedAt = activatedAt;
        var lastErrorCode = NullIfBlank(LastErrorCode);
        if (lastErrorCode is not null) proto.LastErrorCode = lastErrorCode;

        return proto;
    }

    public static FranceOrgComplianceMandateSnapshot FromProto(FranceOrgComplianceMandateSnapshotClass proto)
    {
        // Timestamp.ToDateTime yields values of Utc kind, so the timestamps read back here are
        // always UTC, whatever kind was used before ToProto.
        ArgumentNullException.ThrowIfNull(proto);
        return new FranceOrgComplianceMandateSnapshot
        {
            SystemStatus = NullIfBlank(proto.SystemStatus),
            PaStatusCode = NullIfBlank(proto.PaStatusCode),
            StartDate = TryParseIsoDate(proto.StartDate),
            SignedAt = proto.SignedAt?.ToDateTime(),
            SubmittedAt = proto.SubmittedAt?.ToDateTime(),
            ReviewedAt = proto.ReviewedAt?.ToDateTime(),
            ActivatedAt = proto.ActivatedAt?.ToDateTime(),
            LastErrorCode = NullIfBlank(proto.LastErrorCode),
            HasCurrentRequest = proto.HasCurrentRequest,
            HasSignedMandateDocument = proto.HasSignedMandateDocument,
            CanContinueSetup = proto.CanContinueSetup,
            RequiresSupportIntervention = proto.RequiresSupportIntervention
        };
    }

    private static string? NullIfBlank(string? value)
    {
        return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
    }

    /// <summary>
    /// Blank input, or text that does not exactly match yyyy-MM-dd (for example, a date without
    /// zero padding), gives null instead of throwing. A malformed value therefore reads as "no
    /// start date".
    /// </summary>
    private static DateOnly? TryParseIsoDate(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            return null;
        return DateOnly.TryParseExact(
            value.Trim(),
            "yyyy-MM-dd",
            CultureInfo.InvariantCulture,
            DateTimeStyles.None,
            out var parsed)
            ? parsed
            : null;
    }

    /// <summary>
    /// Timestamp.FromDateTime requires Utc kind. Local values are converted to UTC, while
    /// Unspecified values are assumed to be UTC already and are relabelled without shifting the
    /// clock time.
    /// </summary>
    private static Timestamp? ToUtcTimestamp(DateTime? value)
    {
        if (value is not { } dt)
            return null;
        var utc = dt.Kind switch
        {
            DateTimeKind.Utc => dt,
            DateTimeKind.Local => dt.ToUniversalTime(),
            _ => DateTime.SpecifyKind(dt, DateTimeKind.Utc)
        };
        return Timestamp.FromDateTime(utc);
    }
}
