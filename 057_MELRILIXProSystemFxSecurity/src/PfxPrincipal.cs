using System;
using System.Collections.Generic;
using System.Security.Principal;

using Melrilix.ProSystemFx.Security.Authorization.License;

namespace Melrilix.ProSystemFx.Security
{
   /// <summary>
   /// IPfxPrincipal encapsulates IPrincipal functionality in a Pfx descriptor
   /// </summary>
   public abstract class PfxPrincipal : GenericPrincipal
   {
      #region Constructors and destructors

      /// <summary>
      /// Initializes a new instance of the <see cref="PfxPrincipal"/> class for the 
      /// specified <see cref="PfxIdentity"/>
      /// and role.
      /// </summary>
      /// <param name="identity"><see cref="PfxIdentity"/> for new principal.</param>
      /// <param name="roles">Roles for new principal.</param>
      protected PfxPrincipal(PfxIdentity identity, string[] roles)
         : base(identity, roles)
      {
      }
      #endregion

      /// <summary>
      /// This method will compare a user's effective permission for a given permission
      /// against a specific authorization context.
      /// </summary>
      /// <param name="permission"><see cref="PfxPermission"/> to be evaluated.</param>
      /// <param name="authorizationContext"><see cref="PfxAuthorizationContext"/> to be evaluated for the given permission.</param>
      /// <returns>True if the user has the permission on the authorization context.</returns>
      public abstract bool HasPermission(PfxPermission permission, PfxAuthorizationContext authorizationContext);

      /// <summary>
      /// This method will compare this user's effective permission for a given permission
      /// against all business units
      /// </summary>
      /// <param name="permission"> <see cref="PfxPermission"/> to be evaluated.</param>
      /// <returns>Boolean value.  True if the permission is granted to the user for the 
      /// specified set of business units.</returns>
      /// <exception cref="System.ArgumentNullException"><c>Permission</c> is null.</exception>
      public virtual bool HasPermissionOnAnyContext(PfxPermission permission)
      {
         // The base version always throws. Only a subclass that overrides this, such as
         // RealPfxPrincipal, supports the check.
         throw new NotImplementedException("Has not been implemented for Mock Third Party Operations");
      }

      /// <summary>
      /// This method will compare this user's effective permission for a given permission
      /// against all business units
      /// </summary>
      /// <param name="permission"> <see cref="PfxPermission"/> to be evaluated.</param>       
      /// <returns>Boolean value.  True if the permission is granted to the user for the 
      /// specified set of business units.</returns>
      /// <exception cref="System.ArgumentNullException"><c>Permission</c> is null.</exception>
      public virtual bool HasPermissionOnAnyBusinessUnit(PfxPermission permission)
      {
         // Throws unless overridden. RealPfxPrincipal's override does not restrict the
         // permission's required context type, unlike HasPermissionOnAnyContext.
         throw new NotImplementedException("Has not been implemented for Mock Third Party Operations");
      }

      /// <summary>
      /// This method will compare this user's effective permission for a given permission
      /// against all business units
      /// </summary>                  
      /// <param name="permissionList"> List of <see cref="PfxPermission"/> to be evaluated.</param>
      /// <returns>List of pair permission, status(True/false) for the 
      /// specified set of business units.</returns>      
      public virtual List<PfxPermissionWithStatus> HasPermissionOnAnyBusinessUnit(List<PfxPermissionWithStatus> permissionList)
      {
         // Throws unless overridden. Callers get the same list type back, with HasPermission
         // filled in for each entry.
         throw new NotImplementedException("Has not been implemented for Mock Third Party Operations");
      }

      /// <summary>
      /// This method will check if this user has edit permission on the 
      /// specified firm custom field.
      /// </summary>
      /// <param name="firmCustomFieldGuid">Guid for the firm custom field.</param>
      /// <returns>Boolean value.  True if the user has edit permission on the firm custom field.</returns>
      public virtual bool HasFirmCustomFieldEditPermission(Guid firmCustomFieldGuid)
      {
         // Throws unless overridden. Only the field's GUID is passed, with no permission or
         // context.
         throw new NotImplementedException("HasFirmCustomFieldEditPermission");
      }

      /// <summary>
      /// This method will check if this user has view permission on the 
      /// specified firm custom field.
      /// </summary>
      /// <param name="firmCustomFieldGuid">Guid for the firm custom field.</param>
      /// <returns>Boolean value.  True if the user has view permission on the firm custom field.</returns>
      public virtual bool HasFirmCustomFieldViewPermission(Guid firmCustomFieldGuid)
      {
         // Throws unless overridden. It mirrors the edit check but asks about view rights instead.
         throw new NotImplementedException("HasFirmCustomFieldViewPermission");
      }

      /// <summary>
      ///  Checks if a user is licensed for a workproduct.
      /// </summary>
      /// <param name="eWorkProduct">The e work product.</param>
      /// <param name="LicenseYear">The license year.</param>
      /// <returns></returns>
      public abstract bool IsAccountLicensed(WorkProduct eWorkProduct, int LicenseYear);
      /// <summary>
      /// Same check as the overload above, but without naming a license year.
      /// </summary>
      public abstract bool IsAccountLicensed(WorkProduct eWorkProduct);
      /// <summary>
      /// Per-user counterpart of IsAccountLicensed for a specific license year.
      /// </summary>
      public abstract bool IsUserLicensed(WorkProduct eWorkProduct, int LicenseYear);
      /// <summary>
      /// Per-user check without naming a license year.
      /// </summary>
      public abstract bool IsUserLicensed(WorkProduct eWorkProduct);
      public abstract bool IsEvalAccount();
      /// <summary>
      /// RealPfxPrincipal returns 0 here when no license checker is set.
      /// </summary>
      public abstract int GetAccountLicensedQuantity(WorkProduct eWorkProduct);
      /// <summary>
      /// May return several years. RealPfxPrincipal returns null, not an empty array, when no
      /// license checker is set.
      /// </summary>
      public abstract int[] GetAccountLicensedYear(WorkProduct eWorkProduct);
   }
}
