namespace Infrastructure.Interfaces
{
    using System.Collections.Generic;

    using Melrilix.Pfx.NGDeploy.Client.Common;
    using Melrilix.Pfx.NGDeploy.Client.Enitities;

    /// <summary>
    /// Product metadata, GFX product data, logos and release type.
    /// </summary>
    public interface IViewService
    {
        /// <summary>
        /// Gets the current product list for a given IU type
        /// </summary>
        /// <param name="productType">product type</param>
        /// <returns>list of product</returns>
        List<ProductSchema> GetProductList(IUProductInstallType productType);

        /// <summary>
        /// Looks up a GFX application by its ID string.
        /// </summary>
        Melrilix.Prosystemfx.Osd.DataContracts.Application GetGFXproduct(string appID);

        /// <summary>
        /// Gets the product logo.
        /// </summary>
        /// <param name="mediaType">Type of the media.</param>
        /// <param name="logoFormat">The logo format.</param>
        /// <param name="appIDs">The app i ds.</param>
        List<ProductLogo> GetProductLogo(MediaType mediaType, LogoFormat logoFormat, params int[] appIDs);

        /// <summary>
        /// Release type of the current configuration.
        /// </summary>
        Melrilix.Prosystemfx.Osd.DataContracts.ReleaseType GetReleaseType();
    }
}
