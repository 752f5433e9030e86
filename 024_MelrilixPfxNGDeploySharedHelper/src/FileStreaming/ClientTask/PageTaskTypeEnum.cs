/*
 * Direction of a single-page transfer task: download 0, upload 1.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming.ClientTask
{
	internal enum PageTaskTypeEnum
	{
		PageDownload = 0,
		PageUpload = 1,
	}
}
