// Stand-in for the Infragistics WPF v11.2 DataPresenter's summaries (Infragistics.Windows.DataPresenter), which no
// served package provides: a summary calculator aggregates a field's values over records; calculators are
// registered by name.
using System;
using System.Collections.Generic;

namespace Infragistics.Windows.DataPresenter
{
    public abstract class SummaryCalculator
    {
        private static readonly Dictionary<string, SummaryCalculator> Registered = new Dictionary<string, SummaryCalculator>();

        public abstract string Name { get; }

        public abstract string Description { get; }

        public virtual string DisplayName
        {
            get { return Name; }
        }

        public virtual System.Windows.Media.ImageSource Image
        {
            get { return null; }
        }

        public abstract void BeginCalculation(SummaryResult summaryResult);

        public abstract void Aggregate(object dataValue, SummaryResult summaryResult, Record record);

        public abstract object EndCalculation(SummaryResult summaryResult);

        public abstract bool CanProcessDataType(Type dataType);

        public virtual bool IsCalculationAffectedBySort
        {
            get { return false; }
        }

        public static void Register(SummaryCalculator calculator)
        {
            Registered[calculator.Name] = calculator;
        }

        public static SummaryCalculator GetCalculator(string name)
        {
            SummaryCalculator calculator;
            return Registered.TryGetValue(name, out calculator) ? calculator : null;
        }

        /// <summary>Runs the calculator over the records' values of the summary's field.</summary>
        public object Calculate(SummaryResult summaryResult, IEnumerable<DataRecord> records)
        {
            // In the library the grid computes summary results by itself and sets their value; in
            // this stub a result gets its value only when a caller runs this method over the
            // records it chooses, in their order.
            BeginCalculation(summaryResult);
            foreach (DataRecord record in records)
            {
                Cell cell = summaryResult.SourceField == null ? null : record.Cells[summaryResult.SourceField];
                Aggregate(cell == null ? null : cell.Value, summaryResult, record);
            }
            object value = EndCalculation(summaryResult);
            summaryResult.Value = value;
            return value;
        }
    }

    public class SummaryDefinition
    {
        public string Key { get; set; }

        public string SourceFieldName { get; set; }

        public SummaryCalculator Calculator { get; set; }

        public string StringFormat { get; set; }
    }

    public class SummaryResult
    {
        public SummaryResult(SummaryDefinition definition, Field sourceField)
        {
            SummaryDefinition = definition;
            SourceField = sourceField;
        }

        public SummaryDefinition SummaryDefinition { get; private set; }

        public Field SourceField { get; private set; }

        public object Value { get; internal set; }

        public string DisplayText
        {
            get
            {
                string format = SummaryDefinition == null ? null : SummaryDefinition.StringFormat;
                return string.IsNullOrEmpty(format) ? Convert.ToString(Value) : string.Format(format, Value);
            }
        }
    }
}
