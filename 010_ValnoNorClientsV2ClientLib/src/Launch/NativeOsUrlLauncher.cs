using PelvaVo.Types;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;

namespace ValnoNor.ClientsV2.ClientLib.Launch;

/// <summary>
/// Opens validated external URLs in the user's operating-system browser.
/// </summary>
public sealed class NativeOsUrlLauncher(ICtLogger? logger = null) : IUrlLauncher
{
    private readonly ICtLogger? _logger = logger;

    /// <summary>
    /// How a requested launch target is treated by <see cref="NativeOsUrlLauncher"/>.
    /// </summary>
    public enum LaunchTargetKind
    {
        /// <summary>An http/https URL, handed to the OS as-is (ultralong-URL rewriting may apply).</summary>
        Http,

        /// <summary>A <c>mailto:</c> URL, handed to the OS as-is; never rewritten or parsed for hosts.</summary>
        Mailto,

        /// <summary>A non-null, non-empty string that is not a safe absolute http(s)/mailto URL — refused.</summary>
        Rejected
    }

    /// <summary>
    /// Classifies a requested launch target before the OS browser is ever invoked, so a raw,
    /// unvalidated URL string never flows through
    /// <see cref="Process.Start(ProcessStartInfo)"/> / <c>xdg-open</c> / <c>open</c> verbatim.
    /// </summary>
    /// <param name="url">The caller-provided launch target.</param>
    /// <returns>
    /// <see cref="LaunchTargetKind.Http"/> or <see cref="LaunchTargetKind.Mailto"/> for a safe
    /// launch target; <see cref="LaunchTargetKind.Rejected"/> for anything else (relative,
    /// non-http(s), carries user-info, or contains whitespace, control characters, or a
    /// backslash).
    /// </returns>
    public static LaunchTargetKind ClassifyLaunchTarget(string? url)
    {
        // Unsafe characters are checked on the raw string before Uri parsing, because parsing can
        // normalise away the characters being looked for.
        if (string.IsNullOrEmpty(url)
            || ContainsUnsafeCharacter(url!)
            || !Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
        {
            return LaunchTargetKind.Rejected;
        }

        // Mailto is classified before the user-info check, since the user@host form of a mailto
        // URL would otherwise be rejected.
        if (uri.Scheme.Equals("mailto", StringComparison.OrdinalIgnoreCase))
        {
            return LaunchTargetKind.Mailto;
        }

        if (!string.IsNullOrEmpty(uri.UserInfo))
        {
            return LaunchTargetKind.Rejected;
        }

        return uri.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase)
            || uri.Scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase)
                ? LaunchTargetKind.Http
                : LaunchTargetKind.Rejected;
    }

    /// <summary>
    /// Opens a URL through the operating system's default browser handler.
    /// </summary>
    /// <param name="url">The absolute URL to open.</param>
    /// <param name="hostViaTag">The host identity tag attached to diagnostics.</param>
    /// <param name="cancellationToken">A token used to cancel the launch request before work begins.</param>
    /// <returns>A task that resolves once the operating-system browser request has been accepted.</returns>
    public async Task<UrlLaunchResult> LaunchAsync(string url, string hostViaTag, CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (string.IsNullOrWhiteSpace(url))
        {
            throw new ArgumentException("URL is required.", nameof(url));
        }

        LaunchTargetKind kind = ClassifyLaunchTarget(url);
        if (kind == LaunchTargetKind.Rejected)
        {
            _logger?.LogDebugLazy(
                () => "Refused OS launch of a non-http(s)/mailto target",
                null,
                () => new Dictionary<string, object> { ["hostViaTag"] = hostViaTag },
                "clientsv2.url.launch.rejected",
                default);
            throw new InvalidOperationException("Only http(s) and mailto URLs can be opened.");
        }

        try
        {
            // On Windows, http(s) URLs go through the loopback redirect, whatever their length;
            // if the loopback listener cannot start, the URL is opened directly.
            if (kind == LaunchTargetKind.Http && OperatingSystem.IsWindows())
            {
                // This returns once the listener is up and the browser has been asked to open it;
                // delivery of the long URL happens in the background.
                try
                {
                    await OpenUltraLongUrlAsync(url, cancellationToken).ConfigureAwait(false);
                }
                catch (HttpListenerException)
                {
                    OpenUrl(url);
                }
            }
            else
            {
                OpenUrl(url);
            }

            return new UrlLaunchResult(UrlLaunchAction.ExternalLaunched, url);
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Failed to open URL in OS browser.", null, "clientsv2.url.launch");
            throw;
        }
    }

    /// <summary>
    /// Whether the candidate URL carries a whitespace, control character, or backslash the OS
    /// launcher could reinterpret as argument separators.
    /// </summary>
    /// <param name="url">The caller-provided launch target, before any parsing.</param>
    private static bool ContainsUnsafeCharacter(string url)
    {
        foreach (char character in url)
        {
            if (char.IsWhiteSpace(character) || char.IsControl(character) || character == '\\')
            {
                return true;
            }
        }

        return false;
    }

    private static Task OpenUltraLongUrlAsync(string longUrl, CancellationToken cancellationToken)
    {
        // The port is freed before HttpListener binds it, so another process can take it in
        // between; if it does, Start throws and the error is logged and rethrown.
        int port = GetFreeTcpPort();
        string redirectUrl = $"http://127.0.0.1:{port}/";

        HttpListener listener = new();
        listener.Prefixes.Add(redirectUrl);
        listener.Start();

        // The browser is opened after the listener starts, so its first request always finds a
        // listener.
        OpenUrl(redirectUrl);

        _ = Task.Run(async () =>
        {
            try
            {
                Task<HttpListenerContext> contextTask = listener.GetContextAsync();
                // If no request arrives within 30 s, or the token is cancelled, the listener is
                // stopped without sending a reply.
                Task completed = await Task.WhenAny(contextTask, Task.Delay(TimeSpan.FromSeconds(30), cancellationToken))
                    .ConfigureAwait(false);

                if (!ReferenceEquals(completed, contextTask))
                {
                    return;
                }

                HttpListenerContext context = await contextTask.ConfigureAwait(false);
                // JSON serialisation produces a quoted, escaped JavaScript string literal, so
                // quotes in the URL cannot break out of the script.
                string escapedLongUrl = JsonSerializer.Serialize(longUrl);
                string html = $$"""
                    <!DOCTYPE html>
                    <html>
                    <head><title>Redirecting...</title></head>
                    <body>
                        <script>
                            window.location.replace({{escapedLongUrl}});
                        </script>
                    </body>
                    </html>
                    """;

                byte[] bytes = Encoding.UTF8.GetBytes(html);
                context.Response.ContentType = "text/html";
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes, cancellationToken).ConfigureAwait(false);
                context.Response.OutputStream.Close();
            }
            catch
            {
                // The local redirect is best effort.
            }
            finally
            {
                // The finally block releases the port on every path, including timeout and write
                // failure.
                listener.Stop();
                listener.Close();
            }
        }, cancellationToken);

        return Task.CompletedTask;
    }

    private static int GetFreeTcpPort()
    {
        TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private static void OpenUrl(string url)
    {
        try
        {
            // ShellExecute hands the URL to the default handler; the fallbacks below run only if
            // this throws.
            Process.Start(new ProcessStartInfo
            {
                FileName = url,
                UseShellExecute = true
            });
        }
        catch
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Quotes are percent-encoded so the URL cannot close the quoted argument to cmd.
                string quotedSafeUrl = url.Replace("\"", "%22");
                Process.Start(new ProcessStartInfo("cmd", $"/c start \"\" \"{quotedSafeUrl}\"")
                {
                    CreateNoWindow = true
                });
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                Process.Start("xdg-open", url);
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                Process.Start("open", url);
            }
            else
            {
                throw new PlatformNotSupportedException("Operating system not supported.");
            }
        }
    }
}
