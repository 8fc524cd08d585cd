/*
 * Converts an audit log record to and from its AuditLogRecordClass protobuf form. Each detailed
 * event goes through AuditLogEvent's own converters, so the nested list keeps its order.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models;

public class AuditLogRecord {
    public required string RequestId { get; set; }
    public required Guid? UserId { get; set; }
    public required DateTime Date { get; set; }
    public required TimeSpan? Duration { get; set; }
    public required string EventTitle { get; set; }
    public required List<AuditLogEvent> DetailedEvents { get; set; }
    
    /// <summary>
    /// Timestamp.FromDateTime throws unless Date has DateTimeKind.Utc. A null Duration is written
    /// as 0 ms, so it reads back as TimeSpan.Zero rather than null.
    /// </summary>
    public AuditLogRecordClass ToProto() {
        var proto = new AuditLogRecordClass {
            RequestId = this.RequestId,
            UserId = this.UserId?.ToString(),
            Date = Timestamp.FromDateTime(this.Date),
            DurationMs = this.Duration?.TotalMilliseconds ?? 0,
            EventTitle = this.EventTitle,
        };
        proto.DetailedEvents.AddRange(DetailedEvents.Select(x => x.ToProto()));
        return proto;
    }
    
    /// <summary>
    /// Guid.Parse throws on a malformed non-empty UserId, while an empty one becomes null.
    /// </summary>
    public static AuditLogRecord FromProto(AuditLogRecordClass proto) {
        return new AuditLogRecord {
            RequestId = proto.RequestId,
            UserId = string.IsNullOrEmpty(proto.UserId) ? null : Guid.Parse(proto.UserId),
            Date = proto.Date.ToDateTime(),
            Duration = TimeSpan.FromMilliseconds(proto.DurationMs),
            EventTitle = proto.EventTitle,
            DetailedEvents = proto.DetailedEvents.Select(AuditLogEvent.FromProto).ToList(),
        };
    }
}
