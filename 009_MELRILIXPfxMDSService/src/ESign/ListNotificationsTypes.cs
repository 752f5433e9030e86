namespace MELRILIX.Pfx.MDS.Service.ESign
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Result of a notification list query.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/ListNotifications")]
    public class NotificationListQueryResult
    {
        /// <summary>
        /// Gets or sets the email notifications.
        /// </summary>
        [XmlArray(Order = 0)]
        public EmailNotification[] EmailNotifications { get; set; }

        /// <summary>
        /// Gets or sets the web notifications.
        /// </summary>
        [XmlArray(Order = 1)]
        public WebNotification[] WebNotifications { get; set; }

        /// <summary>
        /// Gets or sets the document transmissions.
        /// </summary>
        [XmlArray(Order = 2)]
        public DocumentTransmission[] DocumentTransmissions { get; set; }

        /// <summary>
        /// Gets or sets the exceptions.
        /// </summary>
        [XmlArray(Order = 3)]
        public NotificationListException[] Exceptions { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [XmlAttribute]
        public Guid Id { get; set; }
    }

    /// <summary>
    /// Query for the list of notifications.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/ListNotifications")]
    public class NotificationListQuery
    {
        /// <summary>
        /// Gets or sets the context identifier.
        /// </summary>
        [XmlAttribute]
        public Guid ContextIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [XmlAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the authentication token.
        /// </summary>
        [XmlAttribute]
        public Guid AuthToken { get; set; }
    }
}
