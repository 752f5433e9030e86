/*
 * A principal whose permission checks grant access once the arguments pass validation, and whose
 * license queries report a licensed account that is not an evaluation account. HasPermission still
 * rejects null arguments and throws when the given context is neither the permission's required
 * type nor derived from it, so type mismatches surface just as they would from a type check.
 * HasPermissionOnAnyContext accepts only permissions whose required context type is exactly
 * office-business-unit or firm. StubPrincipalAuthenticationHandler builds it with no roles.
 */
using System;
using System.Security.Principal;
using System.Globalization;

using Melrilix.ProSystemFx.Security.Authorization.License;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// This principal is used to mimic the hierarchal switching done when running in the /Productivity
    /// context.  Underlying infrastructure will automatically swap out a normal principal for this one
    /// when only the role component exists in the hierarchy.
    /// </summary>
    public class StubPfxPrincipal : PfxPrincipal
    {
        public StubPfxPrincipal(PfxIdentity identity, string[] roles) :
            base(identity, roles)
        {
        }

        /// <summary>
        /// Returns true for any non-null permission and context whose runtime type is assignable to
        /// the permission's required context type; otherwise it throws.
        /// </summary>
        public override bool HasPermission(PfxPermission permission, PfxAuthorizationContext authorizationContext)
        {
            if (permission == null)
                throw new ArgumentNullException("permission", "Permission must not be null");

            if (authorizationContext == null)
                throw new ArgumentNullException("authorizationContext", "Authorization Context must not be null");

            Type lcl_AuthorizationContextType = authorizationContext.GetType();
            Type lcl_permissionAuthorizationContextType = permission.RequiredAuthorizationContextType;

            //verify the passed in AuthorizationContext is derived from the expected type
            if (false == lcl_permissionAuthorizationContextType.IsAssignableFrom(lcl_AuthorizationContextType))
            {
                // Example: a permission requiring OfficeBusinessUnitAuthorizationContext accepts a
                // StaffAuthorizationContext, which derives from it, but a
                // UserActionAuthorizationContext fails IsAssignableFrom and ends up here.
                throw new UnexpectedAuthorizationContextTypeException(string.Format(CultureInfo.CurrentCulture, "AuthorizationContext is of wrong type({0}).  This permission expects an authorization context of type {1}.",
                    lcl_AuthorizationContextType.Name, lcl_permissionAuthorizationContextType.Name));
            }


            return true;
        }

        public override bool HasPermissionOnAnyContext(PfxPermission permission)
        {
            if (permission == null)
                throw new ArgumentNullException("permission", "Permission must not be null");

            Type lcl_permissionAuthorizationContextType = permission.RequiredAuthorizationContextType;

            // Exact type comparison rather than IsAssignableFrom: a permission requiring
            // StaffAuthorizationContext is rejected here even though that type derives from
            // OfficeBusinessUnitAuthorizationContext.
            if (lcl_permissionAuthorizationContextType != typeof(OfficeBusinessUnitAuthorizationContext) &&
            lcl_permissionAuthorizationContextType != typeof(FirmAuthorizationContext))
            {
                throw new UnexpectedAuthorizationContextTypeException(string.Format(CultureInfo.CurrentCulture, "AuthorizationContext is of wrong type({0}).  This method expects a permission that has OfficeBusinessUnit or Firm authorization context.",
                    lcl_permissionAuthorizationContextType.Name));
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Every license check reports licensed, whatever the product or year.
        /// </summary>
        public override bool IsAccountLicensed(WorkProduct eWorkProduct, Int32 LicenseYear)
        {
            return true;
        }

        public override bool IsAccountLicensed(WorkProduct eWorkProduct)
        {
            return true;
        }

        public override bool IsUserLicensed(WorkProduct eWorkProduct, Int32 LicenseYear)
        {
            return true;
        }

        public override bool IsUserLicensed(WorkProduct eWorkProduct)
        {
            return true;
        }

        /// <summary>
        /// The account is never reported as an evaluation account.
        /// </summary>
        public override bool IsEvalAccount()
        {
            return false;
        }
        /// <summary>
        /// Returns 0 for every product; a quantity of zero here does not mean unlicensed.
        /// </summary>
        public override Int32 GetAccountLicensedQuantity(WorkProduct eWorkProduct)
        {
            return 0;
        }
        public override Int32[] GetAccountLicensedYear(WorkProduct eWorkProduct)
        {
            // Returns null, not an empty array, so callers that iterate the years must check for
            // null.
            return null;
        }
    }
}
