/*
 * Lazily builds one FileStreamingClient from a new ServiceProxy and
 * FileStreamingUtility.GetPageSize() on first access to Instance, then returns that same object on
 * later reads.
 */
using Melrilix.Pfx.NGDeploy.Shared.Helper.FileStreaming;
using Melrilix.Pfx.NGDeploy.Client.Common.Helper;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public class FileStreamClient
    {
        private static FileStreamingClient _instance;

        public static FileStreamingClient Instance
        {
            get
            {
                return _instance ?? (_instance = new FileStreamingClient(new ServiceProxy(), FileStreamingUtility.GetPageSize()));
            }
        }
    }
}
