/*
 * Combines many rows of per-column values into one row, picking a rule for each column from
 * rows[i].Roc(): a running maximum or minimum, a sum of 10^(v/10) turned back into a level, a
 * weighted average, a direction from two companion columns, or a plain sum. AddWeighted folds
 * inputs into values while totalWeight collects their weights. GetResult then turns those
 * accumulators into final values. Call Reset before reusing an instance for a new group.
 */
using DataExplorer.DAL;
using iq7;
using System;
using System.Collections.Generic;
using TimeSpan = System.TimeSpan;

namespace DataExplorer.Aggregation
{
    internal class RowAggregator
    {
        /// <summary>
        /// Sets the column order; every input list and values use the same indexes, so an input
        /// must have at least rows.Count entries.
        /// </summary>
        private readonly List<DAL.MidRow> rows;
        private readonly int fullImpulseIndex;
        /// <summary>
        /// Holds one accumulator per column; null means no input has given that column a value yet.
        /// </summary>
        private readonly List<double?> values;
        /// <summary>
        /// Sums the weight of every input with a nonzero weight, even where a column was null.
        /// GetResult divides by it for averages and levels.
        /// </summary>
        private double totalWeight;

        internal RowAggregator(List<DAL.MidRow> algos)
        {
            rows = algos;
            fullImpulseIndex = DAL.MidRow.GetFullImpulseIndex(rows);
            totalWeight = 0;
            values = new List<double?>(rows.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                values.Add(null);
            }
        }

        internal void Reset()
        {
            totalWeight = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                values[i] = null;
            }
        }

        internal void Add(IList<double?> par)
        {
            AddWeighted(par, 1);
        }
        internal void AddWeighted(IList<double?> par, double weight)
        {
            // An input with zero weight changes nothing, not even totalWeight.
            if (weight == 0) { return; }
            totalWeight += weight;
            for (int i = 0; i < rows.Count; i++)
            {
                if (par[i].HasValue)
                {
                    if (i == fullImpulseIndex)
                    {
                        // Example: with 80 stored, an input of 85 replaces columns i, i+1 and i+2
                        // with that input's three values, while an input of 70 keeps all three.
                        // The companions therefore come from the input that set column i.
                        if (!values[i].HasValue || values[i].Value < par[i].Value)
                        {
                            values[i] = par[i];
                            values[i + 1] = par[i + 1];
                            values[i + 2] = par[i + 2];
                        }
                        // Skips the two companion columns so their own kinds do not aggregate
                        // them.
                        i += 2;
                        continue;
                    }
                    switch (rows[i].Roc())
                    {
                        case IFN.pFU.Max:
                        case IFN.pFU.Gliding:
                        case IFN.pFU.Inst:
                            values[i] = values[i].HasValue ? Math.Max(values[i].Value, par[i].Value) : par[i].Value;
                            break;
                        case IFN.pFU.Min:
                            values[i] = values[i].HasValue ? Math.Min(values[i].Value, par[i].Value) : par[i].Value;
                            break;
                        case IFN.pFU.Eq:
                        case IFN.pFU.Tmp:
                            // Levels add as linear quantities. Inputs 60 and 70 at weight 1 give
                            // 1e6 + 1e7 = 1.1e7, which GetResult turns into 10·log10(1.1e7 / 2) ≈
                            // 67.4.
                            var v3 = Math.Pow(10, par[i].Value / 10.0) * weight;
                            values[i] = values[i].HasValue ? values[i] + v3 : v3;
                            break;
                        case IFN.pFU.Avg:
                            values[i] = values[i].HasValue ? values[i] + (par[i].Value * weight) : (par[i].Value * weight);
                            break;
                        case IFN.pFU.CircAvg:
                            // Keeps only a running maximum. GetResult uses it just to tell null
                            // from present and takes the direction from columns i+1 and i+2.
                            values[i] = values[i].HasValue ? Math.Max(values[i].Value, par[i].Value) : par[i].Value;
                            break;
                        default:
                            // Any other kind is a plain sum that ignores the weight.
                            values[i] = values[i].HasValue ? values[i] + par[i].Value : par[i].Value;
                            break;
                    }
                }
            }
        }

        internal List<double?> GetResult()
        {
            var res = new List<double?>(rows.Count);
            for (int i = 0; i < rows.Count; i++)
            {
                switch (values[i])
                {
                    // Null (missing value)
                    case null:
                        res.Add(null);
                        break;

                    // Max, Min and Gliding
                    case double value when (rows[i].Roc() == IFN.pFU.Max
                        || rows[i].Roc() == IFN.pFU.Min || rows[i].Roc() == IFN.pFU.Gliding):
                        res.Add(values[i]);
                        break;

                    // Inst (same as Max)
                    case double value when (rows[i].Roc() == IFN.pFU.Inst):
                        res.Add(values[i]);
                        break;

                    // Eq and Tmp
                    case double value when (rows[i].Roc() == IFN.pFU.Eq || rows[i].Roc() == IFN.pFU.Tmp):
                        res.Add(10.0 * Math.Log10((double)values[i] / totalWeight));
                        break;

                    // Average
                    case double value when (rows[i].Roc() == IFN.pFU.Avg):
                        // Example: 50 at weight 1 and 70 at weight 3 give (50 + 210) / 4 = 65.
                        res.Add((double)values[i] / totalWeight);
                        break;

                    case double value when (rows[i].Roc() == IFN.pFU.CircAvg):
                        if (!values[i + 1].HasValue || !values[i + 2].HasValue)
                        {
                            res.Add(null);
                        }
                        else
                        {
                            var x = values[i + 1].Value;
                            var y = values[i + 2].Value;
                            // Atan2 gets x as its first argument, so the angle runs from the y
                            // axis toward x: x=1, y=0 gives 90; x=0, y=-1 gives 180; x=-1, y=0
                            // gives -90.
                            var dir = Math.Atan2(x, y) / (Math.PI / 180.0);
                            // Moves negative angles into 0..360, so -90 becomes 270. Values that
                            // round to zero, such as -0.3, stay negative.
                            if (Math.Round(dir) < 0) dir += 360;
                            res.Add(dir);
                        }
                        break;

                    // Sum
                    default:
                        res.Add(values[i]);
                        break;
                }
            }
            return res;
        }

        internal double GetTotalWeight()
        {
            return totalWeight;
        }

        internal TimeSpan GetDuration(TimeSpan sampleRatePeriod)
        {
            // Example: a weight of 600 with a 100 ms period gives 60 seconds.
            return TimeSpan.FromMilliseconds(totalWeight * sampleRatePeriod.TotalMilliseconds);
        }
        internal TimeSpan GetDuration()
        {
            return GetDuration(Const.wub);
        }

        internal void AddFloat(IList<float?> par)
        {
            AddFloatWeighted(par, 1);
        }
        internal void AddFloatWeighted(IList<float?> par, double weight)
        {
            // Float input goes through the double path, so the same per-kind rules apply.
            AddWeighted(Iqk.uqV(par), weight);
        }

        internal List<float?> GetFloatResult()
        {
            return Iqk.fqR(GetResult());
        }

        internal List<float?> GetFloatResultAlternate()
        {
            return Iqk.bq9(GetResult());
        }
    }
}
