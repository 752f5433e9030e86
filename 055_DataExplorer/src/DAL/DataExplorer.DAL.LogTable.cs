/*
 * Holds what is known about one stored log: its first and last timestamps, its row count and two
 * prepared SQL Server Compact commands. All values are fixed by the internal constructor, and the
 * commands are only handed back inside the assembly through their getters.
 */
using System;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL
{
    public class LogTable
    {
        private DateTime minDate;
        private DateTime maxDate;
        private int count;
        private SqlCeCommand readDateRangeCommand;
        private SqlCeCommand readRowsCommand;

        public DateTime MinDate
        {
            get { return minDate; }
            private set { minDate = value; }
        }

        public DateTime MaxDate
        {
            get { return maxDate; }
            private set { maxDate = value; }
        }

        public int Count
        {
            get { return count; }
            private set { count = value; }
        }

        /// <summary>
        /// Returns the command exactly as passed to the constructor; this class never runs or
        /// disposes it.
        /// </summary>
        internal SqlCeCommand GetReadDateRangeCommand()
        {
            return readDateRangeCommand;
        }

        private void SetReadDateRangeCommand(SqlCeCommand value)
        {
            readDateRangeCommand = value;
        }

        internal SqlCeCommand GetReadRowsCommand()
        {
            return readRowsCommand;
        }

        private void SetReadRowsCommand(SqlCeCommand value)
        {
            readRowsCommand = value;
        }

        /// <summary>
        /// No argument is checked; null commands are stored as given.
        /// </summary>
        internal LogTable(DateTime minDate, DateTime maxDate, int count,
            SqlCeCommand readDateRangeCommand, SqlCeCommand readRowsCommand)
        {
            MinDate = minDate;
            MaxDate = maxDate;
            Count = count;
            SetReadDateRangeCommand(readDateRangeCommand);
            SetReadRowsCommand(readRowsCommand);
        }
    }
}
