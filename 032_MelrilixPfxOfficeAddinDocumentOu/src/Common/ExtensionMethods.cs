namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Common
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using MELRILIX.Pfx.Document.Services.AdminService;
    using MELRILIX.Pfx.Document.Services.FileService;
    using MELRILIX.Document.UI.DocumentCentral.Interface;
    using Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor;
    using Melrilix.Pfx.OfficeAddin.Types;
    using MELRILIX.Pfx.TPI.SDK.Client;
    using MELRILIX.Pfx.TPI.SDK.Client.Interfaces;
    using Microsoft.Office.Interop.Outlook;

    using Exception = System.Exception;
    using Process = System.Diagnostics.Process;
    using StringBuilder = System.Text.StringBuilder;

    /// <summary>
    /// ExtensionMethdos
    /// </summary>
    internal static class ExtensionMethods
    {
        #region private fields

        private static readonly List<char> IllegalFileNameChars;

        private static string PR_SENT_REPRESENTING_ENTRYID = @"http://schemas.microsoft.com/mapi/proptag/0x00410102";
        private static string PR_SMTP_ADDRESS = @"http://schemas.microsoft.com/mapi/proptag/0x39FE001E";

        #endregion

        #region constructors

        static ExtensionMethods()
        {
            // ReSharper disable RedundantNameQualifier
            IllegalFileNameChars = new List<char>();
            // Invalid file-name and invalid path characters are both collected, so a character can
            // appear twice in the list; replacing it twice does no harm.
            IllegalFileNameChars.AddRange(System.IO.Path.GetInvalidFileNameChars());
            IllegalFileNameChars.AddRange(System.IO.Path.GetInvalidPathChars());
        }

        #endregion

        /// <summary>
        /// Maps a one-letter entity code to its display text; 'B' and 'U' share the same text and
        /// any unknown letter falls back to the "Other" text.
        /// </summary>
        public static string ToEntityTypeString(this char entityType)
        {
            switch (entityType)
            {
                case 'S':
                    return Melrilix.Document.Ui.Resources.Common.Const_Entity_Staff;
                case 'C':
                    return Melrilix.Document.Ui.Resources.Common.Const_Entity_Client;
                case 'F':
                    return Melrilix.Document.Ui.Resources.Common.Const_Entity_Firm;
                case 'B':
                case 'U':
                    return Melrilix.Document.Ui.Resources.Common.Const_Entity_BU;
                case 'O':
                    return Melrilix.Document.Ui.Resources.Common.Const_Entity_Office;
            }

            return Melrilix.Document.Ui.Resources.Common.Const_Entity_Other;
        }

        /// <summary>
        /// Gets the valid file name.
        /// </summary>
        /// <param name="mailItem">The mailItem.</param>
        /// <returns>The valid file name.</returns>
        public static string GetValidFileNameFromSubjectWithTimeStamp(this MailItem mailItem)
        {
            StringBuilder result = mailItem.GetValidFileNameFromSubject();
            // The timestamp uses the current culture's format, which usually holds ':' and '/';
            // those are replaced with '-' by the loop below, so the suffix must be appended before
            // it.
            result.Append("-").Append(System.DateTime.Now.ToString());

            // All characters not allowed by Windows for file names: \ / : * ? " < > |
            foreach (char badChar in IllegalFileNameChars)
            {
                result = result.Replace(badChar, '-');
            }

            // The extension is added after the replacement, so its dot is never touched.
            result.Append(".msg");

            return result.ToString();
        }

        /// <summary>
        /// Get the valid file name for drag drop
        /// </summary>
        /// <param name="mailItem">The mailItem.</param>
        /// <returns>The valid file name.</returns>
        public static string GetValidFileNameForDragDrop(this MailItem mailItem)
        {
            string result = mailItem.Subject ?? string.Empty;
            // A missing subject is treated as empty, and the first character is only read when
            // the subject is not empty.
            var firstChar = result.Length > 0 ? result[0] : ' ';

            // All characters not allowed by Windows for file names: \ / : * ? " < > |
            foreach (char badChar in IllegalFileNameChars)
            {
                result = result.Replace(badChar, ' ');
            }

            // it is required to replace following characters to white space, otherwise WDM will replace it to white space when create a folder
            result = result.Replace(',', ' ').Replace('.', ' ').Replace('[', ' ').Replace(']', ' ').Replace('=', ' ').Replace(';', ' ');
            // Illegal characters become spaces here, not dashes as in the timestamp variant, so
            // both methods give different names for the same subject.
            result += ".msg";
            return result;
        }

        /// <summary>
        /// Gets the valid file name.
        /// </summary>
        /// <param name="mailItem">The mailItem.</param>
        /// <returns>The valid file name.</returns>
        public static StringBuilder GetValidFileNameFromSubject(this MailItem mailItem)
        {
            StringBuilder result = new StringBuilder();
            if (mailItem.Subject != null)
            {
                result.Append(mailItem.Subject.Trim());

                // Prefixes are removed anywhere in the subject, not only at the start, and only in
                // these exact casings; for example "FW: RE: Budget" becomes "  Budget" with its
                // inner spaces kept.
                result.Replace("FW:", string.Empty)
                    .Replace("Fw:", string.Empty)
                    .Replace("fw:", string.Empty)
                    .Replace("FWD:", string.Empty)
                    .Replace("Fwd:", string.Empty)
                    .Replace("fwd:", string.Empty)
                    .Replace("RE:", string.Empty)
                    .Replace("Re:", string.Empty)
                    .Replace("re:", string.Empty);
            }
            else if (mailItem.SenderName != null)
            {
                // With no subject the sender name is used instead, with "@" written as "(at)";
                // with neither, the result stays empty.
                result.Append(mailItem.SenderName.Replace("@", "(at)"));
            }

            // The name is cut to 64 characters; for example a 100-character subject keeps its
            // first 64, and the timestamp and extension are added after this cut.
            if (result.Length > 64)
            {
                result.Remove(64, result.Length - 64);
            }

            return result;
        }

        /// <summary>
        /// Get folder EntryID for mailItem.
        /// </summary>
        /// <param name="mailItem">The mailItem object.</param>
        /// <returns>Folder's EntryId value.</returns>
        public static string GetParentStoreID(this MailItem mailItem)
        {
            // Parent is not always a folder, for example for an item opened from a file, so null
            // is returned in that case.
            MAPIFolder parentFolder = mailItem.Parent as MAPIFolder;
            if (parentFolder != null)
            {
                return parentFolder.StoreID;
            }

            return null;
        }

        /// <summary>
        /// Gets the sender smtp email address.
        /// </summary>
        /// <param name="mail">The mail.</param>
        /// <returns>The Email Address.</returns>
        public static string GetSenderSmtpEmailAddress(this MailItem mail)
        {
            // Sender email addresses in Exchange are stored as follows:
            // SenderEmailAddress      - the Exchange distinguished name of the sender
            // SenderEmailType         - "EX"
            // Sendername              - the display name of the sender
            // PR_SMTP_ADDRESS         - the SMTP address of the sender
            // PR_SENT_REPRESENTING_ENTRYID - Entry ID which can be resolved to above PR_SMTP_ADDRESS

            // do not use mailItem.SenderEmailAddress if email is from an Exchange
            if (mail.SenderEmailType == "EX")
            {
                // For Exchange senders SenderEmailAddress holds a distinguished name, so the
                // sender entry ID is read and resolved to an address entry to reach the SMTP
                // address.
                string addressEntryId = mail.PropertyAccessor.BinaryToString(mail.PropertyAccessor.GetProperty(ExtensionMethods.PR_SENT_REPRESENTING_ENTRYID));
                AddressEntry entry = DocumentOutlookPfxOfficeModule.Instance.Application.Session.GetAddressEntryFromID(addressEntryId);
                if (entry != null)
                {
                    if (entry.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry
                        || entry.AddressEntryUserType == OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                    {
                        ExchangeUser exchangeUser = entry.GetExchangeUser();
                        return exchangeUser == null ? null : exchangeUser.PrimarySmtpAddress;
                    }

                    // Entries that are not Exchange users are read through the SMTP address
                    // property, which can give null when the property is not a string.
                    return entry.PropertyAccessor.GetProperty(ExtensionMethods.PR_SMTP_ADDRESS) as string;
                }

                return null;
            }

            return mail.SenderEmailAddress;
        }

        /// <summary>
        /// Populate email association
        /// </summary>
        /// <param name="extendedEmailItem">MailItem</param>
        public static void PopulateEmailAssociation(this ExtendedMailItem extendedEmailItem)
        {
            // Outlook collections are 1-based, so the loop runs from 1 to Count inclusive.
            for (int i = 1; i <= extendedEmailItem.MailItem.Recipients.Count; i++)
            {
                Recipient r = extendedEmailItem.MailItem.Recipients.Item(i);

                // Only need to populate TO and CC
                if (r.Type == (int)OlMailRecipientType.olTo || r.Type == (int)OlMailRecipientType.olCC)
                {
                    EmailAssociation emailAssociation = new EmailAssociation(extendedEmailItem);
                    if (r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry
                        || r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                    {
                        // ReSharper disable once RedundantNameQualifier
                        var exchangeUser = r.AddressEntry.GetExchangeUser();
                        if (exchangeUser != null)
                        {
                            emailAssociation.EmailAddress = exchangeUser.PrimarySmtpAddress;
                        }
                        else
                        {
                            // When the Exchange user cannot be resolved, the entry's own address
                            // is used, which may be a distinguished name instead of an SMTP
                            // address.
                            emailAssociation.EmailAddress = r.AddressEntry.Address;
                        }
                    }
                    else
                    {
                        emailAssociation.EmailAddress = r.Address;
                    }

                    // do not add empty email association
                    if (!string.IsNullOrEmpty(emailAssociation.EmailAddress))
                    {
                        // Recipients without an address are dropped, so the list may be shorter
                        // than the To and CC count.
                        extendedEmailItem.EmailAssociations.Add(emailAssociation);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the login user email address.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <returns>The email address.</returns>
        public static string GetLoginUserEmailAddress(this Application application)
        {
            // This follows the same Exchange-first lookup as the recipient code so both sides
            // compare in the same address form.
            Recipient r = application.Session.CurrentUser;

            if (r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry
                || r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
            {
                ExchangeUser exchangeUser = r.AddressEntry.GetExchangeUser();
                if (exchangeUser != null)
                {
                    return exchangeUser.PrimarySmtpAddress;
                }

                return r.AddressEntry.Address;
            }

            return r.Address;
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>Display Name</returns>
        public static string GetDisplayName(this ClientBase source)
        {
            return source.ClientSortName + " - " + source.ClientId;
        }

        /// <summary>
        /// For Msg child file, set upload flag to true
        /// </summary>
        /// <param name="childFile">The child file object.</param>
        public static void SetUploadedFlag(this ChildFile childFile)
        {
            MsgChildFile msgChildFile = childFile as MsgChildFile;

            // only set the upload flag for email
            if (msgChildFile != null)
            {
                msgChildFile.IsUploaded = true;
            }
        }

        /// <summary>
        /// Get selected email in Inspector.
        /// </summary>
        /// <returns>A set of ExtendedMailItem.</returns>
        public static List<ExtendedMailItem> GetSelectedEmail(this Inspector inspector)
        {
            MailItem mailItem = inspector.CurrentItem as MailItem;
            List<ExtendedMailItem> extendedMails = new List<ExtendedMailItem>();

            if (mailItem != null)
            {
                string fromAddress = mailItem.GetSenderSmtpEmailAddress();

                // Unlike the selection path there is no null check on fromAddress, so a null
                // sender counts as received mail here and gets a null-address association.
                if (string.Compare(fromAddress, inspector.Application.GetLoginUserEmailAddress(), System.StringComparison.OrdinalIgnoreCase) != 0)
                {
                    ExtendedMailItem extendedMailItem = new ExtendedMailItem(mailItem, fromAddress);
                    // A mail whose sender is not the logged-in user is matched by its sender;
                    // otherwise it was sent by the user and is matched by its To and CC
                    // recipients.
                    extendedMailItem.IsEntityMatchedByFromAddress = true;
                    extendedMails.Add(extendedMailItem);
                }
                else
                {
                    ExtendedMailItem extendedMailItem = new ExtendedMailItem(mailItem);
                    extendedMailItem.IsEntityMatchedByFromAddress = false;
                    extendedMailItem.PopulateEmailAssociation();
                    extendedMails.Add(extendedMailItem);
                }

                return extendedMails;
            }

            // Null is returned, not an empty list, when the inspector item is not a mail item.
            return null;
        }

        /// <summary>
        /// Value Of IsReceivedEmail
        /// </summary>
        /// <param name="mailItem">NewValue For mailItem</param>
        /// <returns>True if receive email</returns>
        public static bool IsReceivedEmail(this MailItem mailItem)
        {
            string fromAddress = mailItem.GetSenderSmtpEmailAddress();

            // A null sender counts as sent mail, not received mail.
            if (fromAddress != null && string.Compare(fromAddress, mailItem.Application.GetLoginUserEmailAddress(), System.StringComparison.OrdinalIgnoreCase) != 0)
            {
                // receive an email
                return true;
            }

            // otherwise, if it is a send eamil
            return false;
        }

        /// <summary>
        /// Gets the selected emails.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <returns>a set ExtendedMailItems</returns>
        public static List<ExtendedMailItem> GetSelectedEmails(this Application application)
        {
            // explorer
            if (application.ActiveExplorer() != null)
            {
                // The explorer is checked first, so when both windows exist the explorer selection
                // wins over the open inspector.
                return application.ActiveExplorer().Selection.GetSelectedEmails();
            }

            // inspector
            if (application.ActiveInspector() != null)
            {
                return application.ActiveInspector().GetSelectedEmail();
            }

            return null;
        }
        /// <summary>
        /// Get selected emails in Explorer.
        /// </summary>
        /// <param name="selection">The selection object.</param>
        /// <returns>The ExtendedMailItem.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static List<ExtendedMailItem> GetSelectedEmails(this Selection selection)
        {
            try
            {
                List<ExtendedMailItem> extendedMails = new List<ExtendedMailItem>();
                // Non-mail items in the selection, such as meetings, are skipped, so the list can
                // be shorter than the selection or empty.
                for (int i = 1; i <= selection.Count; i++)
                {
                    MailItem mailItem = selection[i] as MailItem;

                    if (mailItem != null)
                    {
                        string fromAddress = mailItem.GetSenderSmtpEmailAddress();

                        if (fromAddress != null && string.Compare(fromAddress, selection.Application.GetLoginUserEmailAddress(), System.StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            ExtendedMailItem extendedMailItem = new ExtendedMailItem(mailItem, fromAddress);
                            extendedMailItem.IsEntityMatchedByFromAddress = true;
                            extendedMails.Add(extendedMailItem);
                        }
                        else
                        {
                            ExtendedMailItem extendedMailItem = new ExtendedMailItem(mailItem);
                            extendedMailItem.IsEntityMatchedByFromAddress = false;
                            extendedMailItem.PopulateEmailAssociation();
                            extendedMails.Add(extendedMailItem);
                        }
                    }
                }

                return extendedMails;
            }
            catch (Exception e)
            {
                // Any failure is logged and null is returned, so callers lose the partial list and
                // must handle null.
                Logger.Write(e);
            }

            return null;
        }

        /// <summary>
        /// Remove the user property from email
        /// </summary>
        /// <param name="mailItem">The email object</param>
        /// <param name="propertyName">The property name</param>
        public static void RemoveUserProperty(this MailItem mailItem, string propertyName)
        {
            int index;
            // The loop stops at the first matching name; when nothing matches, index ends at Count
            // + 1 and the removal below is skipped.
            for (index = 1; index <= mailItem.UserProperties.Count; index++)
            {
                using (ComItem<UserProperty> userProperty = new ComItem<UserProperty>(mailItem.UserProperties[index]))
                {
                    if (userProperty.Value.Name == propertyName)
                    {
                        break;
                    }
                }
            }

            if (index <= mailItem.UserProperties.Count)
            {
                mailItem.UserProperties.Remove(index);
            }
        }

        /// <summary>
        /// Gets the user property from the email
        /// </summary>
        /// <param name="mailItem">The email object</param>
        /// <param name="propertyName">The property name</param>
        /// <returns>The value of speicific property</returns>
        public static string GetUserProperty(this MailItem mailItem, string propertyName)
        {
            string propertyValue = null;

            // The true argument makes Find search custom properties; a missing property gives null
            // at once.
            var prop = mailItem.UserProperties.Find(propertyName, true);
            if (prop == null)
            {
                return propertyValue;
            }

            try
            {
                // null is valid result
                propertyValue = prop.Value as string;
            }
            finally
            {
                // The COM object is released even when reading the value fails, because it is not
                // wrapped in ComItem.
                Marshal.ReleaseComObject(prop);
            }

            return propertyValue;
        }

        /// <summary>
        /// Sets the property to the email. If the property already exists, only update the value. If the property doesn't exist, will 
        /// add a new property to email
        /// </summary>
        /// <param name="mailItem">The email object</param>
        /// <param name="propertyName">The property name</param>
        /// <param name="value">The property value to be set</param>
        public static void SetUserProperty(this MailItem mailItem, string propertyName, string value)
        {
            // Add is called without checking for an existing property of the same name, and the
            // olText type with false means the property is not added to the folder fields.
            using (ComItem<UserProperty> userProperty = new ComItem<UserProperty>(mailItem.UserProperties.Add(propertyName, OlUserPropertyType.olText, false, null)))
            {
                userProperty.Value.Value = value;
            }
        }
    }
}
