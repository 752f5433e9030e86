namespace MELRILIX.Pfx.MDS.Service.ESign
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Exception reported while expiring a document.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/Expire")]
    public class ExpirationException
    {
        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        [XmlAttribute]
        public ExpirationExceptionSeverity Severity { get; set; }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Result of a document expiration.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/Expire")]
    public class DocumentExpirationResult
    {
        /// <summary>
        /// Gets or sets the exceptions.
        /// </summary>
        [XmlArray(Order = 0)]
        public ExpirationException[] Exceptions { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [XmlAttribute]
        public Guid Id { get; set; }
    }

    /// <summary>
    /// Request to expire a document.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/Expire")]
    public class DocumentExpiration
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

        /// <summary>
        /// Gets or sets the remarks.
        /// </summary>
        [XmlAttribute]
        public string Remarks { get; set; }
    }
}
