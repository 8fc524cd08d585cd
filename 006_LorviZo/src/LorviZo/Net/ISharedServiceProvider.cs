namespace LorviZo.Net;

/// <summary>
/// Resolves client-side services registered by the application host.
/// Implement in each platform host and pass to <see cref="Http.ClientApi(HttpClient, Uri, ISharedServiceProvider?, Services.Version.IClientVersionReader?)"/>.
/// </summary>
public interface ISharedServiceProvider
{
	/// <summary>
	/// The class constraint means value types cannot be resolved through this interface.
	/// </summary>
	T GetService<T>() where T : class;
}
