/*
 * Holds the default placeholder image URL as a shared constant.
 */
namespace PelvaVo.Data;

public static class Resources
{
    public const string DefaultPlaceholderImage =
        "https://cdn.example/placeholder1x1.png";
}
