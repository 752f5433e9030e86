using System.Collections.Generic;
using System.Data;

namespace DataExplorer.Acoustics
{
    /// <summary>
    /// Indexed access to the levels of a sample, taken either from a list or from a data record.
    /// </summary>
    internal class SampleLevels
    {
        /// <summary>
        /// Levels given as a list.
        /// </summary>
        private readonly IList<double> values;

        /// <summary>
        /// Levels given as a data record, the first column being skipped.
        /// </summary>
        private readonly IDataRecord record;

        /// <summary>
        /// Creates the accessor over a list of levels.
        /// </summary>
        /// <param name="values">Levels.</param>
        internal SampleLevels(IList<double> values)
        {
            this.values = values;
        }

        /// <summary>
        /// Creates the accessor over a data record.
        /// </summary>
        /// <param name="record">Record holding the levels after its first column.</param>
        internal SampleLevels(IDataRecord record)
        {
            this.record = record;
        }

        /// <summary>
        /// Level at the given position.
        /// </summary>
        /// <param name="index">Position of the level.</param>
        /// <returns>The level.</returns>
        internal float this[int index]
        {
            get
            {
                // The list takes precedence when both sources could exist; only one constructor
                // assigns each field, so exactly one of them is set unless null was passed.
                if (values != null)
                    return (float)values[index];
                // The record offset of one skips its first column, so index 0 reads column 1. The
                // cast is an unboxing conversion, so the column must hold a boxed float; DBNull or
                // a double throws InvalidCastException.
                return (float)record[index + 1];
            }
        }
    }
}
