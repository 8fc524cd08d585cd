/*
 * Tries to raise the Photino main window when a flow finishes outside it. There are two ways to do
 * this. The one-shot attempt restores the window, flashes TopMost and calls the per-OS foreground
 * helper, and it falls back to a desktop notification when that helper reports failure. The sticky
 * pin keeps the window TopMost until its next WindowFocusIn. The bool overloads run the window
 * work through Invoke, and the Task overloads use InvokeAsync. The pin is one static
 * window/handler pair guarded by StickyGate: FlashTopmost reads it so a flash does not drop an
 * active pin, and ClearStickyTopMostOnFocus resets it. Failures are logged and returned as false
 * rather than thrown.
 */
using PelvaVo.Types;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>
/// Best-effort foreground when Photino OAuth finishes in another tab than the app shell.
/// Sticky TopMost is cleared when <see cref="PhotinoWindow.WindowFocusIn"/> fires (user activates the window).
/// </summary>
internal static class NativeHostPhotinoForeground
{
    private const string ActivationNotificationTitle = "ValnoNor";
    private const string ActivationNotificationBody = "Return to ValnoNor to continue.";
    /// <summary>
    /// Guards the pinned window and focus handler, which are always assigned together and cleared
    /// together; a non-null pair means a sticky pin is active.
    /// </summary>
    private static readonly object StickyGate = new();
    private static PhotinoWindow? _stickyPinnedWindow;
    private static EventHandler? _stickyFocusHandler;

    public static bool TryBringToForeground(
        PhotinoWindow? window,
        ICtLogger logger,
        string eventName,
        Dictionary<string, object>? data = null)
    {
        // Passing marshalOffUiThread false sends the work through window.Invoke and returns an
        // already completed Task, so GetResult does not wait on an InvokeAsync.
        return TryBringToForegroundAsync(window, logger, eventName, data, marshalOffUiThread: false).GetAwaiter().GetResult();
    }

    public static Task<bool> TryBringToForegroundAsync(
        PhotinoWindow? window,
        ICtLogger logger,
        string eventName,
        Dictionary<string, object>? data = null)
    {
        return TryBringToForegroundAsync(window, logger, eventName, data, marshalOffUiThread: true);
    }

    private static async Task<bool> TryBringToForegroundAsync(
        PhotinoWindow? window,
        ICtLogger logger,
        string eventName,
        Dictionary<string, object>? data,
        bool marshalOffUiThread)
    {
        // A null window is logged at debug with a ".skipped" event name and returns false, leaving
        // the sticky state untouched.
        if (window is null)
        {
            logger.LogDebug("Skipped Photino foreground — main window not available", null, new Dictionary<string, object>
            {
                ["reason"] = "no-window",
            }, $"{eventName}.skipped");
            return false;
        }

        // Captured by the UI-thread lambda and read after the await; it stays false on operating
        // systems other than Windows, macOS and Linux.
        var platformForeground = false;

        try
        {
            await RunOnUiThreadAsync(window, marshalOffUiThread, () =>
            {
                if (window.Minimized)
                {
                    window.SetMinimized(false);
                }

                // The flash runs before the platform call and keeps TopMost on when this window is
                // sticky-pinned.
                FlashTopmost(window);

                if (OperatingSystem.IsWindows())
                {
                    platformForeground = NativeHostPhotinoPlatformWindows.BringToForeground(window);
                }
                else if (OperatingSystem.IsMacOS())
                {
                    platformForeground = NativeHostPhotinoPlatformMacOS.BringToForeground(window);
                }
                else if (OperatingSystem.IsLinux())
                {
                    platformForeground = NativeHostPhotinoPlatformLinux.BringToForeground(window);
                }
            }).ConfigureAwait(false);

            // The notification fallback fires whenever the platform helper returned false,
            // including on an unrecognized OS.
            if (!platformForeground)
            {
                TryShowActivationNotification(window, logger);
            }

            logger.LogInfo(
                platformForeground
                    ? "Photino main window brought to foreground"
                    : "Photino main window activation attempted (flash/notification fallback)",
                null,
                MergeData(data, platformForeground),
                eventName);
            // Only the platform helper's result counts as success; the TopMost flash alone still
            // returns false.
            return platformForeground;
        }
        catch (Exception ex)
        {
            // Exceptions from Invoke or the helpers are logged under ".failed" with the caller's
            // data, without the platformForeground key.
            logger.LogError(ex, "Failed to bring Photino main window to foreground", data, $"{eventName}.failed");
            return false;
        }
    }

    public static bool TryPinTopMostUntilFocus(
        PhotinoWindow? window,
        ICtLogger logger,
        string eventName,
        Dictionary<string, object>? data = null)
    {
        return TryPinTopMostUntilFocusAsync(window, logger, eventName, data, marshalOffUiThread: false).GetAwaiter().GetResult();
    }

    public static Task<bool> TryPinTopMostUntilFocusAsync(
        PhotinoWindow? window,
        ICtLogger logger,
        string eventName,
        Dictionary<string, object>? data = null)
    {
        return TryPinTopMostUntilFocusAsync(window, logger, eventName, data, marshalOffUiThread: true);
    }

    private static async Task<bool> TryPinTopMostUntilFocusAsync(
        PhotinoWindow? window,
        ICtLogger logger,
        string eventName,
        Dictionary<string, object>? data,
        bool marshalOffUiThread)
    {
        if (window is null)
        {
            logger.LogDebug("Skipped sticky TopMost pin — main window not available", null, new Dictionary<string, object>
            {
                ["reason"] = "no-window",
            }, $"{eventName}.skipped");
            return false;
        }

        try
        {
            // Set inside the UI lambda when this same window already holds the pin, so the log can
            // report a re-assert.
            var alreadyPinned = false;
            await RunOnUiThreadAsync(window, marshalOffUiThread, () =>
            {
                if (window.Minimized)
                {
                    window.SetMinimized(false);
                }

                PhotinoWindow? previousWindow = null;
                EventHandler? previousHandler = null;
                EventHandler? newHandler = null;

                lock (StickyGate)
                {
                    // Re-pinning the same window creates no new handler, so WindowFocusIn is never
                    // subscribed twice; only SetTopMost(true) is repeated.
                    if (ReferenceEquals(_stickyPinnedWindow, window) && _stickyFocusHandler is not null)
                    {
                        alreadyPinned = true;
                    }
                    else
                    {
                        // A first pin, or a pin on a different window, replaces the stored pair;
                        // the old handler is detached after the lock is released.
                        previousWindow = _stickyPinnedWindow;
                        previousHandler = _stickyFocusHandler;
                        _stickyPinnedWindow = window;
                        // The handler captures this window and logger, so the clear step checks
                        // against the window that was pinned.
                        _stickyFocusHandler = (_, _) => ClearStickyTopMostOnFocus(window, logger);
                        newHandler = _stickyFocusHandler;
                    }
                }

                if (previousHandler is not null && previousWindow is not null)
                {
                    previousWindow.WindowFocusIn -= previousHandler;
                }

                // TopMost is set before the focus handler is attached.
                window.SetTopMost(true);

                if (newHandler is not null)
                {
                    window.WindowFocusIn += newHandler;
                }
            }).ConfigureAwait(false);

            logger.LogInfo(
                alreadyPinned
                    ? "Photino sticky TopMost re-asserted"
                    : "Photino sticky TopMost pinned until WindowFocusIn",
                null,
                MergeStickyData(data, alreadyPinned),
                eventName);
            // Returns true both for a new pin and for a re-asserted one.
            return true;
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Failed to pin Photino sticky TopMost", data, $"{eventName}.failed");
            return false;
        }
    }

    /// <summary>
    /// Reads the pin under the lock. A pinned window only gets TopMost(true); any other window is
    /// set TopMost and then immediately cleared, which briefly raises it above other windows.
    /// </summary>
    internal static void FlashTopmost(PhotinoWindow window)
    {
        // Sticky OAuth pin: keep topmost until WindowFocusIn (user opens the app window).
        bool isStickyPinned;
        lock (StickyGate)
        {
            isStickyPinned = ReferenceEquals(_stickyPinnedWindow, window) && _stickyFocusHandler is not null;
        }

        if (isStickyPinned)
        {
            window.SetTopMost(true);
            return;
        }

        window.SetTopMost(true);
        window.SetTopMost(false);
    }

    /// <summary>
    /// Runs from WindowFocusIn. If the stored window is no longer this one (re-pinned elsewhere or
    /// already cleared), the lambda returns without touching TopMost. Otherwise it clears the pair,
    /// detaches the handler and drops TopMost. The debug log is written only when that clear
    /// happened.
    /// </summary>
    private static void ClearStickyTopMostOnFocus(PhotinoWindow window, ICtLogger logger)
    {
        var cleared = false;
        try
        {
            window.Invoke(() =>
            {
                EventHandler? handler = null;
                lock (StickyGate)
                {
                    if (!ReferenceEquals(_stickyPinnedWindow, window))
                    {
                        return;
                    }

                    handler = _stickyFocusHandler;
                    _stickyPinnedWindow = null;
                    _stickyFocusHandler = null;
                    cleared = true;
                }

                if (handler is not null)
                {
                    window.WindowFocusIn -= handler;
                }

                window.SetTopMost(false);
            });

            if (cleared)
            {
                logger.LogDebug("Cleared sticky TopMost after WindowFocusIn", null, new Dictionary<string, object>(),
                    "clientsv2.native.topmost.sticky.cleared");
            }
        }
        catch (Exception ex)
        {
            // The error path resets the shared pair whatever window it now holds and detaches the
            // stored handler. It then tries to drop TopMost on this window and swallows any second
            // failure, so the original exception is the one logged.
            EventHandler? handler;
            PhotinoWindow? pinnedWindow;
            lock (StickyGate)
            {
                handler = _stickyFocusHandler;
                pinnedWindow = _stickyPinnedWindow ?? window;
                _stickyPinnedWindow = null;
                _stickyFocusHandler = null;
            }

            try
            {
                if (pinnedWindow is not null && handler is not null)
                {
                    pinnedWindow.WindowFocusIn -= handler;
                }

                window.Invoke(() =>
                {
                    window.SetTopMost(false);
                });
            }
            catch
            {
                // Ignore cleanup failures during window teardown.
            }

            logger.LogError(ex, "Failed to clear sticky TopMost after WindowFocusIn", null,
                "clientsv2.native.topmost.sticky.cleared.failed");
        }
    }

    /// <summary>
    /// The sync path blocks in Invoke and returns a completed task; the async path returns the
    /// InvokeAsync task to be awaited.
    /// </summary>
    private static Task RunOnUiThreadAsync(PhotinoWindow window, bool marshalOffUiThread, Action work)
    {
        if (!marshalOffUiThread)
        {
            window.Invoke(work);
            return Task.CompletedTask;
        }

        return window.InvokeAsync(work);
    }

    /// <summary>
    /// Does nothing when notifications are disabled on the window; exceptions are logged at debug
    /// and never rethrown.
    /// </summary>
    private static void TryShowActivationNotification(PhotinoWindow window, ICtLogger logger)
    {
        try
        {
            window.Invoke(() =>
            {
                if (!window.NotificationsEnabled)
                {
                    return;
                }

                window.SendNotification(ActivationNotificationTitle, ActivationNotificationBody);
            });
        }
        catch (Exception ex)
        {
            logger.LogDebug("Skipped activation notification fallback", null, new Dictionary<string, object>
            {
                ["error"] = ex.Message,
            }, "clientsv2.native.activate.notification.skipped");
        }
    }

    private static Dictionary<string, object> MergeData(Dictionary<string, object>? data, bool platformForeground)
    {
        // Copies the caller's dictionary so it is not mutated; an existing "platformForeground"
        // key is overwritten.
        var merged = data is null ? new Dictionary<string, object>() : new Dictionary<string, object>(data);
        merged["platformForeground"] = platformForeground;
        return merged;
    }

    private static Dictionary<string, object> MergeStickyData(Dictionary<string, object>? data, bool alreadyPinned)
    {
        var merged = data is null ? new Dictionary<string, object>() : new Dictionary<string, object>(data);
        // Also a copy; "stickyTopMost" is always true here, and "alreadyPinned" tells a new pin
        // from a re-assert.
        merged["stickyTopMost"] = true;
        merged["alreadyPinned"] = alreadyPinned;
        return merged;
    }
}
