namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Common
{
    using System;

    /// <summary>
    /// EmailAssociationclass
    /// </summary>
    internal class EmailAssociation
    {
        /// <summary>
        /// Email Association constructor
        /// </summary>
        /// <param name="mailItem">NewValue For mailItem</param>
        public EmailAssociation(ExtendedMailItem mailItem)
        {
            // The owning mail is kept as a back reference; EmailAddress and Action keep their
            // defaults until set.
            Mail = mailItem;
        }

        /// <summary>
        /// Email Association constructor
        /// </summary>
        /// <param name="association">NewValue For association</param>
        /// <param name="emailAddress">NewValue For emailAddress</param>
        public EmailAssociation(ExtendedMailItem association, string emailAddress)
            : this(association)
        {
            // The address is stored as given, with no check for null or empty.
            EmailAddress = emailAddress;
        }

        /// <summary>
        /// Get or set Mail 
        /// </summary>
        public ExtendedMailItem Mail { get; set; }
        /// <summary>
        /// Get or set EmailAction type 
        /// </summary>
        public EmailAction Action { get; set; }
        /// <summary>
        /// Get or set the associated mail address
        /// </summary>
        public string EmailAddress { get; set; }
    }
}
