/*
 * Marks a streamed entry as a file (0) or folder (1).
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
    public enum FileStreamingObjectTypeEnum
    {
        File = 0,
        Folder = 1,
    }
}
