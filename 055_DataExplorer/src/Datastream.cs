using System;
using System.Collections.Generic;
using System.Data;

namespace DataExplorer
{
    /// <summary>
    /// A datastream is basically a float indexer over a list of doubles.
    /// It exists because we need to be able to serve up data from either a list or the raw Database
    /// (which is stored as a reader of some sort which needs you to navigate... it's stupid)
    /// so this doesn't matter where the data returned by the indexer comes from.
    /// </summary>
    internal class DataStream
    {
        private readonly IList<double> _list;
        private readonly IDataRecord _reader;

        internal DataStream(IList<double> c)
        {
            _list = c;
        }

        internal DataStream(IDataRecord c)
        {
            _reader = c;
        }

        /// <summary>
        /// A list wins when one was given. A record is read one column further on, so stream index
        /// 0 maps to record column 1. Both sources are narrowed to float.
        /// </summary>
        internal float this[int c] => (_list != null) ? (float)_list[c] : Convert.ToSingle(_reader[c + 1]);
    }
}
