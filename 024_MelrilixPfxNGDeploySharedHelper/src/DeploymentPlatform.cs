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
        DLM = 2,
        // Names the callers use; they are persisted by name (XML, service messages, ToString).
        Cloud = 3,
        CloudSaas = 4,
        DLMDownload = 5,
        OP = 6,
        Online = 7,
        SAAS = 8,
        Standard = 9,
    }
}
