/*
 * Finds FFmpeg's five shared libraries in the application base directory and loads them for the
 * assembly's P/Invoke calls. Register installs Resolve as the assembly's import resolver once,
 * then installs the log bridge. Resolve maps the requested name to a token and loads every library
 * in LoadOrder up to that token, so avutil is loaded first. Files are matched by a per-OS regex,
 * and the highest leading version number wins. Loaded handles are cached in Handles under Gate,
 * but Find rescans the directory on every call.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using PelvaVo.Types;

namespace ValnoNor.ClientsV2.Media.FFmpeg;

internal static class FfmpegNativeLibrary
{
    internal enum NativeOs
    {
        Windows,
        Mac,
        Linux
    }

    /// <summary>
    /// Dependency order used by Resolve: a request for avformat first loads avutil, swscale and
    /// avcodec. BinariesPresent also requires every token listed here.
    /// </summary>
    internal static readonly string[] LoadOrder = ["avutil", "swscale", "avcodec", "avformat", "avdevice"];
    public const string AbsenceReason = "FFmpeg binaries not present";

    private static readonly object Gate = new();
    private static readonly Dictionary<string, nint> Handles = new(StringComparer.Ordinal);
    /// <summary>
    /// Example matches: avcodec-61.dll on Windows, libavcodec.61.dylib or libavcodec.dylib on
    /// macOS, and libavcodec.so.61 or libavcodec.so on Linux. Group 1 captures the library token;
    /// only the Windows pattern requires a number.
    /// </summary>
    private static readonly Regex WinName = new(@"^(avcodec|avutil|avformat|avdevice|swscale)-(\d+)\.dll$",
        RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    private static readonly Regex MacName =
        new(@"^lib(avcodec|avutil|avformat|avdevice|swscale)(\.\d+)*\.dylib$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    private static readonly Regex LinuxName =
        new(@"^lib(avcodec|avutil|avformat|avdevice|swscale)\.so(\.\d+)*$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    private static int _registered;
    private static int _binariesPresent;

    /// <summary>
    /// Only a positive result is cached. While any library is missing, each read rescans the
    /// directory, so binaries added later are noticed.
    /// </summary>
    public static bool BinariesPresent
    {
        get
        {
            if (Interlocked.CompareExchange(ref _binariesPresent, 0, 0) == 1)
            {
                return true;
            }

            foreach (var token in LoadOrder)
            {
                if (Find(token) is null)
                {
                    return false;
                }
            }

            Interlocked.Exchange(ref _binariesPresent, 1);
            return true;
        }
    }

    public static bool CaptureAvailable => BinariesPresent;

    internal static nint AvutilHandle
    {
        get
        {
            lock (Gate)
            {
                return Handles.TryGetValue("avutil", out var handle) ? handle : nint.Zero;
            }
        }
    }

    public static void Register()
    {
        // Exchange limits resolver setup to one run per process; SetDllImportResolver throws if
        // called twice for the same assembly.
        if (Interlocked.Exchange(ref _registered, 1) == 1)
        {
            return;
        }

        NativeLibrary.SetDllImportResolver(typeof(FfmpegNativeLibrary).Assembly, Resolve);
        FfmpegLogBridge.Install();
    }

    /// <summary>
    /// Built from a fresh directory scan, so it names the file that would be chosen for each token
    /// whether or not it has been loaded.
    /// </summary>
    internal static IReadOnlyDictionary<string, string> LoadedFiles()
    {
        var result = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var token in LoadOrder)
        {
            var path = Find(token);
            if (path is not null)
            {
                result[token] = Path.GetFileName(path);
            }
        }

        return result;
    }

    /// <summary>
    /// True for any name outside the five libraries; Resolve leaves those to the runtime's default
    /// lookup.
    /// </summary>
    internal static bool UsesDefaultSearch(string libraryName)
    {
        return LibraryToken(libraryName) is null;
    }

    /// <summary>
    /// Matches exact, case-sensitive names with or without the lib prefix. "libavcodec" and
    /// "avcodec" map to avcodec, but "AVCODEC" maps to null.
    /// </summary>
    internal static string? LibraryToken(string libraryName)
    {
        return libraryName switch
        {
            "avcodec" or "libavcodec" => "avcodec",
            "avutil" or "libavutil" => "avutil",
            "avformat" or "libavformat" => "avformat",
            "avdevice" or "libavdevice" => "avdevice",
            "swscale" or "libswscale" => "swscale",
            _ => null
        };
    }

    /// <summary>
    /// Missing or wrong-format binaries get one code; every other exception gets the other.
    /// </summary>
    internal static Result<bool, string> AsLoadResult(Exception ex)
    {
        return ex is BadImageFormatException or DllNotFoundException
            ? new Result<bool, string>(ex.Message, 16210)
            : new Result<bool, string>(ex.Message, 16212);
    }

    /// <summary>
    /// Every OS other than Windows and macOS is treated as Linux.
    /// </summary>
    internal static NativeOs CurrentOs()
    {
        if (OperatingSystem.IsWindows())
        {
            return NativeOs.Windows;
        }

        if (OperatingSystem.IsMacOS())
        {
            return NativeOs.Mac;
        }

        return NativeOs.Linux;
    }

    /// <summary>
    /// Picks the matching name with the highest FirstNumber, and on a tie the earlier name wins.
    /// For example, libavutil.so.58 and libavutil.so.59 give libavutil.so.59, and unversioned names
    /// count as 0.
    /// </summary>
    internal static string? ChooseShipped(IEnumerable<string> fileNames, string token, NativeOs os)
    {
        string? best = null;
        var bestVersion = -1;
        foreach (var fileName in fileNames)
        {
            if (TryMatch(fileName, token, os, out var version) && (best is null || version > bestVersion))
            {
                best = fileName;
                bestVersion = version;
            }
        }

        return best;
    }

    private static nint Resolve(string libraryName, Assembly assembly, DllImportSearchPath? searchPath)
    {
        var token = LibraryToken(libraryName);
        // Returning zero hands unknown names back to the runtime's default search.
        if (token is null)
        {
            return nint.Zero;
        }

        lock (Gate)
        {
            // Loads dependencies in order and returns once the requested token is reached. If an
            // earlier library is missing, the exception thrown here fails the whole request.
            foreach (var loadToken in LoadOrder)
            {
                var handle = LoadToken(loadToken);
                if (loadToken == token)
                {
                    return handle;
                }
            }

            return LoadToken(token);
        }
    }

    private static nint LoadToken(string token)
    {
        if (Handles.TryGetValue(token, out var existing) && existing != nint.Zero)
        {
            return existing;
        }

        var path = Find(token);
        if (path is null)
        {
            // An absent file throws DllNotFoundException, which AsLoadResult maps to its
            // missing-binary code.
            throw new DllNotFoundException($"{token} is not beside the app. {AbsenceReason}");
        }

        var handle = NativeLibrary.Load(Path.GetFullPath(path));
        if (handle == nint.Zero)
        {
            throw new DllNotFoundException($"{token} did not load from {path}");
        }

        Handles[token] = handle;
        return handle;
    }

    private static string? Find(string token)
    {
        // Searches only the application base directory, without recursing into subdirectories, and
        // rebuilds the listing on every call.
        var directory = AppContext.BaseDirectory;
        if (!Directory.Exists(directory))
        {
            return null;
        }

        var names = new List<string>();
        foreach (var path in Directory.EnumerateFiles(directory))
        {
            names.Add(Path.GetFileName(path));
        }

        var selected = ChooseShipped(names, token, CurrentOs());
        return selected is null ? null : Path.Combine(directory, selected);
    }

    private static bool TryMatch(string fileName, string token, NativeOs os, out int version)
    {
        version = 0;
        var match = os switch
        {
            NativeOs.Windows => WinName.Match(fileName),
            NativeOs.Mac => MacName.Match(fileName),
            _ => LinuxName.Match(fileName)
        };

        // Group 1 must equal the token ignoring case, so libavcodec.so.61 does not satisfy a
        // request for avutil.
        if (!match.Success || !match.Groups[1].Value.Equals(token, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        version = FirstNumber(fileName);
        return true;
    }

    /// <summary>
    /// Reads the first run of digits anywhere in the name. avcodec-61.dll gives 61,
    /// libavcodec.61.3.100.dylib gives 61, and libavcodec.so gives 0.
    /// </summary>
    private static int FirstNumber(string fileName)
    {
        var value = 0;
        var sawDigit = false;
        foreach (var ch in fileName)
        {
            if (char.IsDigit(ch))
            {
                sawDigit = true;
                value = value * 10 + ch - '0';
            }
            else if (sawDigit)
            {
                return value;
            }
        }

        return sawDigit ? value : 0;
    }
}
