/*
 * Shows the Win32 save dialog. It places the suggested file name in an unmanaged buffer, builds
 * the filter string that the dialog expects, and passes both through the OPENFILENAMEW layout. It
 * then reads the chosen path back from that same buffer, which is freed in finally however the
 * call ends.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Photino.ValnoNor;

namespace ValnoNor.ClientsV2.NativeHost;

/// <summary>Win32 common save dialog (comdlg32 GetSaveFileNameW), owned by the host's main window.</summary>
[SupportedOSPlatform("windows")]
internal static class NativeHostWindowsSaveFileDialog
{
    /// <summary>
    /// Buffer size in UTF-16 characters; the allocation is twice this many bytes.
    /// </summary>
    private const int MaxPathChars = 32768;
    private const int OfnOverwritePrompt = 0x2, OfnNoChangeDir = 0x8, OfnPathMustExist = 0x800, OfnExplorer = 0x80000;

    /// <summary>Returns the chosen path, or null when the user cancels.</summary>
    public static string? TryShow(PhotinoWindow window, string title, string defaultPath, IReadOnlyList<(string Name, string[] Extensions)>? filters)
    {
        var buffer = Marshal.AllocHGlobal(MaxPathChars * sizeof(char));
        try
        {
            // The name gets a NUL terminator so that the dialog reads it as its initial file name.
            // The copy is capped at MaxPathChars to stay inside the buffer.
            var initial = (Path.GetFileName(defaultPath) + '\0').ToCharArray();
            Marshal.Copy(initial, 0, buffer, Math.Min(initial.Length, MaxPathChars));
            // Each filter is its name, a NUL, its patterns joined by ';', and another NUL, and one
            // more NUL ends the list. For ("PDF", ["*.pdf"]) the text is "PDF\0*.pdf\0\0".
            var filterText = filters is { Count: > 0 }
                ? string.Concat(filters.Select(f => f.Name + '\0' + string.Join(';', f.Extensions) + '\0')) + '\0'
                : "All files\0*.*\0\0";
            // lpstrDefExt is the default path's extension without its dot, so it is appended to a
            // typed name that has no extension. nFilterIndex 1 selects the first filter.
            var dialog = new OpenFileName
            {
                lStructSize = Marshal.SizeOf<OpenFileName>(),
                hwndOwner = Process.GetCurrentProcess().MainWindowHandle,
                lpstrFilter = filterText,
                nFilterIndex = 1,
                lpstrFile = buffer,
                nMaxFile = MaxPathChars,
                lpstrInitialDir = Path.GetDirectoryName(defaultPath),
                lpstrTitle = title,
                Flags = OfnOverwritePrompt | OfnNoChangeDir | OfnPathMustExist | OfnExplorer,
                lpstrDefExt = Path.GetExtension(defaultPath).TrimStart('.'),
            };
            // On success the dialog has written the NUL-terminated full path into the buffer. A
            // false return covers a cancel and becomes null.
            return GetSaveFileNameW(ref dialog) ? Marshal.PtrToStringUni(buffer) : null;
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct OpenFileName
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public IntPtr hInstance;
        public string lpstrFilter;
        public IntPtr lpstrCustomFilter;
        public int nMaxCustFilter;
        public int nFilterIndex;
        public IntPtr lpstrFile;
        public int nMaxFile;
        public IntPtr lpstrFileTitle;
        public int nMaxFileTitle;
        public string? lpstrInitialDir;
        public string lpstrTitle;
        public int Flags;
        public short nFileOffset;
        public short nFileExtension;
        public string? lpstrDefExt;
        public IntPtr lCustData;
        public IntPtr lpfnHook;
        public IntPtr lpTemplateName;
        public IntPtr pvReserved;
        public int dwReserved;
        public int FlagsEx;
    }

    [DllImport("comdlg32.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GetSaveFileNameW(ref OpenFileName dialog);
}
