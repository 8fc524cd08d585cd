/*
 * A string key and value setting scoped to one namespace.
 */
namespace PelvaVo.Models;

public class PublicConfigRecord
{
    public Guid NamespaceId { get; set; }
    
    public required string Key { get; set; }

    public required string Value { get; set; }
}
