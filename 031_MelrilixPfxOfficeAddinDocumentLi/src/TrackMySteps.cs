/*
 * Stops user activity tracking and passes support email text to the tracker. The parameterless
 * EndTracking passes false to the overload. The overload reads the recipient, subject and body
 * from the supportemail element of the ActivityTracker_Content resource XML. It fills placeholders
 * with values from LoginInfo and FirmContact, then hands the results and the shutdown flag to
 * StopTracking.
 */
using System;
using System.Xml.Linq;
using MELRILIX.Document.UI.Common.UIClasses;
using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Tracker;
using Melrilix.Pfx.OfficeAddin.Document.Library.Properties;

namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    /// <summary>
    /// helper class that starts and stops the tracking.
    /// </summary>
    public class TrackMySteps
    {
        /// <summary>
        /// end the tarcking session
        /// </summary>
        public static void EndTracking()
        {
            EndTracking(false);
        }
        /// <summary>
        /// end the tarcking session
        /// </summary>
        /// <param name="fromOutlookShutdown">true if it was called from OL shutdown</param>
        public static void EndTracking(bool fromOutlookShutdown)
        {
            // The XML is parsed again on every call; if the supportemail, to, subject or content
            // element is missing, the Element(...).Value chain below throws
            // NullReferenceException.
            XDocument activityTrackerConfigurationDoc = XDocument.Parse(Resources.ActivityTracker_Content);
            FirmContact firmInfo = FirmContact.GetFirmContact();
            XElement supportEmailContent = activityTrackerConfigurationDoc.Root.Element("supportemail");
            string emailRecipient = supportEmailContent.Element("to").Value.Trim();
            string supportSubject = supportEmailContent.Element("subject").Value.Trim();
            string supportMessageFormat = supportEmailContent.Element("content").Value.Trim();
            // Only the UserName and PluginName tokens are filled in the subject, and PluginName is
            // always "Document"; any other tokens in the subject stay as literal text.
            supportSubject = supportSubject.Replace("{{UserName}}", LoginInfo.Instance.UserName).Replace("{{PluginName}}", "Document");
            // Replace swaps every occurrence of each token, and ContactName and ContactTelephone
            // become empty, so those tokens simply disappear from the body.
            supportMessageFormat = supportMessageFormat.Replace("{{FirmName}}", firmInfo.FirmName)            
            .Replace("{{ContactName}}", string.Empty)
            .Replace("{{ContactTelephone}}", string.Empty)
            .Replace("{{UserTelephone}}", firmInfo.StaffPhone)
            .Replace("{{UserName}}", LoginInfo.Instance.UserName)
            .Replace("{{UserEmail}}", firmInfo.StaffEmail)
            .Replace("{{StaffID}}", firmInfo.StaffID);
            // The shutdown flag is passed through unchanged from the caller.
            UserActivityTracker<IDocumentActivityTracker>.StopTracking(emailRecipient, supportSubject, supportMessageFormat, fromOutlookShutdown);
            
        }
    }
}
