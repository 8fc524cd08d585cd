/*
 * Keeps local storage values in process memory. Strings and typed objects live in two separate
 * dictionaries, so a value written with Set<T> is not seen by Get or TryGet(string), and the
 * reverse also holds; keys match case-sensitively.
 */
using PelvaVo.Services;
using System.IO;

namespace ValnoNor.ClientsV2.ClientLib.Storage;

public sealed class ClientsV2InMemoryLocalStorage : ICtLocalStorageService
{
    private readonly Dictionary<string, string?> _strings = new(StringComparer.Ordinal);
    private readonly Dictionary<string, object?> _objects = new(StringComparer.Ordinal);

    public void Set(string key, string value)
    {
        // A null string removes the key, so a later TryGet reports it missing.
        if (value == null)
        {
            _strings.Remove(key);
            return;
        }

        _strings[key] = value;
    }

    public void Set<T>(string key, T value)
    {
        _objects[key] = value;
    }

    public string Get(string key) => _strings.GetValueOrDefault(key)!;

    public bool TryGet(string key, out string value)
    {
        if (_strings.TryGetValue(key, out var v))
        {
            value = v!;
            return true;
        }

        value = string.Empty;
        return false;
    }

    public bool TryGet<T>(string key, out T value)
    {
        // Fails when the stored object is null or of another type, even if the key exists.
        if (_objects.TryGetValue(key, out var o) && o is T t)
        {
            value = t;
            return true;
        }

        value = default!;
        return false;
    }

    public Task<Guid> SaveFile(Stream stream) => throw new NotSupportedException();

    public Task<FileStream> GetFile(Guid id) => throw new NotSupportedException();
}
