/*
 * Checks how LicensingHelper.IsFeatureEnabled reads feature settings from a WCF service hosted on
 * 127.0.0.1. IFeatureSettings declares only the one operation, with the contract name, namespace
 * and action it must answer to. FeatureSettings returns the same fixed rows on each call. The test
 * registers the CommonService contracts, then opens a DocumentService and the service host in
 * using blocks, so both are closed when it ends. It then asks for one feature code after another,
 * checking the errors handed to the UI service before and after the malformed accounts list.
 */
using System;
using System.ServiceModel;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using MELRILIX.Pfx.MDS.DataContracts;
using Xunit;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel.Tests
{
    /// <summary>009's common service on 127.0.0.1, as far as the feature check calls it (its contract's name, namespace and action).</summary>
    [ServiceContract(Name = "CommonService", Namespace = "http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService")]
    public interface IFeatureSettings
    {
        /// <summary>
        /// WCF dispatches on the SOAP action, so a request reaches this method only if its action
        /// equals this string. The reply is sent with ReplyAction.
        /// </summary>
        [OperationContract(Action = "GetAllFeatureSettings", ReplyAction = "http://services.melrilix.com/ProSystemfx/MDS/2011/04/29/CommonService/CommonService/GetAllFeatureSettingsResponse")]
        FeatureCollection GetAllFeatureSettings();
    }

    /// <summary>
    /// ServiceHost is built below from a service object, which WCF accepts only when the instance
    /// mode is Single.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FeatureSettings : IFeatureSettings
    {
        public FeatureCollection GetAllFeatureSettings()
        {
            // ON has its all-years (9999) row with Status false and is expected on. OFF has a 9999
            // row with Status true and is expected off, despite its 2026 row. BETA and BETA_OTHERS
            // differ only by 42 in Accounts, and only BETA is expected on. BETA_BAD_LIST's "7,
            // ,42" has a blank entry.
            return new FeatureCollection
            {
                new Feature { FeatureCode = "ON", TaxYear = 9999, FeatureValue = "1", Status = false },
                new Feature { FeatureCode = "OFF", TaxYear = 9999, FeatureValue = "1", Status = true },
                new Feature { FeatureCode = "OFF", TaxYear = 2026, FeatureValue = "1", Status = false },
                new Feature { FeatureCode = "BETA", TaxYear = 9999, Status = true, IsAvailableforBetaTesting = true, Accounts = "7,42" },
                new Feature { FeatureCode = "BETA_OTHERS", TaxYear = 9999, Status = true, IsAvailableforBetaTesting = true, Accounts = "7" },
                new Feature { FeatureCode = "BETA_BAD_LIST", TaxYear = 9999, Status = true, IsAvailableforBetaTesting = true, Accounts = "7, ,42" },
            };
        }
    }

    [Collection("Document modules")]
    public class LibraryTests
    {
        [Fact]
        public void AFeatureIsOnWithoutAnAllYearsSettingWithAValueNotSwitchedOnOrForABetaAccountOfTheUser()
        {
            // The CommonService type's contracts are registered before any call reaches the hosted
            // service.
            Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests.MonoWcfContracts.Register(typeof(MELRILIX.Pfx.MDS.Service.Common.CommonService));
            using (new DocumentService())
            using (var host = new ServiceHost(new FeatureSettings()))
            {
                // The endpoint address is fixed, so only one such host can listen at a time.
                host.AddServiceEndpoint(typeof(IFeatureSettings), new BasicHttpBinding(), "http://127.0.0.1:48613/common");
                host.Open();
                var ui = new UiService();
                var licensing = new LicensingHelper();
                // An empty code is expected off. "UNSET" has no row at all and is expected on.
                Assert.False(licensing.IsFeatureEnabled("", ui));
                Assert.True(licensing.IsFeatureEnabled("UNSET", ui));
                Assert.True(licensing.IsFeatureEnabled("ON", ui));
                Assert.False(licensing.IsFeatureEnabled("OFF", ui));
                Assert.True(licensing.IsFeatureEnabled("BETA", ui));
                Assert.False(licensing.IsFeatureEnabled("BETA_OTHERS", ui));
                // Errors is checked before BETA_BAD_LIST is asked for, so the single
                // FormatException that follows can only come from its accounts list. The feature
                // is then reported off rather than the error being thrown.
                Assert.Empty(ui.Errors);
                Assert.False(licensing.IsFeatureEnabled("BETA_BAD_LIST", ui));
                Assert.IsType<FormatException>(Assert.Single(ui.Errors));
            }
        }
    }
}
