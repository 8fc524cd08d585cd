/*
 * Caches byte arrays in memory keyed by URL string; entries expire after five minutes without
 * access, and expiry is scanned about every minute.
 */
using Microsoft.Extensions.Caching.Memory;

namespace PelvaVo.Services;
public class WebCacheService
{
    private readonly MemoryCache _cache = new(new MemoryCacheOptions
    {
        ExpirationScanFrequency = TimeSpan.FromMinutes(1)
    });

    public WebCacheService()
    {
        
    }

    public bool TryGet(string url, out byte[] bytes)
    {
        var cached = _cache.Get<byte[]>(url);
        // A missing key, an expired entry and a stored null all count as a miss.
        if (cached == null)
        {
            bytes = null!;
            return false;
        }

        bytes = cached;
        return true;
    }

    public void Set(string url, byte[] bytes)
    {
        // Each read restarts the five-minute sliding window; low priority puts these entries among
        // the first removed when the cache is compacted.
        _cache.Set(url, bytes, new MemoryCacheEntryOptions
        {
            SlidingExpiration = TimeSpan.FromMinutes(5),
            Priority = CacheItemPriority.Low
        });
    }
}
