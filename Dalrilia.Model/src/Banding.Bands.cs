/*
 * Keeps a banding's bands as two parallel lists, the amount and the percentage of band i both at
 * index i. Insertion and removal change both lists together, so the pairs stay aligned. The get
 * and set methods read or replace one side of a band in place.
 */
namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>The bands of a banding: from an amount on, a percentage applies.</summary>
    public partial class Banding
    {
        private readonly List<decimal> amounts = new List<decimal>();

        private readonly List<decimal> percentages = new List<decimal>();

        public int Count
        {
            get { return amounts.Count; }
        }

        public void AddBandingAt(int index, decimal amount, decimal percentage)
        {
            // Clamps the index instead of rejecting it: with 3 bands, 7 becomes 3 (append) and -2
            // becomes 0 (insert at front).
            index = System.Math.Max(0, System.Math.Min(index, amounts.Count));
            amounts.Insert(index, amount);
            percentages.Insert(index, percentage);
        }

        /// <summary>Removes the band at the index; false when there is none there.</summary>
        public bool RemoveBandingAt(int index)
        {
            if (index < 0 || index >= amounts.Count)
            {
                return false;
            }

            amounts.RemoveAt(index);
            percentages.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Unlike RemoveBandingAt, there is no range check here: an index outside 0 to Count-1
        /// throws ArgumentOutOfRangeException from List.
        /// </summary>
        public decimal GetAmount(int index)
        {
            return amounts[index];
        }

        public void SetAmount(int index, decimal amount)
        {
            amounts[index] = amount;
        }

        public decimal GetPercentage(int index)
        {
            return percentages[index];
        }

        public void SetPercentage(int index, decimal percentage)
        {
            percentages[index] = percentage;
        }
    }
}
