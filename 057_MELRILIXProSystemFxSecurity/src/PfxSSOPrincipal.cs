using System;
using System.Security.Principal;
using System.Threading;

namespace Melrilix.ProSystemFx.Security
{
   public class PfxSSOPrincipal
   {
      /// <summary>
      /// Gets or sets the security object used to determine the security context.
      /// </summary>
      public static IPrincipal PfxAppDomainPrincipal
      {
         get
         {
            // The app-domain slot "PfxSSOPrincipal" takes priority. The thread principal is used
            // only when that slot is null.
            IPrincipal appDomainPrincipal = (IPrincipal)AppDomain.CurrentDomain.GetData("PfxSSOPrincipal");
            if (appDomainPrincipal == null)
               appDomainPrincipal = Thread.CurrentPrincipal;

            // Reading has a side effect: it overwrites the calling thread's principal with
            // whichever principal was chosen.
            Thread.CurrentPrincipal = appDomainPrincipal;
            return appDomainPrincipal;
         }
         set
         {
            AppDomain.CurrentDomain.SetData("PfxSSOPrincipal", value);
         }
      }

      /// <summary>
      /// Gets the thread's principal if it is a <see cref="PfxPrincipal"/>; otherwise the app domain principal.
      /// </summary>
      /// <value>The principal.</value>
      public static IPrincipal Principal
      {
         get
         {
            // The thread's own principal wins only when it is a PfxPrincipal. Otherwise the
            // app-domain lookup above runs and may replace it.
            IPrincipal currentPrincipal = Thread.CurrentPrincipal as PfxPrincipal;
            if (currentPrincipal != null)
               return Thread.CurrentPrincipal;
            return PfxAppDomainPrincipal;
         }
      }
   }
}
