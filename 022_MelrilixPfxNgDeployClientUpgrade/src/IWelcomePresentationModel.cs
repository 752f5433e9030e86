/*
 * Welcome-step model contract whose only member is its view.
 */
namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    public interface IWelcomePresentationModel
    {
        IUpgradeWelcomeLayout View { get; }
    }
}
