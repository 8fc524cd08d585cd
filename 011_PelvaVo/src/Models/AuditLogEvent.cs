/*
 * Holds one audit detail as a code plus display text, and copies both fields one-to-one to and
 * from the AuditLogEventClass protobuf message.
 */
using ValnoNor.Proto;

namespace PelvaVo.Models;

public struct AuditLogEvent {
    public string EventCode { get; set; }
    public string DisplayMessage { get; set; }

    public AuditLogEventClass ToProto() {
        return new AuditLogEventClass() {
            EventCode = EventCode, 
            DisplayMessage = DisplayMessage,
        };
    }
    
    public static AuditLogEvent FromProto(AuditLogEventClass proto) {
        return new AuditLogEvent() {
            EventCode = proto.EventCode,
            DisplayMessage = proto.DisplayMessage,
        };
    }
}
