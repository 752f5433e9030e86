using System;
using System.Configuration;
using System.Net;
using System.ServiceModel;
using System.Windows.Forms;


namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// Class to handle the Proxy Authentication
    /// </summary>
    /// <remarks>Method IsProxyChangesConfigured has been added.</remarks>
    public class ProxyCredentialsPrompt
    {
        /// <summary>
        /// Shared by every call in the process. Both outcomes of a credential check set it back to
        /// 0.
        /// </summary>
        private static int numberOfAttempts;
        /// <summary>
        /// Used both to open the dialog and to delete the stored credential, so this one constant
        /// keeps the two in step.
        /// </summary>
        private const string PROXY_NAME = "*.vendorportal.example";
        private const string CREDENTIAL_DIALOG_MESSAGE = "You are using a proxy server which requires authentication.  Please enter your proxy credentials.";

      // Method to call the credentials Manager Dialog to ask for proxy credentials
        private static bool IsProxyChangesConfigured()
        {
            string username = string.Empty;
            string password = string.Empty;
            string userPart = string.Empty;
            string domainPart = string.Empty;
            var credentialsDialog = new CredentialsDialog(PROXY_NAME)
            {
                Caption = IUManagerFields.IUM_ApplicationTitle,
                Message = CREDENTIAL_DIALOG_MESSAGE,
                Persist = true,
                SaveChecked = true
            };
            if (numberOfAttempts >= 1)
            {
                LogHelper.LogHelperInstance.WriteAuditLog("ProxyCredentialsPrompt.IsProxyChangesConfigured",
                    "Failed to connect MELRILIX server with the given credentials. So Prompting again");
                credentialsDialog.AlwaysDisplay = true;
            }
            // Any result other than OK skips the check entirely and returns false.
            if (credentialsDialog.Show() == DialogResult.OK)
            {
                username = credentialsDialog.Name;
                password = credentialsDialog.Password;
                bool connect = false;
                CREDUI.ParseUserName(username, ref userPart, ref domainPart);
                if (IsUrlAccessible(userPart, domainPart, username, password))
                {
                    numberOfAttempts = 0;
                    connect = true;
                }
                else
                {
                    numberOfAttempts++;
                    // The counter is at least 1 right after the increment. So a single failed
                    // check is enough to show the error, reset the counter and delete the stored
                    // credential.
                    if (numberOfAttempts >= 1)
                    {
                        MessageBox.Show("The proxy credentials you entered is either invalid or may have expired. Enter a valid username and password or contact your system administrator.",
"ProSystem fx Install and Update Manager (SaaS)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        numberOfAttempts = 0;
                        LogHelper.LogHelperInstance.WriteAuditLog("ProxyCredentialsPrompt.IsProxyChangesConfigured",
                         "Deleted the proxy credentials after 1 invalid attempt");
                        CREDUI.CredDelete(PROXY_NAME, CREDUI.CRED_TYPE.GENERIC, 0);
                    }
                }
                credentialsDialog.Confirm(connect);
                // Returns true whenever OK was pressed, whether the check passed or not.
                return true;
            }
            LogHelper.LogHelperInstance.WriteAuditLog("ProxyCredentialsPrompt.IsProxyChangesConfigured",
                                                  "Cancel button clicked on the Credentails Manager Dialog");
            return false;
        }

        // Method to call the MELRILIX Url for accesibility
        private static bool IsUrlAccessible(string userPart, string domainPart, string username, string password)
        {
            bool accessible = false;
            try
            {
                // Credentials go onto the process-wide default proxy. Later requests through it
                // use them, and they remain set even when this check fails.
                IWebProxy wp = WebRequest.DefaultWebProxy;
                // Without a domain part the whole entered name is sent as the user name. Otherwise
                // user and domain are passed separately.
                if (domainPart.Length == 0)
                {
                    wp.Credentials = new NetworkCredential(username, password);
                }
                else
                {
                    wp.Credentials = new NetworkCredential(userPart, password, domainPart);
                }

                string melrilixUrl = ConfigurationManager.AppSettings["RepositoryCloudUrl"];
                // GetResponse throws on a failing status such as 407. That lands in the catch and
                // leaves the result false. A missing RepositoryCloudUrl setting also gives false,
                // without any request being made.
                WebResponse response = null;
                if (!string.IsNullOrEmpty(melrilixUrl) && (response = WebRequest.Create(melrilixUrl).GetResponse()) != null)
                {
                    response.Close();
                    LogHelper.LogHelperInstance.WriteAuditLog("ProxyCredentialsPrompt.IsUrlAccessible", "Able to access MELRILIX url with the proxy credentials");
                    accessible = true;
                }
            }
            catch (Exception exc)
            {
                LogHelper.LogHelperInstance.WriteErrorLog("ProxyCredentialsPrompt.IsUrlAccessible", exc.ToString());
            }
            return accessible;
        }

        /// <summary>
        /// Attempts to deal with the ProxyAuthenticationRequired status by
        /// clearing any cached credentials and showing a credential prompt.
        /// </summary>
        /// <param name="webException">The web exception instance encountered when trying to communicate with the service..</param>
        /// <returns>True if credentials are refreshed.  False if there was a different error or the user canceled the prompt.</returns>
        public static bool TryProxyAuthentication(WebException webException)
        {
            // Sanity check...should never happen
            if (webException == null)
                return false;
            var httpWebResponse = webException.Response as HttpWebResponse;
            // A failure that has no HTTP response, such as a timeout or a name that cannot be
            // resolved, is not treated as a proxy problem.
            if (httpWebResponse == null)
                return false;

            if (HttpStatusCode.ProxyAuthenticationRequired == httpWebResponse.StatusCode)
            {
                return IsProxyChangesConfigured();
            }
            return false;
        }

        /// <summary>
        /// Attempts to deal with the ProxyAuthenticationRequired status by
        /// clearing any cached credentials and showing a credential prompt.
        /// </summary>
        /// <param name="exception">The communication exception instance encountered when trying to communicate with the service..</param>
        /// <returns>True if credentials are refreshed.  False if there was a different error or the user canceled the prompt.</returns>
        public static bool TryProxyAuthentication(CommunicationException exception)
        {
            // A null exception throws NullReferenceException here. An inner exception that is not
            // a WebException becomes null and yields false.
            return TryProxyAuthentication(exception.InnerException as WebException);
        }

        /// <summary>
        ///    Sets the credentials for proxy authentication.
        /// </summary>
        /// <param name="exception">The communication exception instance encountered when trying to communicate with the service..</param>
        /// <returns>A boolean value that determines proxy credentials has been created.</returns>
        /// <remarks>Method Created.</remarks>
        public static bool PromptProxyAuthentication(CommunicationException exception)
        {
           // Unlike TryProxyAuthentication, this does not check the status code: any non-null
           // exception opens the prompt.
           return (exception != null) && IsProxyChangesConfigured();
        }
    }
}
