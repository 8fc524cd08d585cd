namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Hands each web message to its handler on the thread pool, so the window's message loop never waits on a bridge call.</summary>
internal static class PhotinoMessageDispatcher
{
    public static void Dispatch(string message, Action<string> handler) =>
        ThreadPool.QueueUserWorkItem(static state => state.handler(state.message), (message, handler), preferLocal: false);
}
