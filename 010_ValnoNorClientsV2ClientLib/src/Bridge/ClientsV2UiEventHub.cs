/*
 * Keeps a list of push-message handlers and sends each published message to all of them. Subscribe
 * returns a disposable that removes its handler. The lock guards only the list, so handlers run
 * outside it.
 */
using ValnoNor.ClientsV2.UiBridge;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>Fan-out for native-to-UI push messages on the ClientsV2 bridge.</summary>
public sealed class ClientsV2UiEventHub
{
    public static ClientsV2UiEventHub Default { get; } = new();

    private readonly object _gate = new();
    private readonly List<Action<BridgePushMessage>> _handlers = [];

    public void Publish(BridgePushMessage message)
    {
        // Handlers run on a copy taken under the lock. This lets a handler subscribe or
        // unsubscribe during publish without changing the list mid-loop. A handler added during a
        // publish is first called on the next message.
        Action<BridgePushMessage>[] snapshot;
        lock (_gate)
        {
            snapshot = _handlers.ToArray();
        }

        foreach (var handler in snapshot)
        {
            try
            {
                handler(message);
            }
            catch
            {
                // Subscriber faults must not break other views or the native event source.
            }
        }
    }

    public IDisposable Subscribe(Action<BridgePushMessage> handler)
    {
        lock (_gate)
        {
            // The same delegate can be added twice and is then called twice. Each disposal removes
            // one occurrence.
            _handlers.Add(handler);
        }

        return new Subscription(this, handler);
    }

    private void Unsubscribe(Action<BridgePushMessage> handler)
    {
        lock (_gate)
        {
            _handlers.Remove(handler);
        }
    }

    private sealed class Subscription : IDisposable
    {
        private readonly ClientsV2UiEventHub _hub;
        private readonly Action<BridgePushMessage> _handler;
        private int _disposed;

        public Subscription(ClientsV2UiEventHub hub, Action<BridgePushMessage> handler)
        {
            _hub = hub;
            _handler = handler;
        }

        public void Dispose()
        {
            // Interlocked.Exchange makes a second Dispose a no-op, so a repeated dispose cannot
            // remove a duplicate registration of the same delegate.
            if (Interlocked.Exchange(ref _disposed, 1) == 1)
            {
                return;
            }

            _hub.Unsubscribe(_handler);
        }
    }
}
