/*
 * Carries the criteria for listing a namespace's products (text search, category, tags, SKU and
 * IDs to skip) and converts them to and from ShopProductFilterClass. A null Tags list and an empty
 * one are treated alike: ToProto adds only a non-null list, and FromProto turns an empty repeated
 * field back into null.
 */
using ValnoNor.Proto;
using System.Collections.Generic;
using System.Linq;

namespace PelvaVo.Models;

public class ShopProductFilter
{
    public string? Search { get; set; }
    public string? Category { get; set; }
    public List<string>? Tags { get; set; }
    public required Guid NamespaceId { get; set; }
    /// <summary>
    /// Never null; FromProto parses each entry with Guid.Parse, so one malformed ID makes the whole
    /// conversion throw.
    /// </summary>
    public List<Guid> ExcludeIds { get; set; } = [];
    public string? Sku { get; set; }

    public ShopProductFilterClass ToProto()
    {
        var proto = new ShopProductFilterClass
        {
            Search = Search, 
            Category = Category,
            NamespaceId = NamespaceId.ToString(),
            Sku = Sku,
            ExcludeIds = { ExcludeIds.Select(x => x.ToString()) }
        };
        if (Tags != null)
            proto.Tags.AddRange(Tags);
        return proto;
    }

    /// <summary>
    /// Empty or whitespace text becomes null so it does not filter. Sku is read back the same way.
    /// </summary>
    public static ShopProductFilter FromProto(ShopProductFilterClass proto) => new()
    {
        Search = string.IsNullOrWhiteSpace(proto.Search) ? null : proto.Search,
        Category = string.IsNullOrWhiteSpace(proto.Category) ? null : proto.Category,
        Tags = proto.Tags.Count == 0 ? null :  proto.Tags.ToList(),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        ExcludeIds = proto.ExcludeIds.Select(Guid.Parse).ToList(),
        Sku = string.IsNullOrWhiteSpace(proto.Sku) ? null : proto.Sku
    };
}
