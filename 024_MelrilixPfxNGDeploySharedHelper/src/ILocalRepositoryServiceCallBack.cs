using System.ServiceModel;
namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{

    /// <summary>
    /// Its only operation is one-way, so the service never waits on the client while reporting copy
    /// progress.
    /// </summary>
    [ServiceContract()]
    public interface ILocalRepositoryServiceCallBack
    {
        /// <summary>
        /// Notify the installer that files are actively copying to the Local Repository
        /// </summary>
        /// <param name="CallBackStatus">The details of the copy status</param>
        [OperationContract(IsOneWay = true)]
        void NotifyProgessToClient(MissingReleasesSyncStatus CallBackStatus);

    }
}
