/*
 * Maps a warning attached to a customer, with its message, date and severity, to
 * CustomerWarningObject and back. Ids travel as strings and severity as its int value.
 */
using System.ComponentModel.DataAnnotations;
using PelvaVo.StaticLib;
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;

namespace PelvaVo.Models
{
    public class CustomerWarning
    {
        [Key]
        public Guid Id { get; set; }

        public required Guid CustomerId { get; set; }
        public BusinessCustomer Customer { get; set; }

        public required string Message { get; set; }
        /// <summary>
        /// Sent as the proto's Date through Timestamp.FromDateTime, which accepts only UTC values.
        /// </summary>
        public required DateTime MessageDate { get; set; }
        public required CustomerWarningSeverity Severity { get; set; }

        public CustomerWarningObject ToProto()
        {
            return new CustomerWarningObject
            {
                Id = Id.ToString(),
                CustomerId = CustomerId.ToString(),
                Message = Message,
                Date = Timestamp.FromDateTime(MessageDate),
                Severity = (int)Severity,
            };
        }

        /// <summary>
        /// Guid.Parse throws on malformed ids, and ToDateTime returns a UTC DateTime. The Customer
        /// navigation is not carried and stays unset.
        /// </summary>
        public static CustomerWarning FromProto(CustomerWarningObject proto) =>
            new()
            {
                Id = Guid.Parse(proto.Id),
                CustomerId = Guid.Parse(proto.CustomerId),
                Message = proto.Message,
                MessageDate = proto.Date.ToDateTime(),
                Severity = (CustomerWarningSeverity)proto.Severity
            };
    }
}
