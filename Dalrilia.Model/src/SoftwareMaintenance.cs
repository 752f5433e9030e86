namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// The licence in force and what it allows: demo expiry, the user and forecast caps, the
    /// network licence, the add-ons and the accounting systems. The licence comes from the
    /// product's licence server, which is not here: no licence is installed, so CheckLicense
    /// refuses and every cap is closed.
    /// </summary>
    public static class SoftwareMaintenance
    {
        /// <summary>The licence in force; null while none has been granted.</summary>
        private static Licence licence;

        public static string ProductName
        {
            get { return "Dalrilia"; }
        }

        public static string LongVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public static bool IsDemoVersion
        {
            get { return licence != null && licence.IsDemo; }
        }

        public static DateTime DemoExpiryDate
        {
            get { return licence == null ? DateTime.MinValue : licence.DemoExpiryDate; }
        }

        public static bool IsNetworkLicense
        {
            get { return licence != null && licence.IsNetwork; }
        }

        public static bool hasUserAdminAddOn
        {
            get { return licence != null && licence.UserAdminAddOn; }
        }

        public static bool HasContractRetentions
        {
            get { return licence != null && licence.ContractRetentions; }
        }

        public static bool HasThirdPartyViews
        {
            get { return licence != null && licence.ThirdPartyViews; }
        }

        /// <summary>The accounting systems the licence allows; None alone without a licence.</summary>
        public static IEnumerable<SoftwareIntegrationType> SoftwareIntegrationTypes
        {
            get
            {
                yield return SoftwareIntegrationType.None;
                if (licence != null)
                {
                    foreach (SoftwareIntegrationType type in licence.Integrations)
                    {
                        yield return type;
                    }
                }
            }
        }

        /// <summary>Throws unless a licence is in force and, for a demo, not expired.</summary>
        public static void CheckLicense()
        {
            if (licence == null)
            {
                throw new UnauthorizedAccessException("No Dalrilia licence is installed on this computer. Please contact Dalrilia sales to licence the product.");
            }

            if (licence.IsDemo && DateTime.Today > licence.DemoExpiryDate)
            {
                throw new UnauthorizedAccessException("This Demo version expired on " + licence.DemoExpiryDate.ToShortDateString() + ".");
            }
        }

        /// <summary>Whether the licence allows one more user than the database holds.</summary>
        public static bool CanAddUser()
        {
            return licence != null && ForecastTreeRoot.UserCollection.Count < licence.MaxUsers;
        }

        /// <summary>Whether the licence allows one more forecast or consolidation of this kind.</summary>
        public static bool CanNewForecast(NodeType nodeType)
        {
            if (licence == null)
            {
                return false;
            }

            int forecasts = DalriliaDb.GetForecastList(UserMaintenance.CurrentUser.NodeId).Count;
            return forecasts < (nodeType == NodeType.Consolidation ? licence.MaxConsolidations : licence.MaxForecasts);
        }

        /// <summary>Asks the licence server for a licence; the server is not here, so none is granted.</summary>
        public static void Licensing()
        {
            CheckLicense();
        }

        /// <summary>
        /// Looks for a newer version: -1 when up to date, -2 when one is available and not to be
        /// installed, 1 once installed. Updates come with the licence, so none is offered here.
        /// </summary>
        public static int UpdateDalrilia(bool showVersionUpToDate, bool install)
        {
            CheckLicense();
            return -1;
        }

        /// <summary>Connects to the database (at the start, the one the settings name) and makes sure it holds the system data it needs.</summary>
        public static void Seed()
        {
            DalriliaDb.Init();
            if (DalriliaDb.IsValid)
            {
                DalriliaDb.Seed();
            }
        }

        /// <summary>What a licence grants.</summary>
        private sealed class Licence
        {
            public bool IsDemo;
            public DateTime DemoExpiryDate;
            public bool IsNetwork;
            public bool UserAdminAddOn;
            public bool ContractRetentions;
            public bool ThirdPartyViews;
            public int MaxUsers;
            public int MaxForecasts;
            public int MaxConsolidations;
            public List<SoftwareIntegrationType> Integrations = new List<SoftwareIntegrationType>();
        }
    }
}
