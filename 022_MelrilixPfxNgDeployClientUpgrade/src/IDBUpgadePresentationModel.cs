/*
 * Model contract that runs database alters and records whether they ran.
 */
namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IDBUpgadePresentationModel
    {
        IDBUpgradeLayout View { get; }
        bool ExecuteDBAlters();
        bool ISAltersExecuted { get; set; }
    }
}
