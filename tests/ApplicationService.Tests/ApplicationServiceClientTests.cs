/*
 * Tests ApplicationServiceClient against an in-memory StandInApplicationService hosted over
 * basicHttpBinding on a local port. xUnit builds a new class instance for each test, so the
 * constructor seeds one account, one application with version 1.0 and three e-mails, then hosts
 * the service, and Dispose closes the host afterwards. Each test calls through a client whose
 * secureAuth token picks the account. The results show how tokens, data and validation faults
 * cross the wire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Melrilix.Prosystemfx.Osd.Common.Faults;
using Melrilix.Prosystemfx.Osd.DataContracts;
using Xunit;

namespace ApplicationService.Tests
{
    public class ApplicationServiceClientTests : IDisposable
    {
        const string Endpoint = "BasicHttpBinding_IApplicationService";
        readonly StandInApplicationService service = new StandInApplicationService();
        readonly ServiceHost host;
        readonly string address;

        public ApplicationServiceClientTests()
        {
            // Token-7 maps to account 7, and any other token fails the service's account check.
            service.AccountsByToken["token-7"] = 7;
            var tax = new Application { AppID = "TAX", AppName = "Tax", LicenseYears = new List<int> { 2023 } };
            tax.ApplicationVersionList.Add(new ApplicationVersion { AppID = "TAX", AppVersionID = 1, Year = 2023, Version = "1.0" });
            service.Applications.Add(tax);
            var account = new AccountApplications { AccountID = 7, SAccountID = "0007" };
            account.ApplicationList.Add(tax);
            service.Accounts.Add(account);
            // E-mails 1 and 2 share master 10 and account 7, with status E and F. E-mail 3 belongs
            // to account 8, so searches for account 7 never return it.
            service.Emails.Add(new EmailDetail { OSDEmailID = 1, OSDEmailMasterID = 10, AccountID = 7, OSDApplID = "TAX", OSDEmailTypeID = PfxEmailTypes.RELEASE_NOTI, StatusFlag = "E" });
            service.Emails.Add(new EmailDetail { OSDEmailID = 2, OSDEmailMasterID = 10, AccountID = 7, OSDApplID = "TAX", OSDEmailTypeID = PfxEmailTypes.RELEASE_NOTI, StatusFlag = "F" });
            service.Emails.Add(new EmailDetail { OSDEmailID = 3, OSDEmailMasterID = 11, AccountID = 8, OSDApplID = "TAX", OSDEmailTypeID = PfxEmailTypes.RELEASE_NOTI, StatusFlag = "E" });
            host = service.Open(out address);
        }

        public void Dispose()
        {
            host.Close();
        }

        ApplicationServiceClient Client(string secureAuth = "token-7")
        {
            var client = new ApplicationServiceClient(Endpoint, secureAuth);
            // Points the client at the address that Open returned, since the host's port is chosen
            // again on each run.
            client.Endpoint.Address = new EndpointAddress(address);
            return client;
        }

        [Fact]
        public void AccountApplicationsComeByAccountNumberOrBySecureAuth()
        {
            // This client is built without a token: GetTaxAccountApplications finds the account by
            // its number, and the service checks no token for that call.
            var byNumber = new ApplicationServiceClient(Endpoint);
            byNumber.Endpoint.Address = new EndpointAddress(address);
            AccountApplications tax = byNumber.GetTaxAccountApplications(7);
            Assert.Equal("0007", tax.SAccountID);
            Assert.Equal("1.0", tax.ApplicationList.Single().ApplicationVersionList.Single().Version);

            AccountApplications mine = Client().GetAccountApplications();
            Assert.Equal(7, mine.AccountID);
            Assert.Equal(new List<int> { 2023 }, mine.ApplicationList.Single().LicenseYears);
        }

        [Fact]
        public void ApplicationVersionsAreSavedListedAndDeleted()
        {
            var client = Client();
            Assert.Equal("Tax", client.GetApplications().Single().AppName);
            // Version 2 is new, so nothing is removed and it is added to the end of TAX's list,
            // after 1.0.
            client.SaveApplicationVersion(new ApplicationVersion { AppID = "TAX", AppVersionID = 2, Year = 2024, Version = "2.0", ReleaseType = ReleaseType.Update });

            List<ApplicationVersion> versions = client.GetApplicationVersions("TAX");
            Assert.Equal(new[] { "1.0", "2.0" }, versions.Select(v => v.Version));
            Assert.Equal(ReleaseType.Update, versions[1].ReleaseType);
            Assert.Equal(2, client.GetApplicationVersionDetails().Single().ApplicationVersionList.Count);

            client.DeleteApplicationVersion(1);
            Assert.Equal(2, client.GetApplicationVersions("TAX").Single().AppVersionID);
        }

        [Fact]
        public void FaultsReachTheCallerAsValidationFaults()
        {
            // No version has id 99, so the service's removal count is zero and it throws the
            // UnknownVersion fault, whose detail key arrives on the client side.
            var fault = Assert.Throws<FaultException<ValidationFault>>(() => Client().DeleteApplicationVersion(99));
            Assert.Equal("UnknownVersion", fault.Detail.Details.Single().Key);
            Assert.Throws<FaultException<ValidationFault>>(() => Client("wrong-token").GetApplications());
        }

        [Fact]
        public void BatchEmailsAreSearchedReprocessedAndResubmitted()
        {
            var client = Client();
            // Only e-mail 1 matches account 7, the release-notification type and status E.
            List<EmailDetail> errors = client.GetBatchEmails(new EmailSearchParameter { OSDEmailTypeID = PfxEmailTypes.RELEASE_NOTI, AccountID = 7, StatusFlag = "E" });
            Assert.Equal(1, errors.Single().OSDEmailID);
            Assert.Equal("Error", errors[0].StatusFlagDescription);

            Assert.True(client.ReSubmitEmail(1));
            Assert.Equal("Queued", client.GetEmailDetails(1).StatusFlagDescription);
            // E-mail 2 has status F, not the Error flag, so resubmitting it changes nothing and
            // returns false.
            Assert.False(client.ReSubmitEmail(2));

            Assert.True(client.ReProcessEmailMaster(10));
            Assert.All(client.GetBatchEmails(new EmailSearchParameter { OSDEmailTypeID = PfxEmailTypes.RELEASE_NOTI, AccountID = 7 }), e => Assert.Equal("ReProcess", e.StatusFlagDescription));
            // No e-mail has master 12, so nothing is marked and the call returns false.
            Assert.False(client.ReProcessEmailMaster(12));
        }

        [Fact]
        public void NewReleaseNotificationSendsTheReleaseKey()
        {
            // The release key goes into the same constructor argument as a secureAuth token. The
            // service accepts the call only when the key it reads equals ReleaseKey, so the
            // token-7 call below gets a fault.
            Client(service.ReleaseKey).NewReleaseNotification(new ReleaseVersion { AppID = "TAX", Year = 2024, Version = "2.1" });
            Assert.Equal("2.1", service.Releases.Single().Version);
            Assert.Throws<FaultException<ValidationFault>>(() => Client("token-7").NewReleaseNotification(new ReleaseVersion()));
        }
    }
}
