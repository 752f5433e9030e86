/*
 * Saves and loads the automatic marker options as a single row of the AutomaticMarkersOptions
 * table in a SQL Server Compact database, on a connection the caller supplies. CreateTable builds
 * the 27-column table and inserts the first row. UpdateTable first checks INFORMATION_SCHEMA for
 * the table and hands over to CreateTable when it is missing; otherwise it overwrites a subset of
 * the columns. UpdateTableNew overwrites all 27 columns and expects the table to exist.
 * ReadOptionsTable maps the first row back onto a new options object, with TimeSpan values kept as
 * tick counts and day values kept as DayOfWeek numbers.
 */
using Ionic.Zip;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml.Serialization;

namespace DataExplorer.DAL
{
    internal class DB_AutomaticMarkersOptions
    {
        #region Constants & Fields

        /// <summary>
        /// Shared by every command this class builds; the class never opens, closes or disposes it,
        /// so the caller must have it open before any method runs.
        /// </summary>
        private readonly SqlCeConnection conn;

        #endregion

        #region Constructor

        internal DB_AutomaticMarkersOptions(SqlCeConnection conn)
        {
            this.conn = conn;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Must run only once per database: a second call fails when create table meets the
        /// existing table. The insert that follows gives the table the single row that the update
        /// methods overwrite and ReadOptionsTable reads.
        /// </summary>
        internal void CreateTable(AutomaticMarkersOptions rule)
        {
            var tableName = "AutomaticMarkersOptions";

            #region Create

            // Column types match the reads in ReadOptionsTable: integer comes back as int, float
            // as double, bit as bool and bigint as long, so a type change here must also be made
            // at the matching cast there.
            string sqlCreate = $"create table {tableName} (SelectedMethod integer, LevelMidOrder integer, LevelStart float, LevelStartFor float, LevelStop float, LevelStopFor float, LevelPreTrigger float, LevelPostTrigger float, PureToneMethod integer, PureToneSubMethod integer, PureToneDifference float, PureToneDifferenceFor float, PureToneDifferenceTo float, PureToneFirstBandMidOrder integer, PureToneLastBandMidOrder integer, ImpulseMethod integer, ImpulseDifference float, SelectedMarkerTypeID integer, DeleteMarkersBeforeAdding bit, TimeFromDay integer, TimeToDay integer, TimeFromTime bigint, TimeDuration bigint, WeatherFileName nvarchar(100), WeatherDataIndex integer, WeatherFrom float, WeatherTo float)";

            SqlCeCommand cmdCreate = new SqlCeCommand(sqlCreate, conn);
            cmdCreate.ExecuteNonQuery();

            #endregion

            #region Insert

            // The column list and the values list must stay in the same order, since each value
            // lands in the column at its own position.
            string sqlInsert = $"insert into {tableName} (SelectedMethod, LevelMidOrder, LevelStart, LevelStartFor, LevelStop, LevelStopFor, LevelPreTrigger, LevelPostTrigger, PureToneMethod, PureToneSubMethod, PureToneDifference, PureToneDifferenceFor, PureToneDifferenceTo, PureToneFirstBandMidOrder, PureToneLastBandMidOrder, ImpulseMethod, ImpulseDifference, SelectedMarkerTypeID, DeleteMarkersBeforeAdding, TimeFromDay, TimeToDay, TimeFromTime, TimeDuration, WeatherFileName, WeatherDataIndex, WeatherFrom, WeatherTo) " +
                $"values ( @SelectedMethod, @LevelMidOrder, @LevelStart, @LevelStartFor, @LevelStop, @LevelStopFor, @LevelPreTrigger, @LevelPostTrigger, @PureToneMethod, @PureToneSubMethod, @PureToneDifference, @PureToneDifferenceFor, @PureToneDifferenceTo, @PureToneFirstBandMidOrder, @PureToneLastBandMidOrder, @ImpulseMethod, @ImpulseDifference, @SelectedMarkerTypeID, @DeleteMarkersBeforeAdding, @TimeFromDay, @TimeToDay, @TimeFromTime, @TimeDuration, @WeatherFileName, @WeatherDataIndex, @WeatherFrom, @WeatherTo)";

            SqlCeCommand cmdSave = new SqlCeCommand(sqlInsert, conn);
            cmdSave.Parameters.Add(new SqlCeParameter("@SelectedMethod", SqlDbType.Int)).Value = rule.SelectedMethod;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelMidOrder", SqlDbType.Int)).Value = rule.LevelMidOrder;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelStart", SqlDbType.Float)).Value = rule.LevelStart;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelStartFor", SqlDbType.Float)).Value = rule.LevelStartFor;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelStop", SqlDbType.Float)).Value = rule.LevelStop;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelStopFor", SqlDbType.Float)).Value = rule.LevelStopFor;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelPreTrigger", SqlDbType.Float)).Value = rule.LevelPreTrigger;
            cmdSave.Parameters.Add(new SqlCeParameter("@LevelPostTrigger", SqlDbType.Float)).Value = rule.LevelPostTrigger;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneMethod", SqlDbType.Int)).Value = rule.PureToneMethod;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneSubMethod", SqlDbType.Int)).Value = rule.PureToneSubMethod;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneDifference", SqlDbType.Float)).Value = rule.PureToneDifference;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneDifferenceFor", SqlDbType.Float)).Value = rule.PureToneDifferenceFor;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneDifferenceTo", SqlDbType.Float)).Value = rule.PureToneDifferenceTo;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneFirstBandMidOrder", SqlDbType.Int)).Value = rule.PureToneFirstBandMidOrder;
            cmdSave.Parameters.Add(new SqlCeParameter("@PureToneLastBandMidOrder", SqlDbType.Int)).Value = rule.PureToneLastBandMidOrder;
            cmdSave.Parameters.Add(new SqlCeParameter("@ImpulseMethod", SqlDbType.Int)).Value = rule.ImpulseMethod;
            cmdSave.Parameters.Add(new SqlCeParameter("@ImpulseDifference", SqlDbType.Float)).Value = rule.ImpulseDifference;
            cmdSave.Parameters.Add(new SqlCeParameter("@SelectedMarkerTypeID", SqlDbType.Int)).Value = rule.SelectedMarkerTypeID;
            // The bool goes into a bit column, which ReadOptionsTable reads back as a bool.
            cmdSave.Parameters.Add(new SqlCeParameter("@DeleteMarkersBeforeAdding", SqlDbType.Bit)).Value = rule.DeleteMarkersBeforeAdding;
            cmdSave.Parameters.Add(new SqlCeParameter("@TimeFromDay", SqlDbType.Int)).Value = rule.TimeFromDay;
            cmdSave.Parameters.Add(new SqlCeParameter("@TimeToDay", SqlDbType.Int)).Value = rule.TimeToDay;
            // The TimeSpan is stored as its tick count, so 08:30 becomes 8.5 × 3600 × 10,000,000 =
            // 306,000,000,000 in the bigint column, and new TimeSpan(ticks) on reading gives back
            // exactly 08:30.
            cmdSave.Parameters.Add(new SqlCeParameter("@TimeFromTime", SqlDbType.BigInt)).Value = rule.TimeFromTime.Ticks;
            cmdSave.Parameters.Add(new SqlCeParameter("@TimeDuration", SqlDbType.BigInt)).Value = rule.TimeDuration.Ticks;
            // The column is nvarchar(100), so the stored name has room for 100 characters.
            cmdSave.Parameters.Add(new SqlCeParameter("@WeatherFileName", SqlDbType.NVarChar)).Value = rule.WeatherFileName;
            // TimeFromDay and TimeToDay are stored as the numbers of their values; for example
            // DayOfWeek.Monday goes into the integer column as 1.
            cmdSave.Parameters.Add(new SqlCeParameter("@WeatherDataIndex", SqlDbType.Int)).Value = rule.WeatherDataIndex;
            cmdSave.Parameters.Add(new SqlCeParameter("@WeatherFrom", SqlDbType.Float)).Value = rule.WeatherFrom;
            cmdSave.Parameters.Add(new SqlCeParameter("@WeatherTo", SqlDbType.Float)).Value = rule.WeatherTo;
            cmdSave.ExecuteNonQuery();

            #endregion
        }

        /// <summary>
        /// Creates the table and its row through CreateTable when the table does not yet exist;
        /// where it does exist, the existing row is updated.
        /// </summary>
        internal void UpdateTable(AutomaticMarkersOptions rule)
        {
            // Must match both the name used by CreateTable and the name checked in
            // INFORMATION_SCHEMA, or the existence test and the update target different tables.
            var tableName = "AutomaticMarkersOptions";

            // The table name goes in as a parameter rather than being pasted into the SQL, and
            // counting rows of the schema view gives 0 or 1 instead of throwing when the table is
            // absent.
            SqlCeCommand cmdExists = new SqlCeCommand("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME = @TableName", conn);
            cmdExists.Parameters.Add(new SqlCeParameter("@TableName", SqlDbType.NVarChar)).Value = tableName;
            // ExecuteScalar returns the count boxed; Convert.ToInt32 accepts it whatever integer
            // type the provider boxes.
            if (Convert.ToInt32(cmdExists.ExecuteScalar()) == 0)
            {
                // On first use the whole rule, including the time and weather fields, is written
                // by the insert in CreateTable, so no update is needed afterwards.
                CreateTable(rule);
                return;
            }

            // The set list names 17 columns. PureToneSubMethod, PureToneDifferenceTo and the time
            // and weather columns keep whatever values they already hold. There is no where
            // clause, so the single row that CreateTable inserted is the one overwritten.
            string sqlUpdate = $"update {tableName} set " +
                $"SelectedMethod = @SelectedMethod, " +
                $"LevelMidOrder = @LevelMidOrder, " +
                $"LevelStart = @LevelStart, " +
                $"LevelStartFor = @LevelStartFor, " +
                $"LevelStop = @LevelStop, " +
                $"LevelStopFor = @LevelStopFor, " +
                $"LevelPreTrigger = @LevelPreTrigger, " +
                $"LevelPostTrigger = @LevelPostTrigger, " +
                $"PureToneMethod = @PureToneMethod, " +
                $"PureToneDifference = @PureToneDifference, " +
                $"PureToneDifferenceFor = @PureToneDifferenceFor, " +
                $"PureToneFirstBandMidOrder = @PureToneFirstBandMidOrder, " +
                $"PureToneLastBandMidOrder = @PureToneLastBandMidOrder, " +
                $"ImpulseMethod = @ImpulseMethod, " +
                $"ImpulseDifference = @ImpulseDifference, " +
                $"SelectedMarkerTypeID = @SelectedMarkerTypeID, " +
                $"DeleteMarkersBeforeAdding = @DeleteMarkersBeforeAdding ";

            // Each parameter name here must appear in the set list above and the reverse, or the
            // command fails when it runs.
            SqlCeCommand cmdUpdate = new SqlCeCommand(sqlUpdate, conn);
            cmdUpdate.Parameters.Add(new SqlCeParameter("@SelectedMethod", SqlDbType.Int)).Value = rule.SelectedMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelMidOrder", SqlDbType.Int)).Value = rule.LevelMidOrder;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStart", SqlDbType.Float)).Value = rule.LevelStart;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStartFor", SqlDbType.Float)).Value = rule.LevelStartFor;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStop", SqlDbType.Float)).Value = rule.LevelStop;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStopFor", SqlDbType.Float)).Value = rule.LevelStopFor;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelPreTrigger", SqlDbType.Float)).Value = rule.LevelPreTrigger;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelPostTrigger", SqlDbType.Float)).Value = rule.LevelPostTrigger;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneMethod", SqlDbType.Int)).Value = rule.PureToneMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneDifference", SqlDbType.Float)).Value = rule.PureToneDifference;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneDifferenceFor", SqlDbType.Float)).Value = rule.PureToneDifferenceFor;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneFirstBandMidOrder", SqlDbType.Int)).Value = rule.PureToneFirstBandMidOrder;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneLastBandMidOrder", SqlDbType.Int)).Value = rule.PureToneLastBandMidOrder;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@ImpulseMethod", SqlDbType.Int)).Value = rule.ImpulseMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@ImpulseDifference", SqlDbType.Float)).Value = rule.ImpulseDifference;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@SelectedMarkerTypeID", SqlDbType.Int)).Value = rule.SelectedMarkerTypeID;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@DeleteMarkersBeforeAdding", SqlDbType.Bit)).Value = rule.DeleteMarkersBeforeAdding;
            // Writes the listed columns in every row of the table; after CreateTable that is
            // exactly one row.
            cmdUpdate.ExecuteNonQuery();
        }

        /// <summary>
        /// Unlike UpdateTable, this does not check whether the table exists, so it relies on
        /// CreateTable or UpdateTable having built the table before. It writes every one of the 27
        /// columns that CreateTable defines.
        /// </summary>
        internal void UpdateTableNew(AutomaticMarkersOptions rule)
        {
            var tableName = "AutomaticMarkersOptions";

            // Lists the same 27 columns, in the same order, as the create and insert statements,
            // so a new column needs an entry in all three places as well as in ReadOptionsTable.
            string sqlUpdate = $"update {tableName} set " +
                $"SelectedMethod = @SelectedMethod, " +
                $"LevelMidOrder = @LevelMidOrder, " +
                $"LevelStart = @LevelStart, " +
                $"LevelStartFor = @LevelStartFor, " +
                $"LevelStop = @LevelStop, " +
                $"LevelStopFor = @LevelStopFor, " +
                $"LevelPreTrigger = @LevelPreTrigger, " +
                $"LevelPostTrigger = @LevelPostTrigger, " +
                $"PureToneMethod = @PureToneMethod, " +
                $"PureToneSubMethod = @PureToneSubMethod, " +
                $"PureToneDifference = @PureToneDifference, " +
                $"PureToneDifferenceFor = @PureToneDifferenceFor, " +
                $"PureToneDifferenceTo = @PureToneDifferenceTo, " +
                $"PureToneFirstBandMidOrder = @PureToneFirstBandMidOrder, " +
                $"PureToneLastBandMidOrder = @PureToneLastBandMidOrder, " +
                $"ImpulseMethod = @ImpulseMethod, " +
                $"ImpulseDifference = @ImpulseDifference, " +
                $"SelectedMarkerTypeID = @SelectedMarkerTypeID, " +
                $"DeleteMarkersBeforeAdding = @DeleteMarkersBeforeAdding, " +
                $"TimeFromDay = @TimeFromDay, " +
                $"TimeToDay = @TimeToDay, " +
                $"TimeFromTime = @TimeFromTime, " +
                $"TimeDuration = @TimeDuration, " +
                $"WeatherFileName = @WeatherFileName, " +
                $"WeatherDataIndex = @WeatherDataIndex, " +
                $"WeatherFrom = @WeatherFrom, " +
                $"WeatherTo = @WeatherTo ";

            // The parameters mirror those in CreateTable one for one, including the tick
            // conversion for the two TimeSpan values.
            SqlCeCommand cmdUpdate = new SqlCeCommand(sqlUpdate, conn);
            cmdUpdate.Parameters.Add(new SqlCeParameter("@SelectedMethod", SqlDbType.Int)).Value = rule.SelectedMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelMidOrder", SqlDbType.Int)).Value = rule.LevelMidOrder;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStart", SqlDbType.Float)).Value = rule.LevelStart;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStartFor", SqlDbType.Float)).Value = rule.LevelStartFor;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStop", SqlDbType.Float)).Value = rule.LevelStop;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelStopFor", SqlDbType.Float)).Value = rule.LevelStopFor;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelPreTrigger", SqlDbType.Float)).Value = rule.LevelPreTrigger;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@LevelPostTrigger", SqlDbType.Float)).Value = rule.LevelPostTrigger;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneMethod", SqlDbType.Int)).Value = rule.PureToneMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneSubMethod", SqlDbType.Int)).Value = rule.PureToneSubMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneDifference", SqlDbType.Float)).Value = rule.PureToneDifference;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneDifferenceFor", SqlDbType.Float)).Value = rule.PureToneDifferenceFor;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneDifferenceTo", SqlDbType.Float)).Value = rule.PureToneDifferenceTo;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneFirstBandMidOrder", SqlDbType.Int)).Value = rule.PureToneFirstBandMidOrder;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@PureToneLastBandMidOrder", SqlDbType.Int)).Value = rule.PureToneLastBandMidOrder;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@ImpulseMethod", SqlDbType.Int)).Value = rule.ImpulseMethod;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@ImpulseDifference", SqlDbType.Float)).Value = rule.ImpulseDifference;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@SelectedMarkerTypeID", SqlDbType.Int)).Value = rule.SelectedMarkerTypeID;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@DeleteMarkersBeforeAdding", SqlDbType.Bit)).Value = rule.DeleteMarkersBeforeAdding;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@TimeFromDay", SqlDbType.Int)).Value = rule.TimeFromDay;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@TimeToDay", SqlDbType.Int)).Value = rule.TimeToDay;
            // Ticks keep the full TimeSpan precision in the bigint column; for example a duration
            // of 2 hours is stored as 72,000,000,000.
            cmdUpdate.Parameters.Add(new SqlCeParameter("@TimeFromTime", SqlDbType.BigInt)).Value = rule.TimeFromTime.Ticks;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@TimeDuration", SqlDbType.BigInt)).Value = rule.TimeDuration.Ticks;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@WeatherFileName", SqlDbType.NVarChar)).Value = rule.WeatherFileName;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@WeatherDataIndex", SqlDbType.Int)).Value = rule.WeatherDataIndex;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@WeatherFrom", SqlDbType.Float)).Value = rule.WeatherFrom;
            cmdUpdate.Parameters.Add(new SqlCeParameter("@WeatherTo", SqlDbType.Float)).Value = rule.WeatherTo;
            // With no where clause this overwrites all rows at once, which is the single options
            // row.
            cmdUpdate.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns a new options object in every case. When the table has no row, every field keeps
        /// the default that the AutomaticMarkersOptions constructor gives it.
        /// </summary>
        internal AutomaticMarkersOptions ReadOptionsTable()
        {
            // Created before the query, so an empty table still returns this object rather than
            // null.
            var result = new AutomaticMarkersOptions();

            string sqlSelect = $"select * from AutomaticMarkersOptions";
            SqlCeCommand cmd = new SqlCeCommand(sqlSelect, conn);

            // The using block closes the reader even when a cast below throws, which frees the
            // shared connection for the next command.
            using (SqlCeDataReader dataReader = cmd.ExecuteReader())
            {
                // Only the first row is read, which is the single row that CreateTable inserts.
                if (dataReader.Read())
                {
                    // Each cast unboxes the value to the exact CLR type of its column, so int for
                    // integer, double for float, bool for bit and long for bigint; unboxing to any
                    // other type throws InvalidCastException.
                    result.SelectedMethod = (int)dataReader["SelectedMethod"];
                    result.LevelMidOrder = (int)dataReader["LevelMidOrder"];
                    result.LevelStart = (double)dataReader["LevelStart"];
                    result.LevelStartFor = (double)dataReader["LevelStartFor"];
                    result.LevelStop = (double)dataReader["LevelStop"];
                    result.LevelStopFor = (double)dataReader["LevelStopFor"];
                    result.LevelPreTrigger = (double)dataReader["LevelPreTrigger"];
                    result.LevelPostTrigger = (double)dataReader["LevelPostTrigger"];
                    result.PureToneMethod = (int)dataReader["PureToneMethod"];
                    result.PureToneSubMethod = (int)dataReader["PureToneSubMethod"];
                    result.PureToneDifference = (double)dataReader["PureToneDifference"];
                    result.PureToneDifferenceFor = (double)dataReader["PureToneDifferenceFor"];
                    result.PureToneDifferenceTo = (double)dataReader["PureToneDifferenceTo"];
                    result.PureToneFirstBandMidOrder = (int)dataReader["PureToneFirstBandMidOrder"];
                    result.PureToneLastBandMidOrder = (int)dataReader["PureToneLastBandMidOrder"];
                    result.ImpulseMethod = (int)dataReader["ImpulseMethod"];
                    result.ImpulseDifference = (double)dataReader["ImpulseDifference"];
                    result.SelectedMarkerTypeID = (int)dataReader["SelectedMarkerTypeID"];
                    result.DeleteMarkersBeforeAdding = (bool)dataReader["DeleteMarkersBeforeAdding"];
                    // The integer column unboxes directly to DayOfWeek because that enum's
                    // underlying type is int; for example a stored 5 becomes DayOfWeek.Friday.
                    result.TimeFromDay = (DayOfWeek)dataReader["TimeFromDay"];
                    result.TimeToDay = (DayOfWeek)dataReader["TimeToDay"];
                    // Rebuilds the TimeSpan from the stored tick count, so 306,000,000,000 gives
                    // back 08:30:00.
                    result.TimeFromTime = new TimeSpan((long)dataReader["TimeFromTime"]);
                    result.TimeDuration = new TimeSpan((long)dataReader["TimeDuration"]);
                    // The name comes back as the string written from WeatherFileName into the
                    // nvarchar column.
                    result.WeatherFileName = (string)dataReader["WeatherFileName"];
                    result.WeatherDataIndex = (int)dataReader["WeatherDataIndex"];
                    result.WeatherFrom = (double)dataReader["WeatherFrom"];
                    result.WeatherTo = (double)dataReader["WeatherTo"];
                }
            }

            // Holds either the values read from the row or, when the table is empty, the
            // constructor defaults.
            return result;
        }

        #endregion
    }
}
