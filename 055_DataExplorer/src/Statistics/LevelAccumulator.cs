/*
 * Combines per-channel values from successive weighted rows into one row, one slot per entry of
 * channelsParameters. Each channel's rule comes from its lDQ() kind: most keep a maximum or
 * minimum, while SKZ_RMS and SKZkt sum weighted energies that GetResult turns back into a decibel
 * average. Callers feed rows with Add or AddSingles, then read GetResult and GetDuration, and call
 * Reset before reuse.
 */
using Cbj.NRj;
using OprosConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExplorer.Statistics
{
    class LevelAccumulator
    {
        private readonly List<DataExplorer.DAL.MidRow> channelsParameters;
        private readonly int fullImpulseIndex;
        private readonly List<Double?> accumulatedValues;
        /// <summary>
        /// Sum of the weights of every accepted row; divides energy sums in ComputeResult and
        /// scales GetDuration.
        /// </summary>
        private Double totalWeight;

        internal LevelAccumulator(List<DataExplorer.DAL.MidRow> channelsParameters)
        {
            this.channelsParameters = channelsParameters;
            fullImpulseIndex = DataExplorer.DAL.MidRow.GetFullImpulseIndex(this.channelsParameters);
            this.totalWeight = 0;
            accumulatedValues = new List<Double?>();
            for (int i = 0; i < this.channelsParameters.Count; i++)
            {
                accumulatedValues.Add(null);
            }
        }

        internal void Reset()
        {
            this.totalWeight = 0;
            for (int i = 0; i < channelsParameters.Count; i++)
            {
                accumulatedValues[i] = null;
            }
        }

        internal void Add(IList<Double?> dol)
        {
            Add(dol, 1);
        }

        /// <summary>
        /// dol needs at least one entry per channel. A zero weight skips the row entirely, leaving
        /// totalWeight unchanged.
        /// </summary>
        internal void Add(IList<Double?> dol, Double t)
        {
            if (t == 0)
                return;
            this.totalWeight += t;
            for (int i = 0; i < channelsParameters.Count; i++)
            {
                if (dol[i].HasValue)
                {
                    // The full-impulse channel and the two after it form a triple copied together
                    // from the row with the largest full-impulse value, so fullImpulseIndex + 2
                    // must be a valid index.
                    if (i == fullImpulseIndex)//поиск максимального
                    {
                        if ((accumulatedValues[i] == null) || (((Double)accumulatedValues[i]) < dol[i]))
                        {
                            accumulatedValues[i + 0] = dol[i + 0];
                            accumulatedValues[i + 1] = dol[i + 1];
                            accumulatedValues[i + 2] = dol[i + 2];
                        }
                        // Skips the two companion slots. When the row's full-impulse value is null
                        // this branch is not reached, so those two slots follow their own rule for
                        // that row.
                        i += 2;
                    }
                    else accumulatedValues[i] = Accumulate(accumulatedValues[i], dol[i].Value, t, channelsParameters[i].lDQ());
                }
            }
        }

        private static Double Accumulate(Double? a, Double b, Double t, WOi.DON c)
        {
            switch (c)
            {
                case WOi.DON.Average:
                case WOi.DON.SKZp:
                case WOi.DON.SKZct:
                    if (a.HasValue == false)
                        return b;
                    return Math.Max(a.Value, b);
                case WOi.DON.Minimum:
                    if (a.HasValue == false)
                        return b;
                    return Math.Min(a.Value, b);
                case WOi.DON.SKZ_RMS:
                case WOi.DON.SKZkt:
                    // Converts a dB level to weighted energy: 20 dB with weight 2 gives 100 * 2 =
                    // 200.
                    Double t1 = Math.Pow(10, b / 10.0) * t;
                    if (a.HasValue == false)
                        return t1;
                    return a.Value + t1;
                default:
                    if (a.HasValue == false)
                        return b;
                    return Math.Max(a.Value, b);
            }
        }

        internal List<Double?> GetResult()
        {
            return accumulatedValues.Select(ComputeResultAt).ToList();
        }

        private static Double? ComputeResult(Double? a, Double b, WOi.DON t)
        {
            switch (t)
            {
                case WOi.DON.Average:
                case WOi.DON.Minimum:
                case WOi.DON.SKZp:
                case WOi.DON.SKZct:
                    return a;
                case WOi.DON.SKZ_RMS:
                case WOi.DON.SKZkt:
                    if (a.HasValue == false)
                        return null;
                    // Weighted energy average back in dB: rows of 10 and 20 dB, weight 1 each, sum
                    // to 10 + 100 = 110; 110 / 2 = 55, giving about 17.4 dB.
                    return 10 * Math.Log10(a.Value / b);
                default:
                    return a;
            }
        }

        internal Double GetTotalWeight()
        {
            return totalWeight;
        }

        internal TimeSpan GetDuration(TimeSpan t)
        {
            // A total weight of 3 and t of 100 ms give 300 ms.
            return TimeSpan.FromMilliseconds(totalWeight * t.TotalMilliseconds);
        }

        internal TimeSpan GetDuration()
        {
            return GetDuration(DataExplorer.DAL.Const.DsM);
        }

        internal void AddSingles(IList<float?> dol)
        {
            AddSingles(dol, 1);
        }

        internal void AddSingles(IList<float?> dol, Double t)
        {
            Add(Eem.qe1.THW(dol), t);
        }

        internal List<float?> GetResultAsSingles()
        {
            return Eem.qe1.Sez(GetResult());
        }

        internal List<float?> GetResultAsSinglesAlternative()
        {
            return Eem.qe1.KHP(GetResult());
        }

        /// <summary>
        /// Select's indexed overload supplies the channel index, pairing each slot with its
        /// channel's kind.
        /// </summary>
        private Double? ComputeResultAt(Double? value, int index)
        {
            return ComputeResult(value, totalWeight, channelsParameters[index].lDQ());
        }
    }
}
