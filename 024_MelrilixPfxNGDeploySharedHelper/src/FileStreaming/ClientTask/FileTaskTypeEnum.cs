/*
 * Tells a file transfer task's direction: 0 downloads, 1 uploads.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
	internal enum FileTaskTypeEnum
	{
		FileDownload = 0,
		FileUpload = 1,
	}
}
