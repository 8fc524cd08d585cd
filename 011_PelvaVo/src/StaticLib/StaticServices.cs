/*
 * Holds a settable static logger, assigned through StaticInit.InitServices; it is null until that
 * runs.
 */
using PelvaVo.Types;

namespace PelvaVo.StaticLib;

public class StaticServices
{
    public static ICtLogger Logger { get; set; }
}
