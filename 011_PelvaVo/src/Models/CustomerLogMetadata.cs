/*
 * Type tag and object identifier kept as a customer log's jsonb metadata.
 */
namespace PelvaVo.Models;

public class CustomerLogMetadata
{
    public required CustomerLogMetaType MetaType { get; set; }
    public required string Object { get; set; }
}
