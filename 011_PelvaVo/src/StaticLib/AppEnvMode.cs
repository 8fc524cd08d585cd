/*
 * Environment modes Dev, Test and Prod, implicitly numbered 0 to 2.
 */
namespace PelvaVo.StaticLib;

public enum AppEnvMode
{
    Dev,
    Test,
    Prod
}
