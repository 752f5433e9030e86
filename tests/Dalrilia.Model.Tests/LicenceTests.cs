/*
 * Checks that, with no licence installed, the start-up checks throw and the capability queries
 * shown answer no or none.
 */
using System;
using System.Linq;
using Dalrilia.Common;
using Dalrilia.Model;
using Xunit;

namespace Dalrilia.Model.Tests
{
    /// <summary>No licence is installed here: the start-up check refuses and the caps stay closed.</summary>
    public class LicenceTests
    {
        [Fact]
        public void CheckLicense_WithoutLicence_Refuses()
        {
            Assert.Throws<UnauthorizedAccessException>(() => SoftwareMaintenance.CheckLicense());
            Assert.Throws<UnauthorizedAccessException>(() => SoftwareMaintenance.Licensing());
        }

        [Fact]
        public void Caps_WithoutLicence_AllowNoUserForecastOrIntegration()
        {
            // Adding users and creating forecasts are both refused, and neither a network licence
            // nor the user admin add-on is reported.
            Assert.False(SoftwareMaintenance.CanAddUser());
            Assert.False(SoftwareMaintenance.CanNewForecast(NodeType.StandardForecast));
            Assert.False(SoftwareMaintenance.IsNetworkLicense);
            Assert.False(SoftwareMaintenance.hasUserAdminAddOn);
            // The only integration type reported is None.
            Assert.Equal(new[] { SoftwareIntegrationType.None }, SoftwareMaintenance.SoftwareIntegrationTypes.ToArray());
        }
    }
}
