/*
 * Persists local storage entries as key/value records in a password-protected LiteDB file under
 * the brand's local application-data folder. CreateDefault picks the path and the private
 * constructor opens the database. Typed values are stored as JSON in the same string store as
 * plain strings, so Get on such a key returns the JSON text.
 */
using ValnoNor.ClientsV2.ClientLib.Bootstrap;
using LorviZo.Config;
using PelvaVo.Extensions;
using PelvaVo.Services;
using PelvaVo.StaticLib;
using LiteDB;
using System.IO;

namespace ValnoNor.ClientsV2.ClientLib.Storage;

public sealed class ClientsV2NativeLocalStorage : ICtLocalStorageService
{
    private const string DbPassword = "__DB_PASSWORD__";

    private readonly ILiteDatabase _database;
    private readonly ILiteCollection<NativeKeyValuePair> _keyStore;

    private ClientsV2NativeLocalStorage(string dbPath)
    {
        var folder = Path.GetDirectoryName(dbPath);
        // Directory.CreateDirectory also creates any missing parent folders.
        if (!Directory.Exists(folder))
            Directory.CreateDirectory(folder!);

        // Shared connection mode opens the file for each operation, so more than one instance can
        // use the same file.
        _database = new LiteDatabase($"Filename={dbPath};Password={DbPassword};Connection=shared;");
        _keyStore = _database.GetCollection<NativeKeyValuePair>("KeyStore", BsonAutoId.Guid);
        // The index is not unique; Set keeps one record per key by deleting before it inserts.
        _keyStore.EnsureIndex(x => x.Key, false);
    }

    public static ClientsV2NativeLocalStorage CreateDefault()
    {
        // The baked app mode is applied before AppEnvMode is read, so each mode gets its own
        // database, for example <data root>/Dev/data.db; an unnamed mode value also falls back to
        // Dev.
        ClientsV2AppEnvBootstrap.ApplyFromBakedAppMode();
        var modeSegment = Enum.GetName(ConfigurationProvider.AppEnvMode) ?? nameof(AppEnvMode.Dev);
        var path = Path.Combine(
            Path.Combine(
                ClientsV2MelvotecMode.Current.Brand.NativeDataRoot(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)),
                modeSegment),
            "data.db");
        return new ClientsV2NativeLocalStorage(path);
    }

    public void Set(string key, string value)
    {
        // Deleting every record for the key first keeps at most one record per key, and a null
        // value just removes the key.
        _keyStore.DeleteMany(x => x.Key == key);
        if (value == null)
            return;
        _keyStore.Insert(new NativeKeyValuePair { Key = key, Value = value });
    }

    public void Set<T>(string key, T value) => Set(key, value!.ToJson());

    /// <summary>
    /// Returns null when the key is absent, and TryGet relies on that.
    /// </summary>
    public string Get(string key) => _keyStore.FindOne(x => x.Key == key)?.Value!;

    public bool TryGet(string key, out string value)
    {
        var v = Get(key);
        if (v == null)
        {
            value = string.Empty;
            return false;
        }

        value = v;
        return true;
    }

    public bool TryGet<T>(string key, out T value)
    {
        value = default!;
        if (!TryGet(key, out var json))
            return false;

        var obj = json.FromJson<T>();
        // A value equal to default(T), such as 0 or false, is reported as missing.
        if (obj == null || obj.Equals(default(T)))
            return false;

        value = obj;
        return true;
    }

    public Task<Guid> SaveFile(Stream stream) => throw new NotSupportedException();

    public Task<FileStream> GetFile(Guid id) => throw new NotSupportedException();

    private sealed class NativeKeyValuePair
    {
        public Guid Id { get; set; }
        public required string Key { get; set; }
        public string? Value { get; set; }
    }
}
