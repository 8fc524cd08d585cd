namespace LorviZo.Static;

/// <summary>
/// Process-wide events raised from places that have no service instance, such as the gRPC
/// interceptors.
/// </summary>
public static class SharedStaticEvents
{
    public static event EventHandler? OnUnauthorized;

    public static void Unauthorized()
    {
        OnUnauthorized?.Invoke(null, EventArgs.Empty);
    }
}
