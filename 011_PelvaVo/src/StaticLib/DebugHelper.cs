namespace PelvaVo.StaticLib;

public static class DebugHelper {
    public static bool IsDebugEnabled() {
        #if DEBUG
        return true;
        #else
        return false;
        #endif
    }
}
