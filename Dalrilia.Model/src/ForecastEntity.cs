namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>Known from its callers in the Dalrilia client only: properties keep what they are given.</summary>
    public partial class ForecastEntity : INode
    {
        public ForecastEntity(params object[] args)
        {
        }

        public bool CanChangeName { get; set; }

        public bool CanDelete { get; set; } = true;

        public Forecast Forecast { get; set; }

        public bool IsConsolidation { get; set; }

        /// <summary>Records paid through a bank account (all but the bank accounts themselves) have daily cash flows.</summary>
        public bool IsDailyCashflowable => this is Record && !(this is BankAccountRecord);

        public bool IsDeleted { get; set; }

        public bool IsEliminated { get; set; }

        public string LocalizedLabel { get; set; }

        private string name;

        /// <summary>The entity's name: its node's where that has one (the tree's rename sets it), so the imports and the clipboard find it by the name shown; setting it names both.</summary>
        public string Name
        {
            get { return Node == null || Node.Name == null ? name : Node.Name; }
            set
            {
                name = value;
                if (Node != null)
                {
                    Node.Name = value;
                }
            }
        }

        public Node Node { get; set; }

        private int? nodeId;

        /// <summary>The id of the entity's node (its own id while it has no node).</summary>
        public int? NodeId
        {
            get { return Node != null ? Node.NodeId : nodeId; }
            set
            {
                nodeId = value;
                if (Node != null)
                {
                    Node.NodeId = value;
                }
            }
        }

        public NodeType NodeType { get; set; }

        /// <summary>The entity's own (English) name, as record types and the report pack's schedules are labelled.</summary>
        public string EnglishLabel
        {
            get { return Name; }
        }

        public ForecastEntity ParentEntity { get; set; }

        public Record Record { get; set; }

        /// <summary>Calculates again each hot-linked entity below this one that has a data source, and what totals it.</summary>
        public void RefreshAllHotlinks()
        {
            foreach (IHotLink hotLink in EntitiesBelow().OfType<IHotLink>())
            {
                HotLinkDetails details = hotLink.HotLinkDetails;
                Record record = hotLink as Record ?? ((ForecastEntity)hotLink).Record;
                if (details != null && details.HotLinkDataSource != null && record != null)
                {
                    record.CalculateInclDependants(true);
                }
            }
        }

        public List<NodeType> ValidNodeTypes { get; set; }
    }
}
