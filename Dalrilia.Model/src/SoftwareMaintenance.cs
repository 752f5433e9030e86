namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    public static partial class SoftwareMaintenance
    {
        public static dynamic CanAddUser(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic CanNewForecast(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic DemoExpiryDate { get; set; }

        public static bool HasContractRetentions { get; set; }

        public static bool HasThirdPartyViews { get; set; }

        public static bool IsDemoVersion { get; set; }

        public static bool IsNetworkLicense { get; set; }

        public static dynamic Licensing(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic LongVersion { get; set; }

        public static dynamic ProductName { get; set; }

        public static dynamic SoftwareIntegrationTypes { get; set; }

        public static dynamic UpdateDalrilia(params object[] args)
        {
            throw new NotImplementedException();
        }

        public static dynamic hasUserAdminAddOn { get; set; }
    }
}
