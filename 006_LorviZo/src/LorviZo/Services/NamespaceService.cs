/*
 * Declares an empty NamespaceService class with no members.
 */
namespace LorviZo.Services;

public class NamespaceService
{
}
