/*
 * Holds a named range between a minimum and a maximum of any type, together with an integration
 * account type, a node type and two lists of account types; every property keeps whatever it is
 * given.
 */
namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class Range<T>
    {
        public Range(params object[] args)
        {
        }

        /// <summary>
        /// Stores each argument as given and does not check that minimum is not above maximum; both
        /// account-type lists stay null until they are set.
        /// </summary>
        public Range(T minimum, T maximum, string name, string integrationAccountType, NodeType nodeType)
        {
            Minimum = minimum;
            Maximum = maximum;
            Name = name;
            IntegrationAccountType = integrationAccountType;
            NodeType = nodeType;
        }

        public List<MYOB.AccountRight.SDK.Contracts.Version2.GeneralLedger.AccountType> AccountRightAccountTypes { get; set; }

        public List<string> AccountTypes { get; set; }

        public string IntegrationAccountType { get; set; }

        public T Maximum { get; set; }

        public T Minimum { get; set; }

        public string Name { get; set; }

        public NodeType NodeType { get; set; }
    }
}
