using System;
using System.Collections.Generic;
using System.Security.Principal;

using Melrilix.ProSystemFx.Security.Authorization.License;

namespace Melrilix.ProSystemFx.Security.Principal
{
    /// <summary>
    /// PfxPrincipal implementation for PFX.
    /// </summary>
   public class RealPfxPrincipal : PfxPrincipal
   {
      #region Public Constructors
      /// <summary>
      /// Initializes a new instance of the <see cref="RealPfxPrincipal"/> class.
      /// </summary>
      /// <param name="identity">The identity of the principal.</param>
      /// <param name="roles">The roles of the principal.</param>
      public RealPfxPrincipal(PfxIdentity identity, string[] roles)
         : base(identity, roles)
      {
      }
      #endregion

      #region Public properties
      /// <summary>
      /// Gets or sets the object that evaluates permissions.
      /// </summary>
      public IPermissionChecker PermissionChecker
      {
         get { return permissionChecker; }
         // Null is allowed here. Every permission method then throws InvalidOperationException
         // until a checker is set.
         set { permissionChecker = value; }
      }

      /// <summary>
      /// Gets or sets the object that evaluates licenses.
      /// </summary>
      public ILicenseChecker LicenseChecker
      {
         get { return licenseChecker; }
         // Null is allowed. The license methods then return false, 0 or null instead of throwing.
         set { licenseChecker = value; }
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// This method will compare a users effective permission for a given permission
      /// against a specific set of context items 
      /// </summary>
      /// <param name="permission"><see cref="PfxPermission"/> to be evaluated.</param>
      /// <param name="authorizationContext"><see cref="PfxAuthorizationContext"/> to be evaluated for given permissions.</param>
      /// <returns>Boolean value - True if User has permission to execute given permission on the authorization context.</returns>
      /// <exception cref="System.ArgumentNullException">Thrown when <c>Permission</c> is null or <c>AuthorizationContext</c> is null.</exception>
      /// <exception cref="Melrilix.ProSystemFx.Security.UnexpectedAuthorizationContextTypeException">Thrown when authorizationContext type does not match permission's expected authorizationContext.</exception>
      public override bool HasPermission(PfxPermission permission, PfxAuthorizationContext authorizationContext)
      {
         // Check null parameters.
         if (permission == null)
            throw new ArgumentNullException("permission", "Permission must not be null");

         if (authorizationContext == null)
            throw new ArgumentNullException("authorizationContext", "Authorization Context must not be null");

         // This runs after the argument checks, so null arguments report ArgumentNullException
         // first.
         CheckLicenseAndPermissionChecker();

         // The runtime type is used, so a subclass instance reports its own type, not its base.
         Type givenAuthorizationContextType = authorizationContext.GetType();
         Type expectedAuthorizationContextType = permission.RequiredAuthorizationContextType;

         // Any subclass of the required type passes. For example, a ClientAuthorizationContext
         // satisfies an OfficeBusinessUnitAuthorizationContext requirement.
         if (!expectedAuthorizationContextType.IsAssignableFrom(givenAuthorizationContextType))
         {
            // If the given authorization context is ClientAuthorizationContextByClientId, then try to resolve permission by DAO call.
            if (givenAuthorizationContextType == typeof(ClientAuthorizationContextByClientId))
            {
               // Passed to the checker unchanged, whatever context type the permission requires.
               return permissionChecker.HasPermission(permission, authorizationContext);
            }
            // else if the given authorization context is ClientAuthorizationContext and expected authorizationcontext is RoleauthorizationContext, then do client evaluation here, .
            else if (givenAuthorizationContextType == typeof(ClientAuthorizationContext) && expectedAuthorizationContextType == typeof(RoleAuthorizationContext))
            {                
               // Only an exact ClientAuthorizationContext is widened to a role context, with empty
               // work-object and project GUIDs. A project context gets no such mapping.
               return permissionChecker.HasPermission(permission, new RoleAuthorizationContext(System.Guid.Empty, System.Guid.Empty, ((ClientAuthorizationContext)authorizationContext).ClientGuid, ((ClientAuthorizationContext)authorizationContext).OfficeGuid, ((ClientAuthorizationContext)authorizationContext).BusinessUnitGuid));
            }
            else
            {
               // Every other mismatch is rejected before the checker sees it.
               throw new UnexpectedAuthorizationContextTypeException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                  "AuthorizationContext is of wrong type({0}).  This permission expects an authorization context of type {1}.",
                  givenAuthorizationContextType.Name, expectedAuthorizationContextType.Name));
            }
         }

         // Reached only when the given context is the required type or a subclass of it.
         return permissionChecker.HasPermission(permission, authorizationContext);
      }

      /// <summary>
      /// This method will compare this user's effective permission for a given permission
      /// against all business units
      /// </summary>
      /// <param name="permission"> <see cref="PfxPermission"/> to be evaluated.</param>
      /// <returns>Boolean value.  True if the permission is granted to the user for the 
      /// specified set of business units.  False if the permission is denied the user to the specified
      /// set of business units.</returns>
      /// <exception cref="System.ArgumentNullException"><c>Permission</c> is null.</exception>
      public override bool HasPermissionOnAnyContext(PfxPermission permission)
      {
         // Check null parameters.
         if (permission == null)
            throw new ArgumentNullException("permission", "Permission must not be null");

         // Runs after the null check, so a null permission still reports ArgumentNullException
         // first.
         CheckLicenseAndPermissionChecker();

         // Check for valid contexts
         Type expectedAuthorizationContextType = permission.RequiredAuthorizationContextType;
         // Exact type comparison, not assignability. A permission requiring any subclass of these
         // four, or any other type, is rejected.
         if ((expectedAuthorizationContextType != typeof(OfficeBusinessUnitAuthorizationContext)) &&
             (expectedAuthorizationContextType != typeof(FirmAuthorizationContext)) &&
             (expectedAuthorizationContextType != typeof(ClientAuthorizationContext)) &&
            (expectedAuthorizationContextType != typeof(StaffAuthorizationContext)))
         {
            throw new UnexpectedAuthorizationContextTypeException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
               "AuthorizationContext is of wrong type({0}).  This method expects a permission that has OfficeBusinessUnit or Firm authorization context or Client Authorization Context or Staff Authorization Context.",
               expectedAuthorizationContextType.Name));
         }
         
         // execute permission check (using overloaded method)
         List<PfxPermissionWithStatus> lstPermission = new List<PfxPermissionWithStatus> {new PfxPermissionWithStatus(permission.PermissionId)};
         // A single-entry list reuses the list-based checker call. The result is read from index
         // 0, so an empty returned list throws ArgumentOutOfRangeException.
         lstPermission = permissionChecker.HasPermissionOnAnyBusinessUnit(lstPermission);
         return lstPermission[0].HasPermission;
      }

      /// <summary>
      /// This method will compare this user's effective permission for a given permission
      /// against all business units
      /// </summary>
      /// <param name="permission"> <see cref="PfxPermission"/> to be evaluated.</param>       
      /// <returns>Boolean value.  True if the permission is granted to the user for the 
      /// specified set of business units.  False if the permission is denied the user to the specified
      /// set of business units.</returns>
      /// <exception cref="System.ArgumentNullException"><c>Permission</c> is null.</exception>
      public override bool HasPermissionOnAnyBusinessUnit(PfxPermission permission)
      {
         // Check null parameters.
         if (permission == null)
            throw new ArgumentNullException("permission", "Permission must not be null");

         CheckLicenseAndPermissionChecker();

         // execute permission check (using overloaded method)
         List<PfxPermissionWithStatus> lstPermission = new List<PfxPermissionWithStatus> {new PfxPermissionWithStatus(permission.PermissionId)};
         // Unlike HasPermissionOnAnyContext, the permission's required context type is not checked
         // here.
         lstPermission = permissionChecker.HasPermissionOnAnyBusinessUnit(lstPermission);
         return lstPermission[0].HasPermission;
      }

      /// <summary>
      /// This method will compare this user's effective permission for a given permission
      /// against all business units
      /// </summary>
      /// <param name="permissionList"> List of <see cref="PfxPermission"/> to be evaluated.</param>                  
      /// <returns>List of pair permission, status(True/false)</returns>
      /// <exception cref="System.ArgumentNullException"><c>permissionList</c> is null.</exception>
      public override List<PfxPermissionWithStatus> HasPermissionOnAnyBusinessUnit(List<PfxPermissionWithStatus> permissionList)
      {
         // Check null parameters.
         if (permissionList == null)
            throw new ArgumentNullException("permissionList", "Permission list must not be null");

         CheckLicenseAndPermissionChecker();

         // The checker's returned list is passed back, which may or may not be the same instance
         // that was passed in.
         permissionList = permissionChecker.HasPermissionOnAnyBusinessUnit(permissionList);
         return permissionList;        
      }

      /// <summary>
      /// This method will check if this user has edit permission on the 
      /// specified firm custom field.
      /// </summary>
      /// <param name="firmCustomFieldGuid">Guid for the firm custom field.</param>
      /// <returns>Boolean value.  True if the user has edit permission on the firm custom field.</returns>
      public override bool HasFirmCustomFieldEditPermission(Guid firmCustomFieldGuid)
      {
         // The GUID is not validated. Guid.Empty goes to the checker as is.
         CheckLicenseAndPermissionChecker();

         return permissionChecker.HasFirmCustomFieldEditPermission(firmCustomFieldGuid);
      }

      /// <summary>
      /// This method will check if this user has view permission on the 
      /// specified firm custom field.
      /// </summary>
      /// <param name="firmCustomFieldGuid">Guid for the firm custom field.</param>
      /// <returns>Boolean value.  True if the user has view permission on the firm custom field.</returns>
      public override bool HasFirmCustomFieldViewPermission(Guid firmCustomFieldGuid)
      {
         CheckLicenseAndPermissionChecker();

         // Same precondition and behavior as the edit check.
         return permissionChecker.HasFirmCustomFieldViewPermission(firmCustomFieldGuid);
      }

      /// <summary>
      /// Checks if the account is licensed for a work product in a given year.
      /// </summary>
      /// <param name="eWorkProduct">The work product.</param>
      /// <param name="LicenseYear">The license year.</param>
      /// <returns>True if licensed; false if not or if no license checker is set.</returns>
      public override bool IsAccountLicensed(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct eWorkProduct, int LicenseYear)
      {
         // The license methods skip CheckLicenseAndPermissionChecker, so they work without a
         // permission checker.
         return (this.licenseChecker == null) ? false : this.licenseChecker.IsAccountLicensed(eWorkProduct, LicenseYear);
      }

      /// <summary>
      /// Checks if the account is licensed for a work product.
      /// </summary>
      /// <param name="eWorkProduct">The work product.</param>
      /// <returns>True if licensed; false if not or if no license checker is set.</returns>
      public override bool IsAccountLicensed(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct eWorkProduct)
      {
         return (this.licenseChecker == null) ? false : this.licenseChecker.IsAccountLicensed(eWorkProduct);
      }

      /// <summary>
      /// Checks if the user is licensed for a work product in a given year.
      /// </summary>
      /// <param name="eWorkProduct">The work product.</param>
      /// <param name="LicenseYear">The license year.</param>
      /// <returns>True if licensed; false if not or if no license checker is set.</returns>
      public override bool IsUserLicensed(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct eWorkProduct, int LicenseYear)
      {
         return (this.licenseChecker == null) ? false : this.licenseChecker.IsUserLicensed(eWorkProduct, LicenseYear);
      }

      /// <summary>
      /// Checks if the user is licensed for a work product.
      /// </summary>
      /// <param name="eWorkProduct">The work product.</param>
      /// <returns>True if licensed; false if not or if no license checker is set.</returns>
      public override bool IsUserLicensed(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct eWorkProduct)
      {
         return (this.licenseChecker == null) ? false : this.licenseChecker.IsUserLicensed(eWorkProduct);
      }

      /// <summary>
      /// Gets the licensed quantity of a work product for the account.
      /// </summary>
      /// <param name="eWorkProduct">The work product.</param>
      /// <returns>The licensed quantity; 0 if no license checker is set.</returns>
      public override int GetAccountLicensedQuantity(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct eWorkProduct)
      {
         return this.licenseChecker == null ? 0 : this.licenseChecker.GetAccountLicensedQuantity(eWorkProduct);
      }

      /// <summary>
      /// Gets the licensed years of a work product for the account.
      /// </summary>
      /// <param name="eWorkProduct">The work product.</param>
      /// <returns>The licensed years; null if no license checker is set.</returns>
      public override int[] GetAccountLicensedYear(Melrilix.ProSystemFx.Security.Authorization.License.WorkProduct eWorkProduct)
      {
         // Callers must handle null, which is distinct from an empty array.
         return (this.licenseChecker == null) ? null : this.licenseChecker.GetAccountLicensedYear(eWorkProduct);
      }

      /// <summary>
      /// Determines whether [is eval account].
      /// </summary>
      /// <returns>
      ///   <c>true</c> if [is eval account]; otherwise, <c>false</c> (also if no license checker is set).
      /// </returns>
      public override bool IsEvalAccount()
      {
         return (this.licenseChecker == null) ? false : this.licenseChecker.IsEvalAccount();
      }

      /// <summary>
      /// Checks if the permission checker has been set. If not, throws exception.
      /// </summary>
      /// <exception cref="System.InvalidOperationException">PermissionChecker is null.</exception>
      public void CheckLicenseAndPermissionChecker()
      {            
         // Only the permission checker is required. The license methods handle a null license
         // checker themselves.
         if (permissionChecker == null)
            throw new InvalidOperationException("PermissionChecker Object has not been set.");        
      }
      #endregion

      #region Private member variables
      /// <summary>
      /// Object that evaluates permissions.
      /// </summary>
      private IPermissionChecker permissionChecker;

      /// <summary>
      /// Object that evaluates licenses.
      /// </summary>
      private ILicenseChecker licenseChecker;

      #endregion
   }
}
