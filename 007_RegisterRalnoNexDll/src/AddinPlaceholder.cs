/*
 * Declares an empty public class with no members in this namespace.
 */
namespace RegisterRalnoNexDll
{
    public class AddinPlaceholder
    {
    }
}
