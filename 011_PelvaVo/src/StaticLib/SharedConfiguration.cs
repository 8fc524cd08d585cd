/*
 * Process-wide environment mode, read by FileUriManager when it picks its CDN base.
 */
namespace PelvaVo.StaticLib;

public static class SharedConfiguration {
    public static AppEnvMode AppEnvMode { get; set; }
}
