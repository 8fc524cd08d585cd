namespace PelvaVo.Services;

/// <summary>
/// Key-value and file cache for the client; the typed overloads convert values to and from their
/// stored form.
/// </summary>
public interface ICtLocalStorageService
{
    /// <summary>
    /// Saves a string value with the specified key in the local storage.
    /// </summary>
    /// <param name="key">The key to identify the stored value.</param>
    /// <param name="value">The string value to be stored.</param>
    void Set(string key, string value);

    /// <summary>
    /// Saves a value of type <typeparamref name="T"/> with the specified key in the local storage.
    /// </summary>
    /// <typeparam name="T">The type of the value to be stored.</typeparam>
    /// <param name="key">The key to identify the stored value.</param>
    /// <param name="value">The value to be stored.</param>
    void Set<T>(string key, T value);

    /// <summary>
    /// Gets the string value associated with the specified key from the local storage.
    /// </summary>
    /// <param name="key">The key to identify the value.</param>
    /// <returns>The string value associated with the key, or null if the key is not found.</returns>
    string? Get(string key);

    /// <summary>
    /// Attempts to get the string value associated with the specified key from the local storage.
    /// </summary>
    /// <param name="key">The key to identify the value.</param>
    /// <param name="value">When this method returns, contains the string value associated with the key, if the key is found; otherwise, null.</param>
    /// <returns>True if the value is found and successfully retrieved; otherwise, false.</returns>
    bool TryGet(string key, out string value);

    /// <summary>
    /// Attempts to get the value of type <typeparamref name="T"/> associated with the specified key from the local storage.
    /// </summary>
    /// <typeparam name="T">The type of the value to be retrieved.</typeparam>
    /// <param name="key">The key to identify the value.</param>
    /// <param name="value">When this method returns, contains the value of type <typeparamref name="T"/> associated with the key, if the key is found; otherwise, null.</param>
    /// <returns>True if the value is found and successfully retrieved; otherwise, false.</returns>
    /// <exception cref="ArgumentException">Thrown if the backing value could not be deserialized to <typeparamref name="T"/>.</exception>
    bool TryGet<T>(string key, out T value);

    /// <summary>
    /// Saves a file.
    /// </summary>
    /// <param name="stream">The file input stream.</param>
    /// <returns>The file identifier for later retrieval.</returns>
    Task<Guid> SaveFile(Stream stream);

    /// <summary>
    /// Gets a file by it's cache ID.
    /// </summary>
    Task<FileStream> GetFile(Guid id);
}
