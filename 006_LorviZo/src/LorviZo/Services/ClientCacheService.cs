/*
 * Holds an in-memory bill template cache, scanning for expired entries every minute.
 */
using Microsoft.Extensions.Caching.Memory;

namespace LorviZo.Services;

public class ClientCacheService
{
    public MemoryCache BillTemplates { get; } = new MemoryCache(new MemoryCacheOptions { ExpirationScanFrequency = TimeSpan.FromMinutes(1) });
}
