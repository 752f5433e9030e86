namespace Dalrilia.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// The values of a list by period; index -1 holds the opening value.
    /// </summary>
    public partial class ValueList
    {
        private readonly Dictionary<int, decimal> values = new Dictionary<int, decimal>();

        public decimal this[int index]
        {
            get
            {
                decimal value;
                return values.TryGetValue(index, out value) ? value : 0m;
            }

            set
            {
                values[index] = value;
            }
        }

        /// <summary>The periods that hold a value, with their values.</summary>
        internal IDictionary<int, decimal> Values
        {
            get { return values; }
        }

        /// <summary>Makes this list's values those of the other list.</summary>
        public void Copy(ValueList other)
        {
            values.Clear();
            Sum(other);
        }

        /// <summary>Adds the other list's values, period by period, to this one.</summary>
        public void Sum(ValueList other)
        {
            foreach (KeyValuePair<int, decimal> value in other.values)
            {
                this[value.Key] += value.Value;
            }
        }
    }
}
