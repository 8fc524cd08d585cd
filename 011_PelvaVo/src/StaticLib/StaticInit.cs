/*
 * Stores the given logger in StaticServices so that static code can reach it.
 */
using PelvaVo.Types;

namespace PelvaVo.StaticLib;

public static class StaticInit {
    public static void InitServices(ICtLogger logger) {
        StaticServices.Logger = logger;
    }
}
