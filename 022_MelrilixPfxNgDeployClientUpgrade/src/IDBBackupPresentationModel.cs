/*
 * Backup presentation model contract exposing its view, the upgrade service, validation, and
 * Visibility values for backup progress, backup failure and hotfix failure.
 */
using Infrastructure.Interfaces;
using System.Windows;

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IDBBackupPresentationModel
    {
        IDBBackupLayout View { get; }
        IUpgradeService UpgradeManagerData { get; set; }
        bool Validate();
        Visibility BackupExecution { get; set; }
        Visibility BackupExecutionFailure { get; set; }
        Visibility DBHotFixExecutionFailure { get; set; }
    }
}
