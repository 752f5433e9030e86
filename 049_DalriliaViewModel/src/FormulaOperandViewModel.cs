/*
 * Gives a formula operand its display text. A reference shows its target node's name, a
 * fixed-percent divisor shows its decimal value in the forecast's percentage format, and any other
 * operand shows its localized label.
 */
using Dalrilia.DataAccessLayer;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
    public class FormulaOperandViewModel : NodeViewModel<FormulaOperand>
    {
        public FormulaOperand FormulaOperand { get { return ForecastEntity; } }

        public FormulaOperandViewModel(FormulaOperand formulaOperand) : base(formulaOperand) { }

        public override string ToString()
        {
            switch (ModelObject.NodeType)
            {
                case NodeType.REFERENCE: return ((FormulaDataOperand)FormulaOperand).ReferenceNode.TargetNode.Name;
                case NodeType.DIVIDEDBYFIXEDPERCENT: return FormulaOperand.DecimalValue.ToString(Forecast.PrecentageFormat);
            }
            return FormulaOperand.LocalizedLabel;
        }
    }
}
