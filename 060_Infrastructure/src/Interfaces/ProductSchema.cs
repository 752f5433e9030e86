namespace Infrastructure.Interfaces
{
    /// <summary>
    /// A product of an install type, as IViewService.GetProductList returns it. No part holds it;
    /// nothing here reads a member of it yet.
    /// </summary>
    public class ProductSchema
    {
    }

    /// <summary>
    /// A product's logo, as IViewService.GetProductLogo returns it for a media type and logo format.
    /// </summary>
    public class ProductLogo
    {
    }

    /// <summary>
    /// The logo format that IViewService.GetProductLogo asks for.
    /// </summary>
    public enum LogoFormat
    {
    }

    /// <summary>
    /// The media type that IViewService.GetProductLogo asks for.
    /// </summary>
    public enum MediaType
    {
    }
}
