/*
 * ShouldUpdate is true only when the remote version is strictly greater. TryParseThreePart rejects
 * blank input and otherwise defers to Version.TryParse.
 */
namespace ValnoNor.ClientsV2.Updater;

public static class ClientsV2VersionCompare
{
    public static bool ShouldUpdate(Version current, Version remote) => remote > current;

    public static bool TryParseThreePart(string? value, out Version version)
    {
        version = new Version(0, 0, 0);
        if (string.IsNullOrWhiteSpace(value))
        {
            return false;
        }

        return Version.TryParse(value, out version!);
    }
}
