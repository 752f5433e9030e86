/*
 * Names the two kinds of download target: one file or a whole folder.
 */
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public enum DownloadType
    {
        File,
        Folder
    }
}
