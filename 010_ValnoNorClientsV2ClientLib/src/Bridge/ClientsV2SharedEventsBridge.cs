/*
 * Translates events from CtSharedEventsService into push messages on a ClientsV2UiEventHub for the
 * UI shell. Attach wires login, logout, new-bearer and four alert events. Each handler serializes
 * a small payload with the shared bridge options and publishes it. Nothing reaches the hub until
 * Attach has been called.
 */
using System.Text.Json;
using ValnoNor.ClientsV2.UiBridge;
using LorviZo.Services;

namespace ValnoNor.ClientsV2.ClientLib.Bridge;

/// <summary>
/// Bridges <see cref="CtSharedEventsService"/> from the host-authenticated (or cached) client
/// into the ClientsV2 UI shell. The WASM shell no longer has a separate ValnoNorLib cast login;
/// it adopts WebView2 sessions via token bootstrap or a cached bearer that flows through here.
/// </summary>
public sealed class ClientsV2SharedEventsBridge
{
    private readonly CtSharedEventsService _events;
    private readonly ClientsV2UiEventHub _hub;

    public ClientsV2SharedEventsBridge(CtSharedEventsService events, ClientsV2UiEventHub hub)
    {
        _events = events;
        _hub = hub;
    }

    /// <summary>
    /// Each call adds another set of handlers, so each event is published once per Attach call.
    /// </summary>
    public void Attach()
    {
        _events.OnLoggedIn += OnLoggedIn;
        _events.OnLoggedOut += OnLoggedOut;
        _events.OnNewBearer += OnNewBearer;

        // The alert handlers are anonymous lambdas and cannot be removed with -=. Each alert level
        // becomes a ui.toast with level error, warning, info or success.
        _events.OnErrorAlert += (_, args) => PublishToast("error", args.Message);
        _events.OnWarningAlert += (_, args) => PublishToast("warning", args.Message);
        _events.OnInfoAlert += (_, args) => PublishToast("info", args.Message);
        _events.OnSuccessAlert += (_, args) => PublishToast("success", args.Message);
    }

    private void OnLoggedIn(object? sender, LoginStateChangeEventArgs args)
    {
        // A login-state change with LoggedIn false publishes nothing; logout is reported through
        // OnLoggedOut.
        if (!args.LoggedIn)
        {
            return;
        }

        // Only whether a bearer exists is sent, never the token itself. This message is published
        // before session.changed, with source init.
        _hub.Publish(new BridgePushMessage(
            "auth.loggedIn",
            SerializePayload(new { hasBearer = args.Bearer is not null })));
        _hub.Publish(new BridgePushMessage(
            "session.changed",
            SerializePayload(new { source = "init", hasSession = true })));
    }

    private void OnLoggedOut(object? sender, LoggedOutEventArgs args)
    {
        // auth.loggedOut carries no payload, and session.changed then reports hasSession false
        // with source auth.
        _hub.Publish(new BridgePushMessage("auth.loggedOut"));
        _hub.Publish(new BridgePushMessage(
            "session.changed",
            SerializePayload(new { source = "auth", hasSession = false })));
    }

    private void OnNewBearer(object? sender, NewBearerEventArgs args)
    {
        // A refreshed bearer is reported as a session change with source app; the token is not
        // included.
        _hub.Publish(new BridgePushMessage(
            "session.changed",
            SerializePayload(new { source = "app", hasSession = true })));
    }

    private void PublishToast(string level, string message)
    {
        _hub.Publish(new BridgePushMessage(
            "ui.toast",
            SerializePayload(new { level, message })));
    }

    private static JsonElement? SerializePayload(object payload) =>
        JsonSerializer.SerializeToElement(payload, ClientsV2BridgeJson.Options);
}
