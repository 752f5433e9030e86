namespace Dalrilia.Model
{
    using System.Collections.Generic;
    using System.Linq;
    using Dalrilia.Common;

    /// <summary>
    /// The parts of a formula, in order: each an operand node (a number, a record, an operator or a
    /// parenthesis by its node type) below the formula's node. Written from its callers alone: a part
    /// goes in after the selected part (at the end when none is selected); any part may be added.
    /// </summary>
    public partial class FormulaDetails
    {
        private readonly Node parts = new Node();

        private Node Parts
        {
            get { return Node ?? parts; }
        }

        public IEnumerable<FormulaOperand> FormulaOperands
        {
            get { return Parts.Children.Select(n => n.ForecastEntity).OfType<FormulaOperand>().ToList(); }
        }

        public void AddItem(NodeType nodeType, object value, Node selected)
        {
            FormulaOperand operand = new FormulaOperand { Forecast = Forecast, ParentEntity = this };
            operand.Node = new Node { ForecastEntity = operand };
            Parts.AddChild(operand.Node);
            Set(operand, nodeType, value);
            if (IsPart(selected))
            {
                operand.Node.MoveTo(Parts, selected.OrderIndex + 1);
            }
        }

        public bool CanAddItem(NodeType nodeType, Node selected)
        {
            return selected == null || IsPart(selected);
        }

        public void ReplaceItem(NodeType nodeType, object value, Node selected)
        {
            if (IsPart(selected))
            {
                Set((FormulaOperand)selected.ForecastEntity, nodeType, value);
            }
        }

        public bool CanReplaceItem(NodeType nodeType, Node selected)
        {
            return IsPart(selected);
        }

        public void DeleteItem(Node selected)
        {
            if (IsPart(selected))
            {
                selected.DeleteTree();
            }
        }

        public bool CanDeleteItem(Node selected)
        {
            return IsPart(selected);
        }

        public void Clear()
        {
            foreach (Node part in Parts.Children.ToList())
            {
                part.DeleteTree();
            }
        }

        public bool CanClear()
        {
            return Parts.Children.Count > 0;
        }

        private bool IsPart(Node node)
        {
            return node != null && node.Parent == Parts && node.ForecastEntity is FormulaOperand;
        }

        /// <summary>A number is kept as the operand's value, a record or other entity as what it refers to.</summary>
        private static void Set(FormulaOperand operand, NodeType nodeType, object value)
        {
            operand.NodeType = nodeType;
            operand.Node.NodeType = nodeType;
            operand.DecimalValue = value is ForecastEntity ? 0m : System.Convert.ToDecimal(value);
            operand.Record = value as Record;
            operand.Name = operand.Node.Name = value is ForecastEntity ? ((ForecastEntity)value).Name : nodeType == NodeType.FLOATINGNUMBER ? System.Convert.ToString(value) : nodeType.ToString();
        }
    }
}
