namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
	public enum FileStreamingClientStatusEnum
	{
		Ready = 0,
		Downloading = 1,
		Uploading = 2,
		Error = 3,
		// Names the callers use; they are persisted by name (XML, service messages, ToString).
		Completed = 4,
		Done = 5,
		Errored = 6,
		Failed = 7,
		InProgress = 8,
		Started = 9,
	}
}
