namespace Infrastructure.Interfaces
{
    using System.Collections.Generic;

    using Melrilix.Pfx.NGDeploy.Client.Enitities;
    using Melrilix.Prosystemfx.Osd.DataContracts;

    /// <summary>
    /// GFX account services that gate product eligibility and licensing.
    /// </summary>
    public interface IGFXService
    {
        /// <summary>
        /// user to authenticate gfx user
        /// </summary>
        /// <returns>if gfx login successful it returns true, if not false</returns>
        bool Authenticate();

        /// <summary>
        /// Gets or sets the Account number for a client IU account
        /// </summary>
        string AccountNumber { get; set; }

        /// <summary>
        /// Gets or sets GFX ProductList.
        /// </summary>
        List<Application> GFXProductList { get; set; }

        /// <summary>
        /// determines if the product is eligible for Download and Install to the current user
        /// </summary>
        bool IsEligible(SystemProductInfo productInfo);

        /// <summary>
        /// Opens the folder that holds permanent keys.
        /// </summary>
        void OpenPermKeyFolder();

        /// <summary>
        /// Checks a licence by its application ID.
        /// </summary>
        bool IsLicensed(string appID);
    }
}
