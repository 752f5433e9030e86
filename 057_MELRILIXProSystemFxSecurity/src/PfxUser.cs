/*
 * Resolves the current caller into a PfxUser. The accessor first takes the principal from
 * PfxSSOPrincipal.Principal. When that is not a PfxPrincipal and a WCF operation is running, it
 * rebuilds one from the incoming message headers: a claim dictionary, then a PfxUserIdentity, then
 * a RealPfxPrincipal with no roles. Either path ends in a new RealPfxUser, whose constructor fills
 * the internal fields that PfxUser exposes, and any case that cannot be resolved throws
 * UnrecognizedUserException.
 */
using System;
using System.Security.Principal;
using System.ServiceModel;
using Melrilix.ProSystemFx.Security.Principal;
using System.Collections.Generic;

namespace Melrilix.ProSystemFx.Security
{
   public abstract class PfxUser
   {
        /// <summary>
        /// Only subclasses in this assembly set these fields. RealPfxUser's constructor assigns
        /// both and rejects a principal whose Identity is not a PfxIdentity.
        /// </summary>
        internal PfxIdentity innerIdentity;
        internal PfxPrincipal innerPrincipal;

      /// <summary>
      /// Gets the Pfx identity.
      /// </summary>
      /// <value>The Pfx identity.</value>
      public virtual PfxIdentity PfxIdentity
      {
         get
         {
            return innerIdentity;
         }
      }

      /// <summary>
      /// Gets the Pfx principal.
      /// </summary>
      /// <value>The Pfx principal.</value>
      public virtual PfxPrincipal PfxPrincipal
      {
         get
         {
            return innerPrincipal;
         }
      }
   }

    public static class PfxUserAccessor
    {
      /// <summary>
      /// Gets the current user.
      /// </summary>
      /// <value>The current user.</value>
      /// <exception cref="UnrecognizedUserException">Thrown if the current user is not a valid user that
      /// the system recognizes.</exception>
      public static PfxUser CurrentUser
      {
         get
         {
            // Reading PfxSSOPrincipal.Principal can also write the app-domain principal into
            // Thread.CurrentPrincipal as a side effect.
            PfxPrincipal oPfxPrincipal = PfxSSOPrincipal.Principal as PfxPrincipal;
            if (oPfxPrincipal == null)
            {
               // When executing a web service, the principal is built from the message headers
               if (OperationContext.Current != null)
               {
                  Dictionary<string, object> samlClaimSet = new Dictionary<string, object>();

                  //firmID
                  int iheaderIndx = Int32.MinValue;
                  // FindHeader returns -1 when no header with this name exists in the empty
                  // namespace. The firmguid, loginname, accountnumber, userguid and KeyGuid
                  // headers are required, and any one that is missing ends the lookup with
                  // UnrecognizedUserException.
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("firmguid", "");
                  if (iheaderIndx == -1)
                     throw new UnrecognizedUserException();
                  samlClaimSet.Add("firmguid", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  //LoginName
                  iheaderIndx = Int32.MinValue;
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("loginname", "");
                  if (iheaderIndx == -1)
                     throw new UnrecognizedUserException();
                  samlClaimSet.Add("loginname", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  //AccountNumber
                  iheaderIndx = Int32.MinValue;
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("accountnumber", "");
                  if (iheaderIndx == -1)
                     throw new UnrecognizedUserException();
                  samlClaimSet.Add("accountnumber", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  //UserId
                  iheaderIndx = Int32.MinValue;
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("userguid", "");
                  if (iheaderIndx == -1)
                     throw new UnrecognizedUserException();
                  samlClaimSet.Add("userguid", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  // Session GUID
                  iheaderIndx = Int32.MinValue;
                  // The sessionguid header, like AuthenticationMode and AdfsPilotMode below, is
                  // optional and is left out of the claim set when absent.
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("sessionguid", "");
                  if (iheaderIndx >= 0)
                     samlClaimSet.Add("sessionguid", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));


                  //Firm keyed in during Login
                  iheaderIndx = Int32.MinValue;
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("KeyGuid", "");
                  if (iheaderIndx == -1)
                     throw new UnrecognizedUserException();
                  samlClaimSet.Add("KeyGuid", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  iheaderIndx = Int32.MinValue;
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("AuthenticationMode", "");
                  if (iheaderIndx >= 0)
                     samlClaimSet.Add("AuthenticationMode", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  iheaderIndx = Int32.MinValue;
                  iheaderIndx = OperationContext.Current.IncomingMessageHeaders.FindHeader("AdfsPilotMode", "");
                  if( iheaderIndx >= 0 )
                     samlClaimSet.Add("AdfsPilotMode", OperationContext.Current.IncomingMessageHeaders.GetHeader<string>(iheaderIndx));

                  // Every claim value is stored as a string, so readers must call Claims<string>.
                  // The loginname claim becomes the identity's name.
                  PfxIdentity identity = new PfxUserIdentity(samlClaimSet);
                  String[] strRoles = new string[0];
                  // No PermissionChecker or LicenseChecker is assigned to this principal. Its
                  // permission checks therefore throw InvalidOperationException, and its license
                  // queries return false, 0 or null. The principal is not stored anywhere, so each
                  // read of CurrentUser in a service call parses the headers again.
                  oPfxPrincipal = new RealPfxPrincipal(identity, strRoles);
                  return new RealPfxUser(oPfxPrincipal);

               }

               // Reached when there is neither a PfxPrincipal nor a WCF operation context.
               throw new UnrecognizedUserException();
            }

            return new RealPfxUser(oPfxPrincipal);            
         }
      }
   }
}
