/*
 * Folds a series of weighted rows into one row, column by column, with each column's combine rule
 * taken from N7c on the matching MidRow. Callers Add rows, read GetResult or its float variants,
 * and Reset before reusing the instance, since reading does not clear the state. Max and Min keep
 * the extreme value. Mean and Exp sum weighted powers 10^(v/10) and turn the total back with
 * 10·log10 of its weighted average. The three columns starting at fullImpulseIndex are copied
 * together from one row.
 */
using System.Collections.Generic;
using System.Linq;
using DataExplorer.DAL;

namespace SyvavikCore.SyvavikDatabase.Pure.Producing.PostProcessing
{
    // An accumulator object is used for a single accumulation operation
    internal class RowsAccumulator
    {
        private readonly List<MidRow> columns;
        private readonly int fullImpulseIndex;
        private readonly List<double?> accumulated;
        private double weight;

        internal RowsAccumulator(List<MidRow> rowColumns)
        {
            columns = rowColumns;
            fullImpulseIndex = MidRow.GetFullImpulseIndex(columns);
            weight = 0;
            accumulated = new List<double?>();
            for (int i = 0; i < columns.Count; i++) accumulated.Add(null);
        }

        internal void Reset()
        {
            weight = 0;
            for (int i = 0; i < columns.Count; i++) accumulated[i] = null;
        }

        internal void Add(IList<double?> aggregation) => Add(aggregation, 1);

        internal void Add(IList<double?> values, double valueWeight)
        {
            // Zero-weight rows change neither the values nor the total weight.
            if (valueWeight == 0) return;
            weight += valueWeight;
            for (int i = 0; i < columns.Count; i++)
            {
                if (!values[i].HasValue) continue;
                // When the first value is present, the three columns from fullImpulseIndex are
                // taken as a unit from the row with the largest first value, and the loop then
                // skips the other two. Both values and columns must reach fullImpulseIndex+2.
                if (i == fullImpulseIndex)
                {
                    if (!accumulated[i].HasValue || accumulated[i].Value < values[i].Value)
                    {
                        accumulated[i] = values[i];
                        accumulated[i + 1] = values[i + 1];
                        accumulated[i + 2] = values[i + 2];
                    }
                    i += 2;
                    continue;
                }
                accumulated[i] = Accumulate(accumulated[i], values[i].Value, valueWeight, columns[i].N7c());
            }
        }

        private static double Accumulate(double? current, double value, double valueWeight, dNt.yN9 mode)
        {
            switch (mode)
            {
                case dNt.yN9.Max:
                    return current.HasValue ? System.Math.Max(current.Value, value) : value;
                case dNt.yN9.Min:
                    return current.HasValue ? System.Math.Min(current.Value, value) : value;
                case dNt.yN9.Mean:
                case dNt.yN9.Exp:
                    // For example, values 60 and 70 with weight 1 each sum to 1.1e7; Complete
                    // divides by the weight 2 and gives 10·log10(5.5e6) ≈ 67.4.
                    double o = System.Math.Pow(10, value / 10) * valueWeight;
                    return current.HasValue ? current.Value + o : o;
            }
            // Any other mode combines like Max.
            return current.HasValue ? System.Math.Max(current.Value, value) : value;
        }

        internal List<double?> GetResult() => accumulated.Select(CompleteValue).ToList();

        private static double? Complete(double? value, double totalWeight, dNt.yN9 mode)
        {
            switch (mode)
            {
                case dNt.yN9.Max:
                case dNt.yN9.Min:
                    return value;
                case dNt.yN9.Mean:
                case dNt.yN9.Exp:
                    // A column that never received a value stays null.
                    return !value.HasValue ? null : 10 * System.Math.Log10(value.Value / totalWeight);
            }
            return value;
        }

        internal double GetWeight() => weight;

        /// <summary>
        /// For example, weight 3 with a 100 ms interval gives 300 ms.
        /// </summary>
        internal System.TimeSpan GetDuration(System.TimeSpan interval) => System.TimeSpan.FromMilliseconds(weight * interval.TotalMilliseconds);

        internal System.TimeSpan GetDuration() => GetDuration(Const.Clx);

        internal void Add(IList<float?> values) => Add(values, 1);

        internal void Add(IList<float?> values, double valueWeight) => Add(VPB.RP6.aPC(values), valueWeight);

        internal List<float?> GetFloatResult() => VPB.RP6.VPW(GetResult());

        internal List<float?> GetConvertedFloatResult() => VPB.RP6.SP5(GetResult());

        private double? CompleteValue(double? value, int index) => Complete(value, weight, columns[index].N7c());
    }
}
