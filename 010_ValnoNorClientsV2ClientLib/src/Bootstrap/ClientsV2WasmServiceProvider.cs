/*
 * Minimal ISharedServiceProvider over a dictionary keyed by the generic type argument rather than
 * the runtime type; registering again replaces the entry, and GetService throws for unregistered
 * types.
 */
using LorviZo.Net;

namespace ValnoNor.ClientsV2.ClientLib.Bootstrap;

internal sealed class ClientsV2WasmServiceProvider : ISharedServiceProvider
{
    private readonly Dictionary<Type, object> _services = new();

    public void Register<T>(T instance) where T : class
    {
        _services[typeof(T)] = instance;
    }

    public T GetService<T>() where T : class
    {
        if (_services.TryGetValue(typeof(T), out var instance))
        {
            return (T)instance;
        }

        throw new InvalidOperationException($"Service not registered: {typeof(T).Name}");
    }
}
