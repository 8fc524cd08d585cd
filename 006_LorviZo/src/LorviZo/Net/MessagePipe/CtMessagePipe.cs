namespace LorviZo.Net.MessagePipe;

/// <summary>
/// Marker for records sent through <see cref="CtMessagePipe"/>.
/// </summary>
public interface ICtMessage;

/// <summary>
/// One registration on the pipe, returned by <see cref="CtMessagePipe.Register{T}"/>.
/// </summary>
public sealed class CtPipeHandle
{
    internal CtPipeHandle(Type messageType, Func<ICtMessage, Task> handler)
    {
        MessageType = messageType;
        Handler = handler;
    }

    internal Type MessageType { get; }
    internal Func<ICtMessage, Task> Handler { get; }
}

/// <summary>
/// The registrations an owner keeps so it can unregister them all at once.
/// </summary>
public class CtPipeHandles : List<CtPipeHandle>;

/// <summary>
/// In-process message pipe: handlers register for a message type and each signalled message is
/// handed to every handler registered for its type, in registration order.
/// </summary>
public class CtMessagePipe
{
    private readonly object _gate = new();
    private readonly List<CtPipeHandle> _handles = [];

    public CtPipeHandle Register<T>(Func<T, Task> handler) where T : ICtMessage
    {
        var handle = new CtPipeHandle(typeof(T), message => handler((T)message));
        lock (_gate) _handles.Add(handle);
        return handle;
    }

    public void Unregister(CtPipeHandles handles)
    {
        lock (_gate) _handles.RemoveAll(handles.Contains);
    }

    public async Task SignalAsync(ICtMessage message)
    {
        CtPipeHandle[] targets;
        lock (_gate) targets = _handles.Where(x => x.MessageType.IsInstanceOfType(message)).ToArray();

        foreach (var target in targets)
            await target.Handler(message);
    }
}
