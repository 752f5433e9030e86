/*
 * Callback taking the streaming client's new status; it returns nothing.
 */
namespace Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming
{
	public delegate void FileStreamingStatusChangedHandler(FileStreamingClientStatusEnum status);
}
