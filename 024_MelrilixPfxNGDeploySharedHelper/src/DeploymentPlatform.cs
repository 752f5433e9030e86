namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Represents the type of deployment platform on which the product is running.
    /// </summary>
    public enum DeploymentPlatform
    {
        /// <summary>
        /// Values are explicit so the numbers stay fixed when persisted or sent across the service
        /// boundary.
        /// </summary>
        SaaS = 0,
        OnPremise = 1,
        DLM = 2
    }
}
