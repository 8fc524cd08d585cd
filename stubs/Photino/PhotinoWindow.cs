// Stand-in for Photino's PhotinoWindow (window + web view). No window opens: each line on standard
// input is one web message for the registered handler, each web message sent is one line on
// standard output, a file dialog asks on standard error and reads its answer line from standard
// input, and WaitForClose returns when standard input ends.
using System.Drawing;

namespace Photino.ValnoNor;

public class PhotinoWindow
{
    private static readonly object OutputGate = new();
    private static readonly object DialogGate = new();
    private static readonly Queue<TaskCompletionSource<string?>> PendingAnswers = new();
    private static bool _inputEnded;
    private EventHandler<string>? _webMessageReceived;

    public PhotinoWindow(PhotinoWindow? parent = null)
    {
    }

    public Size Size { get; private set; } = new(800, 600);
    public bool Minimized { get; private set; }
    public bool NotificationsEnabled { get; private set; } = true;

#pragma warning disable CS0067 // without a real window there is no focus to report
    public event EventHandler? WindowFocusIn;
#pragma warning restore CS0067

    /// <summary>
    /// Title, centring, resizable, maximized, topmost, temporary path, icon, registration id,
    /// permission and media settings are dropped here, whereas Photino applies them to the native
    /// window.
    /// </summary>
    public PhotinoWindow SetTitle(string title) => this;
    public PhotinoWindow SetUseOsDefaultSize(bool useOsDefaultSize) => this;
    public PhotinoWindow SetSize(Size size) { Size = size; return this; }
    public PhotinoWindow Center() => this;
    public PhotinoWindow SetResizable(bool resizable) => this;
    public PhotinoWindow SetMaximized(bool maximized) => this;
    public PhotinoWindow SetMinimized(bool minimized) { Minimized = minimized; return this; }
    public PhotinoWindow SetTopMost(bool topMost) => this;
    public PhotinoWindow SetTemporaryFilesPath(string path) => this;
    public PhotinoWindow SetIconFile(string path) => this;
    public PhotinoWindow SetNotificationsEnabled(bool enabled) { NotificationsEnabled = enabled; return this; }
    public PhotinoWindow SetNotificationRegistrationId(string id) => this;
    public PhotinoWindow SetGrantBrowserPermissions(bool grant) => this;
    public PhotinoWindow SetMediaStreamEnabled(bool enabled) => this;

    /// <summary>
    /// Writes a line to standard error, where Photino shows an operating-system notification.
    /// </summary>
    public void SendNotification(string title, string body)
    {
        lock (OutputGate)
            Console.Error.WriteLine($"[notification] {title}: {body}");
    }

    public PhotinoWindow RegisterWebMessageReceivedHandler(EventHandler<string> handler)
    {
        _webMessageReceived += handler;
        return this;
    }

    /// <summary>
    /// Keeps nothing and loads no page, unlike Photino, which navigates the web view to the URI.
    /// </summary>
    public PhotinoWindow Load(Uri uri) => this;

    /// <summary>Reads standard input until it ends; a line goes to a waiting file dialog first, else to the web message handler.</summary>
    public void WaitForClose()
    {
        string? line;
        while ((line = Console.In.ReadLine()) is not null)
        {
            TaskCompletionSource<string?>? dialog = null;
            lock (DialogGate)
            {
                if (PendingAnswers.Count > 0)
                    dialog = PendingAnswers.Dequeue();
            }

            if (dialog is not null)
                dialog.TrySetResult(line);
            else if (line.Length > 0)
                _webMessageReceived?.Invoke(this, line);
        }

        lock (DialogGate)
        {
            _inputEnded = true;
            while (PendingAnswers.Count > 0)
                PendingAnswers.Dequeue().TrySetResult(null);
        }
    }

    public PhotinoWindow SendWebMessage(string message)
    {
        lock (OutputGate)
        {
            Console.Out.WriteLine(message);
            Console.Out.Flush();
        }

        return this;
    }

    public Task SendWebMessageAsync(string message) => Task.Run(() => SendWebMessage(message));

    /// <summary>
    /// Runs the work item at once on the calling thread, whereas Photino runs it on the window's UI
    /// thread.
    /// </summary>
    public void Invoke(Action workItem) => workItem();

    public Task InvokeAsync(Action workItem) => Task.Run(workItem);

    /// <summary>Asks on standard error; the answer line holds the path(s), separated by ';'. An empty line cancels.</summary>
    public string[] ShowOpenFile(string title = "Choose file", string? defaultPath = null, bool multiSelect = false, (string Name, string[] Extensions)[]? filters = null)
    {
        var answer = Ask($"{title} — open {(multiSelect ? "file paths (separated by ';')" : "file path")}", defaultPath, filters);
        return string.IsNullOrWhiteSpace(answer)
            ? []
            : answer.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    }

    public string? ShowSaveFile(string title = "Save file", string? defaultPath = null, (string Name, string[] Extensions)[]? filters = null)
    {
        var answer = Ask($"{title} — save as file path", defaultPath, filters);
        return string.IsNullOrWhiteSpace(answer) ? null : answer.Trim();
    }

    private static string? Ask(string prompt, string? defaultPath, (string Name, string[] Extensions)[]? filters)
    {
        var answer = new TaskCompletionSource<string?>(TaskCreationOptions.RunContinuationsAsynchronously);
        lock (DialogGate)
        {
            if (_inputEnded)
                return null;
            PendingAnswers.Enqueue(answer);
        }

        var filterText = filters is { Length: > 0 }
            ? " [" + string.Join(", ", filters.Select(f => $"{f.Name}: {string.Join(' ', f.Extensions)}")) + "]"
            : string.Empty;
        lock (OutputGate)
            Console.Error.WriteLine($"[dialog] {prompt}{(defaultPath is null ? "" : $" (default {defaultPath})")}{filterText}:");
        return answer.Task.GetAwaiter().GetResult();
    }
}
