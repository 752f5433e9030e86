/*
 * Saves and loads one row of automatic-marker settings in a SQL Server Compact table, using a
 * connection the caller supplies. There are two creation paths, and each builds the table and
 * inserts the first row. One uses the full 33-column layout, and the legacy one uses 17 columns
 * and omits the sub-method, difference-to, time, weather, azimuth, elevation, MaxDpi and
 * NlLevelMidOrder columns. UpdateOptions rewrites every row with no WHERE clause, and LoadOptions
 * reads only the first row, so both treat the table as holding a single row. Both name all 33
 * columns, so they need a table that has the full set of columns.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using DataExplorer.DAL;
namespace DataExplorer.DAL
{
    /// <summary>
    /// Wraps one connection and turns an AutomaticMarkersOptions object into table rows and back.
    /// It keeps no state beyond that connection.
    /// </summary>
    class AutomaticMarkersOptionsStore
    {
        /// <summary>
        /// The class never opens, closes or disposes this connection, so its lifetime belongs to
        /// the caller. It must already be open whenever one of the methods below runs a command.
        /// </summary>
        private readonly SqlCeConnection connection;
        /// <summary>
        /// Stores the connection as given, with no check. Any problem with it only appears when a
        /// command executes.
        /// </summary>
        internal AutomaticMarkersOptionsStore(SqlCeConnection connection)
        {
            this.connection = connection;
        }
        /// <summary>
        /// Runs two separate commands, CREATE TABLE first and then INSERT. There is no transaction
        /// here, so if the insert fails the newly created table is left empty. CREATE TABLE runs
        /// unconditionally, so calling this when the table already exists fails before anything is
        /// inserted.
        /// </summary>
        internal void CreateAndInsertOptions(AutomaticMarkersOptions options)
        {
            // Each column is NOT NULL, so every option needs a value, including a non-null
            // WeatherFileName. Days are stored as INT and TimeSpans as BIGINT ticks because the
            // table has no matching native types.
            new SqlCeCommand("CREATE TABLE [AutomaticMarkersTable] ([SelectedMethod] INT NOT NULL, [LevelMidOrder] INT NOT NULL, [LevelStart] FLOAT NOT NULL, [LevelStartFor] FLOAT NOT NULL, [LevelStop] FLOAT NOT NULL, [LevelStopFor] FLOAT NOT NULL, [LevelPreTrigger] FLOAT NOT NULL, [LevelPostTrigger] FLOAT NOT NULL, [PureToneMethod] INT NOT NULL, [PureToneSubMethod] INT NOT NULL, [PureToneDifference] FLOAT NOT NULL, [PureToneDifferenceFor] FLOAT NOT NULL, [PureToneDifferenceTo] FLOAT NOT NULL, [PureToneFirstBandMidOrder] INT NOT NULL, [PureToneLastBandMidOrder] INT NOT NULL, [ImpulseMethod] INT NOT NULL, [ImpulseDifference] FLOAT NOT NULL, [SelectedMarkerTypeID] INT NOT NULL, [DeleteMarkersBeforeAdding] BIT NOT NULL,[TimeFromDay] INT NOT NULL, [TimeToDay] INT NOT NULL, [TimeFromTime] BIGINT NOT NULL, [TimeDuration] BIGINT NOT NULL,[WeatherFileName] nvarchar(260) NOT NULL, [WeatherDataIndex] INT NOT NULL, [WeatherFrom] FLOAT NOT NULL, [WeatherTo] FLOAT NOT NULL, [FromAzimuth] INT NOT NULL, [ToAzimuth] INT NOT NULL, [FromElevation] INT NOT NULL, [ToElevation] INT NOT NULL, [MaxDpi] FLOAT NOT NULL, [NlLevelMidOrder] INT NOT NULL)", this.connection).ExecuteNonQuery();
            // Parameters are bound by name, and VALUES lists @p1 to @p33 in the same order as the
            // columns. To add a setting, change the column list, the VALUES list, the parameter
            // list, and the matching parts of UpdateOptions and LoadOptions together.
            SqlCeCommand sqlCeCommand = new SqlCeCommand("INSERT INTO [AutomaticMarkersTable] ([SelectedMethod], [LevelMidOrder], [LevelStart], [LevelStartFor], [LevelStop], [LevelStopFor], [LevelPreTrigger], [LevelPostTrigger], [PureToneMethod], [PureToneSubMethod], [PureToneDifference], [PureToneDifferenceFor], [PureToneDifferenceTo], [PureToneFirstBandMidOrder], [PureToneLastBandMidOrder], [ImpulseMethod], [ImpulseDifference], [SelectedMarkerTypeID], [DeleteMarkersBeforeAdding], [TimeFromDay], [TimeToDay], [TimeFromTime], [TimeDuration], [WeatherFileName], [WeatherDataIndex], [WeatherFrom], [WeatherTo], [FromAzimuth], [ToAzimuth], [FromElevation], [ToElevation], [MaxDpi], [NlLevelMidOrder]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21, @p22, @p23, @p24, @p25, @p26, @p27, @p28, @p29, @p30, @p31, @p32, @p33)", this.connection);
            // Each Add call fixes the database type of its parameter. These must agree with the
            // column types declared above, because LoadOptions unboxes each column back to one
            // exact CLR type.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = options.SelectedMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value = options.LevelMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value = options.LevelStart;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float)).Value = options.LevelStartFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Float)).Value = options.LevelStop;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Float)).Value = options.LevelStopFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Float)).Value = options.LevelPreTrigger;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Float)).Value = options.LevelPostTrigger;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Int)).Value = options.PureToneMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Int)).Value = options.PureToneSubMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Float)).Value = options.PureToneDifference;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p12", SqlDbType.Float)).Value = options.PureToneDifferenceFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p13", SqlDbType.Float)).Value = options.PureToneDifferenceTo;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p14", SqlDbType.Int)).Value = options.PureToneFirstBandMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p15", SqlDbType.Int)).Value = options.PureToneLastBandMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p16", SqlDbType.Int)).Value = options.ImpulseMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p17", SqlDbType.Float)).Value = options.ImpulseDifference;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p18", SqlDbType.Int)).Value = options.SelectedMarkerTypeID;
            // The bool is sent as Bit, and LoadOptions reads it back as a bool.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p19", SqlDbType.Bit)).Value = options.DeleteMarkersBeforeAdding;
            // The day is written as its integer value, and LoadOptions casts it back to DayOfWeek.
            // For example, Sunday is stored as 0 and Saturday as 6.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p20", SqlDbType.Int)).Value = options.TimeFromDay;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p21", SqlDbType.Int)).Value = options.TimeToDay;
            // The TimeSpan is reduced to its tick count in 100-nanosecond units, so one hour is
            // stored as 36,000,000,000. LoadOptions rebuilds it with new TimeSpan(ticks), so the
            // value comes back exactly as it was.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p22", SqlDbType.BigInt)).Value = options.TimeFromTime.Ticks;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p23", SqlDbType.BigInt)).Value = options.TimeDuration.Ticks;
            // No size is given on the parameter. The column itself is limited to nvarchar(260), so
            // that is the longest file name the table holds.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p24", SqlDbType.NVarChar)).Value = options.WeatherFileName;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p25", SqlDbType.Int)).Value = options.WeatherDataIndex;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p26", SqlDbType.Float)).Value = options.WeatherFrom;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p27", SqlDbType.Float)).Value = options.WeatherTo;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p28", SqlDbType.Int)).Value = options.FromAzimuth;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p29", SqlDbType.Int)).Value = options.ToAzimuth;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p30", SqlDbType.Int)).Value = options.FromElevation;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p31", SqlDbType.Int)).Value = options.ToElevation;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p32", SqlDbType.Float)).Value = options.MaxDpi;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p33", SqlDbType.Int)).Value = options.NlLevelMidOrder;
            // The insert adds one row. A second call would fail earlier, at CREATE TABLE, so this
            // method cannot produce duplicate rows on its own.
            sqlCeCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Builds the older 17-column form of the same table name and writes only the fields that
        /// layout has. A database therefore holds one layout or the other under
        /// [AutomaticMarkersTable]. Like the full version, it fails if the table already exists.
        /// </summary>
        internal void CreateAndInsertLegacyOptions(AutomaticMarkersOptions options)
        {
            // Compared with the full layout, this leaves out PureToneSubMethod,
            // PureToneDifferenceTo, the four time columns, the four weather columns, the azimuth
            // and elevation ranges, MaxDpi and NlLevelMidOrder.
            new SqlCeCommand("CREATE TABLE [AutomaticMarkersTable] ([SelectedMethod] INT NOT NULL, [LevelMidOrder] INT NOT NULL, [LevelStart] FLOAT NOT NULL, [LevelStartFor] FLOAT NOT NULL, [LevelStop] FLOAT NOT NULL, [LevelStopFor] FLOAT NOT NULL, [LevelPreTrigger] FLOAT NOT NULL, [LevelPostTrigger] FLOAT NOT NULL, [PureToneMethod] INT NOT NULL, [PureToneDifference] FLOAT NOT NULL, [PureToneDifferenceFor] FLOAT NOT NULL, [PureToneFirstBandMidOrder] INT NOT NULL, [PureToneLastBandMidOrder] INT NOT NULL, [ImpulseMethod] INT NOT NULL, [ImpulseDifference] FLOAT NOT NULL, [SelectedMarkerTypeID] INT NOT NULL, [DeleteMarkersBeforeAdding] BIT NOT NULL)", this.connection).ExecuteNonQuery();
            // The parameter numbers here are renumbered to stay consecutive, so they do not match
            // the full layout. Here @p10 is PureToneDifference, while in the other methods @p10 is
            // PureToneSubMethod.
            SqlCeCommand sqlCeCommand = new SqlCeCommand("INSERT INTO [AutomaticMarkersTable] ([SelectedMethod], [LevelMidOrder], [LevelStart], [LevelStartFor], [LevelStop], [LevelStopFor], [LevelPreTrigger], [LevelPostTrigger], [PureToneMethod], [PureToneDifference], [PureToneDifferenceFor], [PureToneFirstBandMidOrder], [PureToneLastBandMidOrder], [ImpulseMethod], [ImpulseDifference], [SelectedMarkerTypeID], [DeleteMarkersBeforeAdding]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)", this.connection);
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = options.SelectedMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value = options.LevelMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value = options.LevelStart;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float)).Value = options.LevelStartFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Float)).Value = options.LevelStop;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Float)).Value = options.LevelStopFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Float)).Value = options.LevelPreTrigger;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Float)).Value = options.LevelPostTrigger;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Int)).Value = options.PureToneMethod;
            // From this point on, each parameter number is one lower, or for @p12 onward two
            // lower, than the parameter for the same field in CreateAndInsertOptions.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Float)).Value = options.PureToneDifference;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Float)).Value = options.PureToneDifferenceFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p12", SqlDbType.Int)).Value = options.PureToneFirstBandMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p13", SqlDbType.Int)).Value = options.PureToneLastBandMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p14", SqlDbType.Int)).Value = options.ImpulseMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p15", SqlDbType.Float)).Value = options.ImpulseDifference;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p16", SqlDbType.Int)).Value = options.SelectedMarkerTypeID;
            // The last of the 17 values. The option fields that have no column in this layout are
            // simply not written.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p17", SqlDbType.Bit)).Value = options.DeleteMarkersBeforeAdding;
            sqlCeCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Overwrites the settings in place. Because the statement has no WHERE clause, it changes
        /// every row in the table. With an empty table it changes nothing, and the ignored
        /// ExecuteNonQuery result gives no sign of that. A row therefore has to be created by
        /// CreateAndInsertOptions first.
        /// </summary>
        internal void UpdateOptions(AutomaticMarkersOptions options)
        {
            // Uses the same @p1 to @p33 numbering as CreateAndInsertOptions, so a field has the
            // same parameter name in both methods. The statement also names the 16 columns that
            // the legacy layout lacks.
            SqlCeCommand sqlCeCommand = new SqlCeCommand("UPDATE [AutomaticMarkersTable] SET [SelectedMethod]=@p1, [LevelMidOrder]=@p2, [LevelStart]=@p3, [LevelStartFor]=@p4, [LevelStop]=@p5, [LevelStopFor]=@p6, [LevelPreTrigger]=@p7, [LevelPostTrigger]=@p8, [PureToneMethod]=@p9, [PureToneSubMethod]=@p10, [PureToneDifference]=@p11, [PureToneDifferenceFor]=@p12, [PureToneDifferenceTo]=@p13, [PureToneFirstBandMidOrder]=@p14, [PureToneLastBandMidOrder]=@p15, [ImpulseMethod]=@p16, [ImpulseDifference]=@p17, [SelectedMarkerTypeID]=@p18, [DeleteMarkersBeforeAdding]=@p19, [TimeFromDay]=@p20, [TimeToDay]=@p21, [TimeFromTime]=@p22, [TimeDuration]=@p23,[WeatherFileName]=@p24, [WeatherDataIndex]=@p25, [WeatherFrom]=@p26, [WeatherTo]=@p27, [FromAzimuth]=@p28, [ToAzimuth]=@p29, [FromElevation]=@p30, [ToElevation]=@p31, [MaxDpi]=@p32, [NlLevelMidOrder]=@p33", this.connection);
            // The parameter types repeat those in CreateAndInsertOptions one for one. A type
            // change in one method should be made in the other and in LoadOptions as well.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Int)).Value = options.SelectedMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.Int)).Value = options.LevelMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Float)).Value = options.LevelStart;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Float)).Value = options.LevelStartFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.Float)).Value = options.LevelStop;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Float)).Value = options.LevelStopFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Float)).Value = options.LevelPreTrigger;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.Float)).Value = options.LevelPostTrigger;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Int)).Value = options.PureToneMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Int)).Value = options.PureToneSubMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.Float)).Value = options.PureToneDifference;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p12", SqlDbType.Float)).Value = options.PureToneDifferenceFor;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p13", SqlDbType.Float)).Value = options.PureToneDifferenceTo;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p14", SqlDbType.Int)).Value = options.PureToneFirstBandMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p15", SqlDbType.Int)).Value = options.PureToneLastBandMidOrder;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p16", SqlDbType.Int)).Value = options.ImpulseMethod;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p17", SqlDbType.Float)).Value = options.ImpulseDifference;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p18", SqlDbType.Int)).Value = options.SelectedMarkerTypeID;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p19", SqlDbType.Bit)).Value = options.DeleteMarkersBeforeAdding;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p20", SqlDbType.Int)).Value = options.TimeFromDay;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p21", SqlDbType.Int)).Value = options.TimeToDay;
            // The time of day and the duration go in as ticks, exactly as in
            // CreateAndInsertOptions, so LoadOptions can rebuild them with the same conversion.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p22", SqlDbType.BigInt)).Value = options.TimeFromTime.Ticks;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p23", SqlDbType.BigInt)).Value = options.TimeDuration.Ticks;
            // The file name must not be null, because the target column is NOT NULL.
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p24", SqlDbType.NVarChar)).Value = options.WeatherFileName;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p25", SqlDbType.Int)).Value = options.WeatherDataIndex;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p26", SqlDbType.Float)).Value = options.WeatherFrom;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p27", SqlDbType.Float)).Value = options.WeatherTo;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p28", SqlDbType.Int)).Value = options.FromAzimuth;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p29", SqlDbType.Int)).Value = options.ToAzimuth;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p30", SqlDbType.Int)).Value = options.FromElevation;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p31", SqlDbType.Int)).Value = options.ToElevation;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p32", SqlDbType.Float)).Value = options.MaxDpi;
            sqlCeCommand.Parameters.Add(new SqlCeParameter("@p33", SqlDbType.Int)).Value = options.NlLevelMidOrder;
            // The result, the number of affected rows, is discarded, so the caller cannot tell
            // whether any row was updated.
            sqlCeCommand.ExecuteNonQuery();
        }
        /// <summary>
        /// Starts from a freshly constructed options object and copies one row's values into it. If
        /// the table has no rows, the object comes back with only the defaults its constructor
        /// sets.
        /// </summary>
        internal AutomaticMarkersOptions LoadOptions()
        {
            AutomaticMarkersOptions automaticMarkersOptions = new AutomaticMarkersOptions();
            // The query has no ORDER BY or WHERE, so with more than one row it returns whichever
            // row the reader gives first. Naming all 33 columns means the query needs the full
            // layout.
            SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT [SelectedMethod], [LevelMidOrder], [LevelStart], [LevelStartFor], [LevelStop], [LevelStopFor], [LevelPreTrigger], [LevelPostTrigger], [PureToneMethod], [PureToneSubMethod], [PureToneDifference], [PureToneDifferenceFor], [PureToneDifferenceTo], [PureToneFirstBandMidOrder], [PureToneLastBandMidOrder], [ImpulseMethod], [ImpulseDifference], [SelectedMarkerTypeID], [DeleteMarkersBeforeAdding], [TimeFromDay], [TimeToDay], [TimeFromTime], [TimeDuration], [WeatherFileName], [WeatherDataIndex], [WeatherFrom], [WeatherTo], [FromAzimuth], [ToAzimuth], [FromElevation], [ToElevation], [MaxDpi], [NlLevelMidOrder] FROM [AutomaticMarkersTable]", this.connection);
            // The using block closes the reader when the block exits. This covers a normal return
            // and an exception thrown by one of the casts below.
            using (SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader())
            {
                // Read is called only once, so at most one row is copied. When Read returns false
                // because the table is empty, the default values are kept.
                if (sqlCeDataReader.Read())
                {
                    // These are unboxing casts, so each column must come back as exactly the
                    // expected CLR type: INT as int, FLOAT as double, BIT as bool, BIGINT as long
                    // and nvarchar as string. If a column type changes, these casts throw
                    // InvalidCastException.
                    automaticMarkersOptions.SelectedMethod = (int)sqlCeDataReader["SelectedMethod"];
                    automaticMarkersOptions.LevelMidOrder = (int)sqlCeDataReader["LevelMidOrder"];
                    automaticMarkersOptions.LevelStart = (double)sqlCeDataReader["LevelStart"];
                    automaticMarkersOptions.LevelStartFor = (double)sqlCeDataReader["LevelStartFor"];
                    automaticMarkersOptions.LevelStop = (double)sqlCeDataReader["LevelStop"];
                    automaticMarkersOptions.LevelStopFor = (double)sqlCeDataReader["LevelStopFor"];
                    automaticMarkersOptions.LevelPreTrigger = (double)sqlCeDataReader["LevelPreTrigger"];
                    automaticMarkersOptions.LevelPostTrigger = (double)sqlCeDataReader["LevelPostTrigger"];
                    automaticMarkersOptions.PureToneMethod = (int)sqlCeDataReader["PureToneMethod"];
                    automaticMarkersOptions.PureToneSubMethod = (int)sqlCeDataReader["PureToneSubMethod"];
                    automaticMarkersOptions.PureToneDifference = (double)sqlCeDataReader["PureToneDifference"];
                    automaticMarkersOptions.PureToneDifferenceFor = (double)sqlCeDataReader["PureToneDifferenceFor"];
                    automaticMarkersOptions.PureToneDifferenceTo = (double)sqlCeDataReader["PureToneDifferenceTo"];
                    automaticMarkersOptions.PureToneFirstBandMidOrder = (int)sqlCeDataReader["PureToneFirstBandMidOrder"];
                    automaticMarkersOptions.PureToneLastBandMidOrder = (int)sqlCeDataReader["PureToneLastBandMidOrder"];
                    automaticMarkersOptions.ImpulseMethod = (int)sqlCeDataReader["ImpulseMethod"];
                    automaticMarkersOptions.ImpulseDifference = (double)sqlCeDataReader["ImpulseDifference"];
                    automaticMarkersOptions.SelectedMarkerTypeID = (int)sqlCeDataReader["SelectedMarkerTypeID"];
                    // The BIT column comes back as a boxed bool.
                    automaticMarkersOptions.DeleteMarkersBeforeAdding = (bool)sqlCeDataReader["DeleteMarkersBeforeAdding"];
                    // The boxed int is unboxed straight into DayOfWeek, which shares int as its
                    // underlying type. The value is not checked to be in the range 0 to 6, so a
                    // stored 9 would load as an unnamed DayOfWeek value.
                    automaticMarkersOptions.TimeFromDay = (DayOfWeek)sqlCeDataReader["TimeFromDay"];
                    automaticMarkersOptions.TimeToDay = (DayOfWeek)sqlCeDataReader["TimeToDay"];
                    // This reverses the Ticks conversion used when saving. For example,
                    // 36,000,000,000 becomes a TimeSpan of one hour.
                    automaticMarkersOptions.TimeFromTime = new TimeSpan((long)sqlCeDataReader["TimeFromTime"]);
                    automaticMarkersOptions.TimeDuration = new TimeSpan((long)sqlCeDataReader["TimeDuration"]);
                    // The cast works only for a non-null string, which the NOT NULL column
                    // ensures.
                    automaticMarkersOptions.WeatherFileName = (string)sqlCeDataReader["WeatherFileName"];
                    automaticMarkersOptions.WeatherDataIndex = (int)sqlCeDataReader["WeatherDataIndex"];
                    automaticMarkersOptions.WeatherFrom = (double)sqlCeDataReader["WeatherFrom"];
                    automaticMarkersOptions.WeatherTo = (double)sqlCeDataReader["WeatherTo"];
                    automaticMarkersOptions.FromAzimuth = (int)sqlCeDataReader["FromAzimuth"];
                    automaticMarkersOptions.ToAzimuth = (int)sqlCeDataReader["ToAzimuth"];
                    automaticMarkersOptions.FromElevation = (int)sqlCeDataReader["FromElevation"];
                    automaticMarkersOptions.ToElevation = (int)sqlCeDataReader["ToElevation"];
                    automaticMarkersOptions.MaxDpi = (double)sqlCeDataReader["MaxDpi"];
                    automaticMarkersOptions.NlLevelMidOrder = (int)sqlCeDataReader["NlLevelMidOrder"];
                }
                // The return happens inside the using block, so the reader is disposed before the
                // caller receives the object. The object holds copied values and does not depend
                // on the reader.
                return automaticMarkersOptions;
            }
        }
    }
}
