/*
 * Names two cache scopes, User and None, with fixed integer values.
 */
namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
    internal enum CacheScope
    {
        User = 0,
        None = 1,
    }
}
