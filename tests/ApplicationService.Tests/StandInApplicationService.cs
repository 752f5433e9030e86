// Stand-in for the OSD application service (the server side of ApplicationService.IApplicationService), which is
// not here. It keeps its data in memory and is hosted by the tests on a free 127.0.0.1 port with basicHttpBinding.
// Secured operations accept only the secureAuth token they were given; NewReleaseNotification only its release key.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Melrilix.Prosystemfx.Osd.Common;
using Melrilix.Prosystemfx.Osd.DataContracts;

namespace ApplicationService.Tests
{
    /// <summary>
    /// Single instance mode lets ServiceHost be built from this very object, so the tests and the
    /// service share its lists. Single concurrency runs one call at a time on those lists.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class StandInApplicationService : IApplicationService
    {
        /// <summary>
        /// Maps each secureAuth token to its account number. Tests fill this and the other public
        /// lists before hosting the service and read them back after the calls.
        /// </summary>
        public readonly Dictionary<string, int> AccountsByToken = new Dictionary<string, int>();
        public readonly List<AccountApplications> Accounts = new List<AccountApplications>();
        public readonly List<Application> Applications = new List<Application>();
        public readonly List<EmailDetail> Emails = new List<EmailDetail>();
        public readonly List<ReleaseVersion> Releases = new List<ReleaseVersion>();
        public string ReleaseKey = "release-key";

        /// <summary>
        /// Looks up the request's custom header in AccountsByToken and returns the account number,
        /// or throws an InvalidSecureAuth validation fault. Secured operations call it first even
        /// when they ignore the number, so a bad token fails before any data is read or changed.
        /// </summary>
        private int Account()
        {
            int account;
            if (!AccountsByToken.TryGetValue(Utilities.GetCustomHeader(), out account))
                throw Utilities.GetValidationfault("InvalidSecureAuth", "secureAuth is not valid.");
            return account;
        }

        public AccountApplications GetTaxAccountApplications(int accountID)
        {
            // The account number alone picks the first matching account, or null if none matches.
            return Accounts.FirstOrDefault(a => a.AccountID == accountID);
        }

        public List<Application> GetApplicationVersionDetails()
        {
            Account();
            return Applications;
        }

        public List<Application> GetApplications()
        {
            Account();
            // Returns new Application objects that hold only the id, name and license years, so
            // callers get none of the stored versions; GetApplicationVersionDetails returns the
            // stored objects.
            return Applications.Select(a => new Application { AppID = a.AppID, AppName = a.AppName, LicenseYears = a.LicenseYears }).ToList();
        }

        public List<ApplicationVersion> GetApplicationVersions(string appID)
        {
            Account();
            Application app = Applications.FirstOrDefault(a => a.AppID == appID);
            if (app == null)
                throw Utilities.GetValidationfault("UnknownApplication", "No application " + appID + ".");
            return app.ApplicationVersionList;
        }

        public void SaveApplicationVersion(ApplicationVersion appVersion)
        {
            // Goes through GetApplicationVersions for the token check and the UnknownApplication
            // fault, then edits the stored list in place. Any version with the same AppVersionID
            // is removed first, so the saved one ends up last: resaving version 1 of [1, 2] gives
            // [2, 1].
            List<ApplicationVersion> versions = GetApplicationVersions(appVersion.AppID);
            versions.RemoveAll(v => v.AppVersionID == appVersion.AppVersionID);
            versions.Add(appVersion);
        }

        public void DeleteApplicationVersion(int AppVersionID)
        {
            Account();
            // RemoveAll runs on every application and Sum adds up their counts, so an id found in
            // several applications is removed from all of them, and a total of zero means it
            // existed nowhere.
            if (Applications.Sum(a => a.ApplicationVersionList.RemoveAll(v => v.AppVersionID == AppVersionID)) == 0)
                throw Utilities.GetValidationfault("UnknownVersion", "No version " + AppVersionID + ".");
        }

        public AccountApplications GetAccountApplications()
        {
            int account = Account();
            return Accounts.FirstOrDefault(a => a.AccountID == account);
        }

        public void NewReleaseNotification(ReleaseVersion releaseVersion)
        {
            if (Utilities.GetReleaseNotificationKey() != ReleaseKey)
                throw Utilities.GetValidationfault("InvalidReleaseKey", "The release notification key is not valid.");
            Releases.Add(releaseVersion);
        }

        public List<EmailDetail> GetBatchEmails(EmailSearchParameter parameter)
        {
            int account = Account();
            // An e-mail must belong both to the caller's account and to the searched account and
            // must match the e-mail type. A null StatusFlag or OSDApplID in the search matches any
            // value.
            return Emails.Where(e => e.AccountID == account && e.AccountID == parameter.AccountID && e.OSDEmailTypeID == parameter.OSDEmailTypeID
                && (parameter.StatusFlag == null || e.StatusFlag == parameter.StatusFlag)
                && (parameter.OSDApplID == null || e.OSDApplID == parameter.OSDApplID)).ToList();
        }

        public EmailDetail GetEmailDetails(int OSDEmailID)
        {
            Account();
            return Emails.FirstOrDefault(e => e.OSDEmailID == OSDEmailID);
        }

        public bool ReProcessEmailMaster(int OSDEmailMasterID)
        {
            Account();
            List<EmailDetail> emails = Emails.Where(e => e.OSDEmailMasterID == OSDEmailMasterID).ToList();
            emails.ForEach(e => e.StatusFlag = PfxProcessStatuses.ReProcess.toXmlValue());
            return emails.Count > 0;
        }

        public bool ReSubmitEmail(int OSDEmailID)
        {
            Account();
            EmailDetail email = GetEmailDetails(OSDEmailID);
            // Only an e-mail in the Error state moves to Queued. An unknown id or any other state
            // returns false and changes nothing.
            if (email == null || email.StatusFlag != PfxProcessStatuses.Error.toXmlValue())
                return false;
            email.StatusFlag = PfxProcessStatuses.Queued.toXmlValue();
            return true;
        }

        /// <summary>Hosts the service on a free 127.0.0.1 port and returns its address.</summary>
        public ServiceHost Open(out string address)
        {
            // Port 0 asks the system for a free port. The listener is then stopped to release that
            // port before the ServiceHost listens on it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            address = "http://127.0.0.1:" + port + "/ApplicationService";
            var host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IApplicationService), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }
    }
}
