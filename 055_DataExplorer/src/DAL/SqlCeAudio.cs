/*
 * Creates, fills and reads a single SQL Server Compact table of audio records, each spanning a
 * start and end date, all through one connection handed in at construction. CreateAudioTable has
 * to run once before InsertAudio or GetAudioData, since both name the table directly. Every method
 * builds a new command per call and sets no transaction, so each statement runs on its own. The
 * wave format goes in as a parameter of type Int and comes back out through int and ushort into
 * WaveFormat.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;

using TordeZo.Media;

namespace DataExplorer.DAL
{
    internal class SqlCeAudio
    {
        /// <summary>
        /// Owned by the caller: this class never opens, closes or disposes it, so it must already
        /// be open when any method runs.
        /// </summary>
        private readonly SqlCeConnection sqlCeConnection_;

        /// <summary>
        /// Stores the connection without checks; a null one only fails at the first command.
        /// </summary>
        internal SqlCeAudio(SqlCeConnection sqlCeConnection)
        {
            this.sqlCeConnection_ = sqlCeConnection;
        }

        #region Create Table Methods

        /// <summary>
        /// Runs two statements in order; if the table already exists, CREATE TABLE fails and the
        /// index is never made.
        /// </summary>
        internal void CreateAudioTable()
        {
            // Every column apart from ID and the dates allows NULL, but GetAudioData casts each
            // non-string one directly, so a NULL in any of those makes reading throw.
            var createTableCommand = new SqlCeCommand(
                "CREATE TABLE [AudioTable] (" +
                "[ID] int NOT NULL PRIMARY KEY IDENTITY (1,1), " +
                "[StartDate] datetime NOT NULL, " +
                "[EndDate] datetime NOT NULL, " +
                "[Channels] int NULL, " +
                "[SampleRate] int NULL, " +
                "[BitRate] int NULL, " +
                "[BlockAlign] int NULL, " +
                "[AverageBytesPerSecond] int NULL, " +
                "[WaveFormat] int NULL, " +
                "[Description] nvarchar(255) NULL, " +
                "[Originator] nvarchar(32) NULL, " +
                "[Version] int NULL, " +
                "[CodingHistory] nvarchar(255) NULL, " +
                "[DataPosition] bigint NULL" +
                ");", this.sqlCeConnection_);
            createTableCommand.ExecuteNonQuery();

            // Composite key ordered StartDate then EndDate, so lookups that constrain StartDate
            // first can use it.
            var indexColumnsCommand = new SqlCeCommand("CREATE INDEX [idxIntervals] ON [AudioTable] ([StartDate] ASC, [EndDate] ASC);", this.sqlCeConnection_);
            indexColumnsCommand.ExecuteNonQuery();
        }
        #endregion

        #region Insert Data Methods

        /// <summary>
        /// ID is not passed because IDENTITY (1,1) assigns it, starting at 1 and stepping by 1.
        /// Each call runs one INSERT.
        /// </summary>
        internal void InsertAudio(System.DateTime startDate, System.DateTime endDate, int channels, int sampleRate, int bitRate, int blockAlign, int averageBytesPerSecond, WaveFormat waveFormat, string description, string originator, int version, string codingHistory, long dataPosition)
        {
            // Placeholders @p1 to @p13 line up one to one with the listed columns, so adding a
            // column means adding a name, a placeholder, a parameter and a value together.
            var insertAudioCommand = new SqlCeCommand("INSERT INTO [AudioTable] ([StartDate], [EndDate], [Channels], [SampleRate], [BitRate], [BlockAlign], [AverageBytesPerSecond], [WaveFormat], [Description], [Originator], [Version], [CodingHistory], [DataPosition])" +
                " VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)", this.sqlCeConnection_)
            {
                Parameters =
                {
                    new("@p1", SqlDbType.DateTime),
                    new("@p2", SqlDbType.DateTime),
                    new("@p3", SqlDbType.Int),
                    new("@p4", SqlDbType.Int),
                    new("@p5", SqlDbType.Int),
                    new("@p6", SqlDbType.Int),
                    new("@p7", SqlDbType.Int),
                    new("@p8", SqlDbType.Int),
                    new("@p9", SqlDbType.NVarChar),
                    new("@p10", SqlDbType.NVarChar),
                    new("@p11", SqlDbType.Int),
                    new("@p12", SqlDbType.NVarChar),
                    new("@p13", SqlDbType.BigInt)
                }
            };
            insertAudioCommand.Parameters["@p1"].Value = startDate;
            insertAudioCommand.Parameters["@p2"].Value = endDate;
            insertAudioCommand.Parameters["@p3"].Value = channels;
            insertAudioCommand.Parameters["@p4"].Value = sampleRate;
            insertAudioCommand.Parameters["@p5"].Value = bitRate;
            insertAudioCommand.Parameters["@p6"].Value = blockAlign;
            insertAudioCommand.Parameters["@p7"].Value = averageBytesPerSecond;
            // GetAudioData turns the stored int back through ushort, so a value outside the ushort
            // range would not come back as stored.
            insertAudioCommand.Parameters["@p8"].Value = waveFormat;
            insertAudioCommand.Parameters["@p9"].Value = description;
            insertAudioCommand.Parameters["@p10"].Value = originator;
            insertAudioCommand.Parameters["@p11"].Value = version;
            insertAudioCommand.Parameters["@p12"].Value = codingHistory;
            insertAudioCommand.Parameters["@p13"].Value = dataPosition;
            insertAudioCommand.ExecuteNonQuery();
        }
        #endregion

        #region Read Data Methods

        internal IList<AudioRow> GetAudioData()
        {
            // No ORDER BY, so rows come back in whatever order the engine returns them.
            var readCommand = new SqlCeCommand("SELECT [ID], [StartDate], [EndDate], [Channels], [SampleRate], [BitRate], [BlockAlign], [AverageBytesPerSecond], [WaveFormat], [Description], [Originator], [Version], [CodingHistory], [DataPosition] FROM [AudioTable]", this.sqlCeConnection_);
            var results = new List<AudioRow>();

            // The using block disposes the reader even if a cast below throws midway.
            using (var r = readCommand.ExecuteReader())
            {
                while (r.Read())
                {
                    // Unboxing needs the exact stored type: ID reads as int and DataPosition as
                    // long, matching int and bigint. For example a stored WaveFormat of 1 unboxes
                    // to int 1, narrows to ushort 1, then becomes the WaveFormat with value 1. The
                    // string columns use as, so a NULL there yields null instead of throwing.
                    results.Add(new(
                                    (int)r["ID"],
                                    (System.DateTime)r["StartDate"],
                                    (System.DateTime)r["EndDate"],
                                    (int)r["Channels"],
                                    (int)r["SampleRate"],
                                    (int)r["BitRate"],
                                    (int)r["BlockAlign"],
                                    (int)r["AverageBytesPerSecond"],
                                    (WaveFormat)(ushort)(int)r["WaveFormat"],
                                    r["Description"] as string,
                                    r["Originator"] as string,
                                    (int)r["Version"],
                                    r["CodingHistory"] as string,
                                    (long)r["DataPosition"]
                                    ));
                }
            }

            // An empty table gives an empty list, never null.
            return results;
        }
        #endregion
    }
}
