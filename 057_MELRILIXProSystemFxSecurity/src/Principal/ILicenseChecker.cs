using System;

using Melrilix.ProSystemFx.Security.Authorization.License;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// Licence queries for the current account and user. The overloads without a year cover any
    /// year the product has been licensed.
    /// </summary>
    public interface ILicenseChecker
    {
        /// <summary>
        /// Informs whether the account is licensed to access the specified product
        /// </summary>
        bool IsAccountLicensed(WorkProduct eWorkProduct,Int32 LicenseYear);

        /// <summary>
        /// Informs whether the account is licensed to access the specified product, as it relates to any year it has been licensed
        /// </summary>
        bool IsAccountLicensed(WorkProduct eWorkProduct);

        /// <summary>
        /// Informs whether the user is licensed to access the specified product
        /// </summary>
        bool IsUserLicensed(WorkProduct eWorkProduct, Int32 LicenserYear);

        /// <summary>
        /// Informs whether the user is licensed to access the specified work product
        /// </summary>
        bool IsUserLicensed(WorkProduct eWorkProduct);

        /// <summary>
        /// Informs whether the account is an evaluation account.
        /// </summary>
        bool IsEvalAccount();

        /// <summary>
        /// Returns how many licences the account holds for the product.
        /// </summary>
        Int32 GetAccountLicensedQuantity(WorkProduct eWorkProduct);

        /// <summary>
        /// Returns the years the product is licensed for. An implementation may return null.
        /// </summary>
        Int32[] GetAccountLicensedYear(WorkProduct eWorkProduct);

        bool IsInternalAccount();
    }
}
