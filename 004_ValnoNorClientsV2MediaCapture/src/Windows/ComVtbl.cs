using System.Runtime.InteropServices;

namespace ValnoNor.ClientsV2.Media.Capture.Windows;

/// <summary>Calls into raw COM / WinRT interface pointers by vtable slot.</summary>
internal static unsafe class ComVtbl
{
    public static T Get<T>(nint com, int slot) where T : Delegate =>
        Marshal.GetDelegateForFunctionPointer<T>((*(nint**)com)[slot]);

    public static int QueryInterface(nint com, Guid iid, out nint result) => Marshal.QueryInterface(com, in iid, out result);

    /// <summary>A null pointer is skipped, so callers release unconditionally.</summary>
    public static void Release(nint com)
    {
        if (com != nint.Zero) Marshal.Release(com);
    }

    public static string HResult(int hr) => "0x" + hr.ToString("X8");
}
