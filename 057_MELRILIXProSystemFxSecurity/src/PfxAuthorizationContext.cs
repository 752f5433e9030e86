/*
 * Builds authorization contexts from GUIDs. Each factory method calls one constructor of a
 * concrete context class in the Principal namespace and returns it typed as the abstract
 * PfxAuthorizationContext. Client and project contexts inherit office and business unit GUIDs from
 * OfficeBusinessUnitAuthorizationContext, so a caller can match the result against a permission's
 * RequiredAuthorizationContextType.
 */
using System;

namespace Melrilix.ProSystemFx.Security
{
   public static class AuthorizationContextFactory
   {
      /// <summary>
      /// The firm context carries only the firm GUID and is not an
      /// OfficeBusinessUnitAuthorizationContext.
      /// </summary>
      public static PfxAuthorizationContext GetFirmContext(
        Guid firmGuid) {
         return new Principal.FirmAuthorizationContext(firmGuid);
      }

      public static PfxAuthorizationContext GetStaffContext(
        Guid staffGuid,
        Guid officeGuid,
        Guid businessUnitGuid) {
         return new Principal.StaffAuthorizationContext(staffGuid,
            officeGuid,
            businessUnitGuid);
      }

      /// <summary>
      /// Every argument is a Guid, so swapping office and business unit still compiles but builds
      /// the wrong context.
      /// </summary>
      public static PfxAuthorizationContext GetClientContext(
        Guid clientGuid,
        Guid officeGuid,
        Guid businessUnitGuid) {
         return new Principal.ClientAuthorizationContext(
            clientGuid,
            officeGuid,
            businessUnitGuid);
      }

      /// <summary>
      /// The project context derives from ClientAuthorizationContextBase, so a permission that
      /// requires that base type also accepts this result.
      /// </summary>
      public static PfxAuthorizationContext GetProjectContext(
        Guid projectGuid,
        Guid clientGuid,
        Guid officeGuid,
        Guid businessUnitGuid) {
         return new Principal.ProjectAuthorizationContext(
            projectGuid,
            clientGuid,
            officeGuid,
            businessUnitGuid);
      }

      public static PfxAuthorizationContext GetOfficeBusinessUnitContext(
        Guid officeGuid,
        Guid businessUnitGuid) {
         return new Principal.OfficeBusinessUnitAuthorizationContext(officeGuid,
            businessUnitGuid);
      }

      public static PfxAuthorizationContext GetOfficeContext(
        Guid officeGuid) {
         return new Principal.OfficeAuthorizationContext(
            officeGuid);
      }

      public static PfxAuthorizationContext GetRoleContext(
        Guid workObjectGuid,
        Guid projectGuid,
        Guid clientGuid,
        Guid officeGuid,
        Guid businessUnitGuid) {
         return new Principal.RoleAuthorizationContext(
            workObjectGuid,
            projectGuid,
            clientGuid,
            officeGuid,
            businessUnitGuid);
      }
   }
   /// <summary>
   /// PfxAuthorizationContext is the base type for all PFX Authorization Contexts.
   /// </summary>
   public abstract class PfxAuthorizationContext
   {
   }
}
