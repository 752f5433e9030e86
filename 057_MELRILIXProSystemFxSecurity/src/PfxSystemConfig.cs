using System;
using System.Globalization;

namespace Melrilix.ProSystemFx.Security
{
   /// <summary>
   ///An object that contains all the system configuration data.
   /// </summary>
   public class PfxSystemConfig
   {
      /// <summary>
      /// Gets or sets the system's IP address.
      /// </summary>
      /// <value>The IP address.</value>
      public string IPAddress { get; set; }

      /// <summary>
      /// Gets or sets the system's MAC address.
      /// </summary>
      /// <value>The MAC address.</value>
      public string MACAddress { get; set; }

      /// <summary>
      /// Gets or sets the application ID.
      /// </summary>
      /// <value>The application ID.</value>
      public int ApplicationID { get; set; }

      /// <summary>
      /// Initializes a new instance of the <see cref="PfxSystemConfig"/> class.
      /// </summary>
      /// <param name="appArgs">The application args.</param>
      public PfxSystemConfig(string appArgs)
      {
         // A null or empty argument leaves ApplicationID at 0, and so does any name not listed
         // below.
         if (!string.IsNullOrEmpty(appArgs))
         {
            // Input is upper-cased before matching, so any casing of these names matches as long
            // as the current culture maps it to these letters.
            switch (appArgs.ToUpper(CultureInfo.CurrentCulture))
            {
               // These two names deliberately share id 1. Every other name maps to its own id from
               // 2 to 15.
               case "DASHBOARDPROFILE":
               case "PSISILENTLOGIN":
                  ApplicationID = 1;
                  break;
               case "TAXMANAGERPROFILE":
                  ApplicationID = 2;
                  break;
               case "PRODPROCPROFILE":
                  ApplicationID = 3;
                  break;
               case "TIMEENTRYPROFILE":
                  ApplicationID = 4;
                  break;
               case "TIMEENTRYTIMERPROFILE":
                  ApplicationID = 5;
                  break;
               case "BILLINGPROFILE":
                  ApplicationID = 6;
                  break;
               case "ARPROFILE":
                  ApplicationID = 7;
                  break;
               case "STATEMENTPROFILE":
                  ApplicationID = 8;
                  break;
               case "DOCUMENTCENTRALPROFILE":
                  ApplicationID = 9;
                  break;
               case "WORKFLOWPROFILE":
                  ApplicationID = 10;
                  break;
               case "REPORTMANAGERPROFILE":
                  ApplicationID = 11;
                  break;
               case "LOCKRECONCILIATIONDATEPROFILE":
                  ApplicationID = 12;
                  break;
               case "CONFIGURENOTIFICATIONSPROFILE":
                  ApplicationID = 13;
                  break;
               case "UTILITIESPROFILE":
                  ApplicationID = 14;
                  break;
               case "ACTIVEDIRECTORYPROFILE":
                  ApplicationID = 15;
                  break;
            }
         }
      }
   }
}
