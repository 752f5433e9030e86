/*
 * Tests client services that keep state: the past-updates history, the XML form of the sync
 * history list, licence eligibility by application id and year, and the run-as credential file in
 * machine isolated storage. The history file persists across runs, so its test counts only the
 * entries it adds. The credential test deletes the file it created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using System.Text;
using Melrilix.Pfx.NGDeploy.Client.Common;
using Melrilix.Pfx.NGDeploy.Client.Common.ClientService;
using Melrilix.Pfx.NGDeploy.Client.Enitities;
using Melrilix.Pfx.NgDeploy.Client.OPServerCommon;
using Melrilix.Prosystemfx.Osd.DataContracts;
using Xunit;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Tests
{
    public class ClientServicesTests
    {
        [Fact]
        public void Applied_update_batches_are_kept_in_the_past_updates_history_in_order()
        {
            // The history already on the machine is counted first, so the assertions hold whatever
            // earlier runs left.
            int before = ViewPastUpdatesController.ReadUpdateStatusFile(IUProductInstallType.OpServer).Count;

            ViewPastUpdatesController.WriteIntoUpdateStatusFile(new ProductUpdateOperationBatchInfo { Title = "Tax 2024" }, "User", IUProductInstallType.OpServer);
            ViewPastUpdatesController.WriteIntoUpdateStatusFile(new ProductUpdateOperationBatchInfo { Title = "Engagement" }, "AutoUpdate", IUProductInstallType.OpServer);
            // A null batch is not recorded: three writes add two entries.
            ViewPastUpdatesController.WriteIntoUpdateStatusFile(null, "User", IUProductInstallType.OpServer);

            List<PastUpdateEntry> history = ViewPastUpdatesController.ReadUpdateStatusFile(IUProductInstallType.OpServer);
            Assert.Equal(before + 2, history.Count);
            // New entries are appended after the existing ones, in the order written, each with
            // its source.
            Assert.Equal(new[] { "Tax 2024", "Engagement" }, history.Skip(before).Select(e => e.BatchInfo.Title));
            Assert.Equal(new[] { "User", "AutoUpdate" }, history.Skip(before).Select(e => e.Source));
        }

        [Fact]
        public void A_release_written_to_the_sync_history_keeps_the_date_it_was_written_with()
        {
            // The history file is the SyncDetailList as XmlSerializer writes and reads it.
            var date = new DateTime(2024, 3, 1, 10, 30, 0);
            // The date has no time zone kind; the test checks that XmlSerializer brings back the
            // same value.
            var list = new SyncDetailList { SyncDetailData = new System.Collections.ObjectModel.ObservableCollection<SyncDetail> { new SyncDetail { Release = "Sync 2024", Date = date } } };
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(SyncDetailList));
            var text = new StringWriter();
            serializer.Serialize(text, list);

            var read = (SyncDetailList)serializer.Deserialize(new StringReader(text.ToString()));
            Assert.Equal(date, read.SyncDetailData.Single().Date);
        }

        [Fact]
        public void A_tax_product_is_eligible_only_for_the_licensed_years_of_its_application()
        {
            var gfx = new GFXService();
            var tax = new SystemProductInfo { ShortName = "Tax", Year = "2024", LicenseCodes = new List<string> { "12" } };
            var engagement = new SystemProductInfo { ShortName = "Engagement", Year = "2024", LicenseCodes = new List<string> { "31" } };

            // With no product list, no product is eligible and no code is licensed.
            gfx.GFXProductList = null;
            Assert.False(gfx.IsEligible(tax));
            Assert.False(gfx.IsLicensed("12"));

            // Products match applications by licence code to AppID. Tax's year is not among 2022
            // and 2023, so it is not eligible. Engagement's application has an empty year list,
            // yet it is eligible.
            gfx.GFXProductList = new List<Application> { new Application { AppID = "12", LicenseYears = new List<int> { 2022, 2023 } }, new Application { AppID = "31", LicenseYears = new List<int>() } };
            Assert.False(gfx.IsEligible(tax));
            Assert.True(gfx.IsEligible(engagement));
            Assert.True(gfx.IsLicensed("31"));
            Assert.False(gfx.IsLicensed("99"));

            // Adding the year to the same list makes Tax eligible, so the list is read on each
            // call.
            gfx.GFXProductList[0].LicenseYears.Add(2024);
            Assert.True(gfx.IsEligible(tax));
        }

        [Fact]
        public void Captured_run_as_credentials_are_read_back_and_the_password_is_not_stored_in_plain_encoding()
        {
            var runAs = new RunAs.RunAs();
            Assert.True(runAs.CaptureCredential("installer", "Autumn-2024", "OFFICE"));
            // The store is opened with the Url of the RunAs assembly's code base as its evidence.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Machine | IsolatedStorageScope.Assembly, null, new Url(typeof(RunAs.RunAs).Assembly.CodeBase)))
            {
                try
                {
                    // Read back as domain, user and password joined by backslashes.
                    Assert.Equal("OFFICE\\installer\\Autumn-2024", runAs.GetUserIdAndDomain());
                    string stored;
                    using (var reader = new StreamReader(store.OpenFile("PrivilegeUser.dat", FileMode.Open)))
                        stored = reader.ReadLine();
                    // The stored line must not contain the Base64 of the password's UTF-16 bytes.
                    Assert.DoesNotContain(Convert.ToBase64String(Encoding.Unicode.GetBytes("Autumn-2024")), stored);

                    // Shorter credentials replace the whole file.
                    Assert.True(runAs.CaptureCredential("me", "Pw-1", ""));
                    using (var reader = new StreamReader(store.OpenFile("PrivilegeUser.dat", FileMode.Open)))
                        Assert.Single(reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                }
                finally
                {
                    // Deleted in finally, so the credential file does not outlive a failed
                    // assertion.
                    store.DeleteFile("PrivilegeUser.dat");
                }
            }
        }

    }
}
