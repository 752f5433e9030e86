// Stand-in for the obfuscator's string-lookup runtime (ecT.gcy.GcX, Resources.ResourceDecryptor.LoadResourceString)
// that the obfuscated build injected into the TordeZo assembly. Its string table is not in the source and the hidden
// strings stay hidden: each lookup returns a placeholder naming the id, never the text.
namespace ecT
{
    internal static class gcy
    {
        internal static string GcX(int id) => "#" + id;
    }
}

namespace Resources
{
    internal static class ResourceDecryptor
    {
        internal static string LoadResourceString(int id) => "#" + id;
    }
}
