/*
 * EF Core entity for a named discount percentage on a list of products in a namespace, limited by
 * a date range, days of the week and a time-of-day window. ToProto flattens DateRange and
 * TimeRange into start and end fields taken from their first and last elements. FromProto rebuilds
 * each as a two-element array. NextProcessDate starts at DateTime.MinValue and stays outside the
 * proto mapping.
 */
using ValnoNor.Proto;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using PelvaVo.ResourceRepositories;

namespace PelvaVo.Models;

public class ShopProductManagedDiscount
{
    [Key]
    public Guid Id { get; set; }
    public required Guid NamespaceId { get; set; }
    public Namespace? Namespace { get; set; }

    public required decimal DiscountPercentage { get; set; }
    /// <summary>
    /// Start first, end last; ToProto calls First and Last, so an empty array throws and a single
    /// element gives equal start and end.
    /// </summary>
    public required DateTime[] DateRange { get; set; }
    public List<DayOfWeek> DiscountDays { get; set; } = [];
    /// <summary>
    /// Defaults to empty, so ToProto needs at least one element set first or First throws
    /// InvalidOperationException.
    /// </summary>
    public TimeSpan[] TimeRange { get; set; } = [];
    public required string FriendlyName { get; set; }
    public List<Guid> ProductIds { get; set; } = [];
    public DateTime NextProcessDate { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Start and end dates go through Timestamp.FromDateTime, which requires UTC kind.
    /// TimeSpan.ToString writes forms like 09:30:00, which TimeSpan.Parse in FromProto reads back.
    /// </summary>
    public ShopProductManagedDiscountClass ToProto() => new()
    {
        Id = Id.ToString(),
        NamespaceId = NamespaceId.ToString(),
        DiscountPercentage = DiscountPercentage.ToString(Formats.DecimalFormat),
        StartDate = Timestamp.FromDateTime(DateRange.First()),
        EndDate = Timestamp.FromDateTime(DateRange.Last()),
        StartTime = TimeRange.First().ToString(),
        EndTime = TimeRange.Last().ToString(),
        DiscountDays = { DiscountDays.Cast<int>() },
        ProductIds = { ProductIds.Select(x => x.ToString()) },
        FriendlyName = FriendlyName,

    };

    /// <summary>
    /// DiscountDays are cast between int and DayOfWeek, where 0 is Sunday and 6 is Saturday; other
    /// ints pass through unchecked.
    /// </summary>
    public static ShopProductManagedDiscount FromProto(ShopProductManagedDiscountClass proto) => new()
    {
        Id = Guid.Parse(proto.Id),
        NamespaceId = Guid.Parse(proto.NamespaceId),
        DiscountPercentage = decimal.Parse(proto.DiscountPercentage, Formats.DecimalFormat),
        DateRange = [proto.StartDate.ToDateTime(), proto.EndDate.ToDateTime()],
        DiscountDays = proto.DiscountDays.Cast<DayOfWeek>().ToList(),
        TimeRange = [TimeSpan.Parse(proto.StartTime), TimeSpan.Parse(proto.EndTime)],
        ProductIds = proto.ProductIds.Select(Guid.Parse).ToList(),
        FriendlyName = proto.FriendlyName
    };
}
