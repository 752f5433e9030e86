namespace Dalrilia.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Dalrilia.DataAccessLayer;

    /// <summary>
    /// The forecasts a consolidation adds up. Written from its callers alone: a forecast joins the
    /// checklist when it is valid (a forecast, not the consolidation itself, not yet in), with the
    /// conversion that holds its interests; refreshing (also on opening) builds the consolidation from
    /// them: each record of each forecast has its place there (by GL code, the record with its
    /// RecordCode01, else, and by name, the node at the same path of names, made with those on the way
    /// where there is none) and each place gets, in each budget, the sum of its records' values in the
    /// forecasts' budgets of the same kind, each forecast's less its minority interest (a percentage). The
    /// database keeps the forecasts, their interests and the way of matching with the consolidation: saving
    /// writes them, and a consolidation loaded from it takes them, its forecasts' values being read on opening;
    /// the forecast XML (export/import, the Save As copy) carries them too, and the copy takes them so.
    /// Values are added as they are: IsCurrencyConvertionNeeded tells that rates must be set.
    /// </summary>
    public partial class Consolidation
    {
        private readonly List<ForecastConversion> checklist = new List<ForecastConversion>();

        /// <summary>Whether a forecast it adds up has another currency than its own.</summary>
        public bool IsCurrencyConvertionNeeded => checklist.Any(c => ((Forecast)c.TargetNode.ForecastEntity).LocalCurrency.Tla != LocalCurrency.Tla);

        /// <summary>Empty when the forecast can join (it then joins the checklist), else the reason it can't.</summary>
        public string isForecastValidForConsolidation(ForecastConversion conversion)
        {
            Node source = conversion.TargetNode;
            if (source == null || !(source.ForecastEntity is Forecast))
            {
                return "Only forecasts can be consolidated.";
            }

            if (source == Node)
            {
                return "A consolidation cannot include itself.";
            }

            if (checklist.Any(c => c.TargetNode == source))
            {
                return "The forecast is already in this consolidation.";
            }

            checklist.Add(conversion);
            return "";
        }

        public void removeFromConsolidationChecklist(ForecastConversion conversion)
        {
            checklist.RemoveAll(c => c.TargetNode == conversion.TargetNode);
        }

        public void ForcedRefreshConsolidationValues()
        {
            RefreshConsolidationValues();
        }

        public void RefreshConsolidationValues()
        {
            foreach (Record record in RecordsBelow())
            {
                foreach (Budget budget in Budgets)
                {
                    record.DisplayedBudgetData[0][LocalCurrency, budget].Values.Clear();
                }
            }

            foreach (ForecastConversion conversion in checklist)
            {
                Forecast forecast = (Forecast)conversion.TargetNode.ForecastEntity;
                foreach (Record part in forecast.RecordsBelow().ToList())
                {
                    Record total = (ConsolidationOptions.ConsolidationType == ConsolidationType.ByGLCode && !string.IsNullOrEmpty(part.RecordCode01)
                        ? RecordsBelow().FirstOrDefault(r => r.RecordCode01 == part.RecordCode01) : null) ?? (Record)GetMappedNode(part.Node, Node, true).ForecastEntity;
                    total.RecordCode01 = total.RecordCode01 ?? part.RecordCode01;
                    foreach (Budget budget in Budgets)
                    {
                        Budget same = forecast.BudgetOfKind(budget.NodeType);
                        if (same != null)
                        {
                            ValueList sum = total.DisplayedBudgetData[0][LocalCurrency, budget];
                            foreach (KeyValuePair<int, decimal> value in part.DisplayedBudgetData[0][forecast.LocalCurrency, same].Values)
                            {
                                sum[value.Key] += value.Value * (100m - conversion.MinorityInterest) / 100m;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>Keeps its way of matching records and its forecasts, with their interests, with it in the database.</summary>
        internal void SaveMembers()
        {
            DalriliaDb.SaveConsolidation(NodeId.Value, (int)ConsolidationOptions.ConsolidationType,
                checklist.Where(c => c.TargetNode.NodeId.HasValue).Select(c => Tuple.Create(c.TargetNode.NodeId.Value, c.MinorityInterest, c.AssociateInterest)).ToList());
        }

        /// <summary>Takes its way of matching records and its forecasts as the database keeps them (its rows of DalriliaDb.GetConsolidations), each checked in its selection with its interests.</summary>
        internal void ReadMembers(IEnumerable<System.Data.DataRow> rows)
        {
            foreach (System.Data.DataRow row in rows)
            {
                ConsolidationOptions.ConsolidationType = (ConsolidationType)(int)row["ConsolidationType"];
                if (row["ForecastID"] is int)
                {
                    ReadMember(Node.GetNode((int)row["ForecastID"]), (decimal)row["MinorityInterest"], (decimal)row["AssociateInterest"]);
                }
            }
        }

        /// <summary>Its way of matching records and its forecasts (ids), with their interests, as the forecast XML carries them.</summary>
        internal XElement MembersToXml()
        {
            return new XElement("Consolidation", new XAttribute("ConsolidationType", ConsolidationOptions.ConsolidationType), checklist.Where(c => c.TargetNode.NodeId.HasValue)
                .Select(c => new XElement("Member", new XAttribute("ForecastID", c.TargetNode.NodeId.Value), new XAttribute("MinorityInterest", c.MinorityInterest), new XAttribute("AssociateInterest", c.AssociateInterest))));
        }

        /// <summary>Takes its way of matching records and its forecasts as the forecast XML carries them (MembersToXml), as ReadMembers takes them from the database.</summary>
        internal void ReadMembers(XElement element)
        {
            ConsolidationOptions.ConsolidationType = (ConsolidationType)Enum.Parse(typeof(ConsolidationType), (string)element.Attribute("ConsolidationType"));
            foreach (XElement member in element.Elements("Member"))
            {
                ReadMember(Node.GetNode((int)member.Attribute("ForecastID")), (decimal)member.Attribute("MinorityInterest"), (decimal)member.Attribute("AssociateInterest"));
            }
        }

        /// <summary>Checks the forecast (none when it is not known) in its selection, with its interests.</summary>
        private void ReadMember(Node member, decimal minorityInterest, decimal associateInterest)
        {
            if (member != null && member.ForecastEntity is Forecast)
            {
                ForecastConversion conversion = (ForecastConversion)ForecastSelection.GetReferenceTo(member);
                conversion.MinorityInterest = minorityInterest;
                conversion.AssociateInterest = associateInterest;
                conversion.IsSelected = true;
                isForecastValidForConsolidation(conversion);
            }
        }

        /// <summary>The minority interest set for the forecast with the id in this consolidation, or 0.</summary>
        public decimal GetMinorityInterest(int? sourceForecastNodeId)
        {
            IEnumerable<Referenceable> references = ForecastSelection == null || ForecastSelection.References == null ? Enumerable.Empty<Referenceable>() : ForecastSelection.References;
            ForecastConversion conversion = references.OfType<ForecastConversion>().FirstOrDefault(c => c.TargetNodeId == sourceForecastNodeId);
            return conversion == null ? 0m : conversion.MinorityInterest;
        }
    }

    public partial class Selection
    {
        /// <summary>
        /// The reference of this selection (made from its node) to the node: the one made before, else a new
        /// unselected one it keeps; a consolidation's references to forecasts are forecast conversions.
        /// </summary>
        public Referenceable GetReferenceTo(Node node)
        {
            Referenceable reference = References == null ? null : References.FirstOrDefault(r => r.TargetNode == node);
            if (reference == null)
            {
                Consolidation consolidation = Forecast as Consolidation;
                reference = consolidation != null && consolidation.ForecastSelection == this && node.ForecastEntity is Forecast ? new ForecastConversion() : new Referenceable();
                reference.Selection = this;
                reference.SourceNode = Node;
                reference.TargetNode = node;
                reference.TargetNodeId = node.NodeId;
                reference.Forecast = Forecast;
                (References ?? (References = new List<Referenceable>())).Add(reference);
            }

            return reference;
        }
    }

    /// <summary>
    /// Signing in to MYOB's cloud is a sign-in service that is not rebuilt here: no authorization
    /// code is ever given, so the AccountRight connection is refused.
    /// </summary>
    public static partial class OAuthLogin
    {
        public static string GetAuthorizationCode(object configuration)
        {
            throw new InvalidOperationException("Signing in to MYOB is not available here.");
        }
    }
}

namespace Dalrilia.Model
{
    using System.Linq;
    using Dalrilia.Common;

    public partial class Selection
    {
        /// <summary>The node type (or category) whose nodes hold the data to select.</summary>
        public NodeType DataNodeType { get; set; }

        /// <summary>The node type (or category) below whose nodes the search for data nodes stops.</summary>
        public NodeType MaxSearchDepth { get; set; }
    }

    public partial class Node
    {
        /// <summary>Whether a node of the type (or category) lies below this one, not searching below nodes of the max search depth's type (or category).</summary>
        public bool OffspringsContainType(NodeType nodeType, NodeType maxSearchDepth)
        {
            return children.Any(c => c.NodeType == nodeType || c.NodeTypeCategory == nodeType
                || (c.NodeType != maxSearchDepth && c.NodeTypeCategory != maxSearchDepth && c.OffspringsContainType(nodeType, maxSearchDepth)));
        }
    }
}
