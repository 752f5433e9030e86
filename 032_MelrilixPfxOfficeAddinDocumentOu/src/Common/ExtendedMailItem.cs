using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using MELRILIX.Pfx.Document.Services.AdminService;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.Common
{
    /// <summary>
    /// ExtendedMailItem
    /// </summary>
    internal class ExtendedMailItem
    {
        /// <summary>
        /// Emitmail Item
        /// </summary>
        public ExtendedMailItem()
        {
            // Both collections start empty so callers can add associations and entities without a
            // null check; AttachmentPaths is not initialised here and stays null until set.
            EmailAssociations = new List<EmailAssociation>();
            Entities = new Dictionary<Guid, EntityType?>();
        }

        /// <summary>
        /// Emitmail Item constructor
        /// </summary>
        /// <param name="mailItem">Value of mailItem</param>
        public ExtendedMailItem(MailItem mailItem)
            : this()
        {
            MailItem = mailItem;
        }

        /// <summary>
        /// Emitmail Item constructor
        /// </summary>
        /// <param name="mailItem">NewValue For mailItem</param>
        /// <param name="emailAddress">The email address which associated to a staff, parameter is useful when receive email. If email is send, the email is associated to all recipients so this can be null</param>
        public ExtendedMailItem(MailItem mailItem, string emailAddress)
            : this(mailItem)
        {
            // A single association is made for the given address, which may be null when the mail
            // was sent and recipients are added later instead.
            EmailAssociations.Add(new EmailAssociation(this, emailAddress));
        }

        /// <summary>
        /// Get or set MailItem 
        /// </summary>
        public MailItem MailItem
        {
            get;
            set;
        }

        /// <summary>
        /// Get or set Entities 
        /// </summary>
        public Dictionary<Guid, EntityType?> Entities
        {
            // A null EntityType value is allowed, so a Guid key can be recorded before its entity
            // type is known.
            get;
            set;
        }

        /// <summary>
        /// Get or set EmailAssociations 
        /// </summary>
        public List<EmailAssociation> EmailAssociations
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is attachment].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [is attachment]; otherwise, <c>false</c>.
        /// </value>
        public bool IsAttachment { get; set; }

        /// <summary>
        /// Gets or sets the attachment paths.
        /// </summary>
        /// <value>The attachment paths.</value>
        public List<string> AttachmentPaths { get; set; }

        /// <summary>
        /// Value Of IsEntityMatchedByFromAddress
        /// </summary>
        public bool IsEntityMatchedByFromAddress { get; set; }
    }
}
