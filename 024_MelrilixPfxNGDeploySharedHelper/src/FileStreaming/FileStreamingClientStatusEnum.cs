namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
	public enum FileStreamingClientStatusEnum
	{
		Ready = 0,
		Downloading = 1,
		Uploading = 2,
		Error = 3,
		// The names 012, 013 and 063 read for the states the client sets: a transfer is
		// started/in progress while Downloading, completed/done when the client is Ready again,
		// failed/errored in Error.
		Completed = Ready,
		Done = Ready,
		Errored = Error,
		Failed = Error,
		InProgress = Downloading,
		Started = Downloading,
	}
}
