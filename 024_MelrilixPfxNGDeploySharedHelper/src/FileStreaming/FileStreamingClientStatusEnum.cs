namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
	public enum FileStreamingClientStatusEnum
	{
		Ready = 0,
		Downloading = 1,
		Uploading = 2,
		Error = 3,
	}
}
