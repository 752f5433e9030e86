/*
 * Fills in the filter enums of an export Expression and the extra ClientBase members, and adds the
 * clients that carry e-mail addresses. A CommonClient holds a BaseEmail, which wraps an EmailList
 * of Email entries, each an address with its FirmEmailType. The typed clients add no members, so
 * only their contract type names tell them apart in the XML.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NS = MELRILIX.Pfx.TPI.SDK.Common.Utilities;

namespace MELRILIX.Pfx.TPI.SDK.Client
{
    /// <summary>The joins, columns and comparisons of an export's filter; the PSI server reads their names.</summary>
    public enum LogicalOperator
    {
        /// <summary>
        /// And and Or are aliases of AND and OR, with the same values 0 and 1. For a value with two
        /// names, Enum.ToString does not promise which name it returns.
        /// </summary>
        AND,
        OR,
        And = AND,
        Or = OR
    }

    public enum ColumnNames
    {
        CLIENT_ID,
        CLIENT_NAME,
        EMAIL_ADDRESS,
        PRIMARYEMAIL
    }

    public enum Operator
    {
        Equals,
        Contains,
        StartsWith
    }

    public partial class Expression
    {
        public LogicalOperator AndOr { get; set; }
        public ColumnNames Field { get; set; }
        public Operator Operator { get; set; }
    }

    public partial class ClientBase
    {
        [DataMember]
        public Guid Guid { get; set; }

        [DataMember]
        public string ClientSortName { get; set; }

        [DataMember]
        public string ClientSubordinateID { get; set; }
    }

    /// <summary>A client with e-mail addresses: the base of the typed clients that an update takes.</summary>
    [DataContract(Namespace = NS.Namespace)]
    public class CommonClient : ClientBase
    {
        [DataMember]
        public BaseEmail ClientEmail { get; set; }
    }

    /// <summary>
    /// Each typed client declares its own DataContract, since the attribute is not inherited from
    /// CommonClient.
    /// </summary>
    [DataContract(Namespace = NS.Namespace)]
    public class ClientCorp : CommonClient { }

    [DataContract(Namespace = NS.Namespace)]
    public class ClientExemptOrganization : CommonClient { }

    [DataContract(Namespace = NS.Namespace)]
    public class ClientFiduciary : CommonClient { }

    [DataContract(Namespace = NS.Namespace)]
    public class ClientIndividual : CommonClient { }

    [DataContract(Namespace = NS.Namespace)]
    public class ClientPartnership : CommonClient { }

    [DataContract(Namespace = NS.Namespace)]
    public class ClientSoleProprietorship : CommonClient { }

    [DataContract(Namespace = NS.Namespace)]
    public class Email
    {
        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public FirmEmailType EmailType { get; set; }
    }

    /// <summary>
    /// CollectionDataContract places the list's collection contract in the SDK namespace, like the
    /// other types here.
    /// </summary>
    [CollectionDataContract(Namespace = NS.Namespace)]
    public class EmailList : List<Email> { }

    [DataContract(Namespace = NS.Namespace)]
    public class BaseEmail
    {
        [DataMember]
        public EmailList EmailList { get; set; }
    }
}

namespace MELRILIX.Pfx.TPI.SDK.Client
{
    public partial class FirmEmailType
    {
        /// <summary>The type's text as shown to the user.</summary>
        public string Description { get; set; }
    }
}
