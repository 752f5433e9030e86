/*
 * Stores and reads wave-file metadata rows in a SQL Server Compact database through a connection
 * handed in by the caller; this class neither opens nor disposes it. EnsureTablesExist should run
 * first: it creates the WaveFile table, and an identically shaped WaveFileTemp table, when they
 * are missing. Save then inserts one row per call into WaveFile, and GetList reads every row of
 * WaveFile back into AudioRow objects; neither of them touches WaveFileTemp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using DataExplorer.DAL;

namespace DataExplorer.DAL.SqlCe
{
	internal class AudioDatabaseConnection
	{
        /// <summary>
        /// Every command here uses this connection, so it must be open before any method runs.
        /// </summary>
        private readonly SqlCeConnection _connection;

        internal AudioDatabaseConnection(SqlCeConnection connection)
        {
            this._connection = connection;
        }

        /// <summary>
        /// Each table is checked on its own through INFORMATION_SCHEMA.TABLES, so a database
        /// holding only one of them gets just the other created. Calling this again leaves existing
        /// tables and their rows untouched.
        /// </summary>
        internal void EnsureTablesExist()
        {
            SqlCeCommand command = new SqlCeCommand(@"SELECT COUNT(*)
                 FROM  INFORMATION_SCHEMA.TABLES 
                 WHERE TABLE_NAME = 'WaveFile'", this._connection);
            // ExecuteScalar returns the COUNT as a boxed value; Convert.ToInt32 turns it into an
            // int, and 0 means the table is absent.
            if (Convert.ToInt32(command.ExecuteScalar()) == 0)
            {
            // ID is an identity column starting at 1, so inserts never supply it; the wave format
            // goes into a smallint column.
            command = new SqlCeCommand(@"
            CREATE TABLE [dbo].[WaveFile]
            (
                [ID] int identity(1,1) primary key,
	            [WAV_TIME] datetime,
	            [WAV_BROADCASTE_TIME] datetime,
                [WAV_LENGTH] int,
                [WAV_CHANNELS] int,
                [WAV_BITRATE] int,
                [WAV_BLOCKALIGN] int,
                [WAV_BITSPERSAMPLE] int,
                [WAV_WAVEFORMAT] smallint,
                [WAV_ORIGINALFILE] ntext,
                [WAV_ORIGINALFILENAME] ntext,
                [WAV_FREQUENCY] int,
                [WAV_STRING1] ntext,
                [WAV_INT1] bigint
            )", this._connection);

            command.ExecuteNonQuery();
            }
            command = new SqlCeCommand(@"SELECT COUNT(*)
                 FROM  INFORMATION_SCHEMA.TABLES 
                 WHERE TABLE_NAME = 'WaveFileTemp'", this._connection);
            if (Convert.ToInt32(command.ExecuteScalar()) == 0)
            {
            // Same columns as WaveFile; nothing in this class writes to or reads from this table
            // afterwards.
            command = new SqlCeCommand(@"
            CREATE TABLE [dbo].[WaveFileTemp]
            (
                [ID] int identity(1,1) primary key,
	            [WAV_TIME] datetime,
	            [WAV_BROADCASTE_TIME] datetime,
                [WAV_LENGTH] int,
                [WAV_CHANNELS] int,
                [WAV_BITRATE] int,
                [WAV_BLOCKALIGN] int,
                [WAV_BITSPERSAMPLE] int,
                [WAV_WAVEFORMAT] smallint,
                [WAV_ORIGINALFILE] ntext,
                [WAV_ORIGINALFILENAME] ntext,
                [WAV_FREQUENCY] int,
                [WAV_STRING1] ntext,
                [WAV_INT1] bigint
            )", this._connection);

            command.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Inserts a single row into WaveFile; the caller supplies every column except ID, which
        /// the identity column assigns.
        /// </summary>
        internal void Save(DateTime wav_time, DateTime wav_broadcaste_time, Int32 wav_length, Int32 wav_channels, Int32 wav_bitrate, Int32 wav_blockalign, Int32 wav_bitspersample, WaveFormat wav_waveformat, string wav_originalfile, string wav_originalfilename, Int32 wav_frequency, string wav_string1, Int64 wav_int1)
        {
            // WaveFile
            SqlCeCommand command = new SqlCeCommand(@"insert into [dbo].[WaveFile]
            (
              [WAV_TIME],
	          [WAV_BROADCASTE_TIME],
              [WAV_LENGTH],
              [WAV_CHANNELS],
              [WAV_BITRATE],
              [WAV_BLOCKALIGN],
              [WAV_BITSPERSAMPLE],
              [WAV_WAVEFORMAT],
              [WAV_ORIGINALFILE],
              [WAV_ORIGINALFILENAME],
              [WAV_FREQUENCY],
              [WAV_STRING1],
              [WAV_INT1]
            )
            VALUES
            (
              @WAV_TIME,
              @WAV_BROADCASTE_TIME,
              @WAV_LENGTH,
              @WAV_CHANNELS,
              @WAV_BITRATE,
              @WAV_BLOCKALIGN,
              @WAV_BITSPERSAMPLE,
              @WAV_WAVEFORMAT,
              @WAV_ORIGINALFILE,
              @WAV_ORIGINALFILENAME,
              @WAV_FREQUENCY,
              @WAV_STRING1,
              @WAV_INT1
            )", this._connection);

            // Parameter types are declared up front rather than inferred from the values set
            // below; the wave format is sent as Int although its column is smallint, so the engine
            // narrows it on insert.
            command.Parameters.Add(new SqlCeParameter("@WAV_TIME", SqlDbType.DateTime));
            command.Parameters.Add(new SqlCeParameter("@WAV_BROADCASTE_TIME", SqlDbType.DateTime));
            command.Parameters.Add(new SqlCeParameter("@WAV_LENGTH", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_CHANNELS", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_BITRATE", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_BLOCKALIGN", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_BITSPERSAMPLE", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_WAVEFORMAT", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_ORIGINALFILE", SqlDbType.NVarChar));
            command.Parameters.Add(new SqlCeParameter("@WAV_ORIGINALFILENAME", SqlDbType.NVarChar));
            command.Parameters.Add(new SqlCeParameter("@WAV_FREQUENCY", SqlDbType.Int));
            command.Parameters.Add(new SqlCeParameter("@WAV_STRING1", SqlDbType.NVarChar));
            command.Parameters.Add(new SqlCeParameter("@WAV_INT1", SqlDbType.BigInt));

            command.Parameters ["@WAV_TIME"].Value = wav_time;
            command.Parameters ["@WAV_BROADCASTE_TIME"].Value = wav_broadcaste_time;
            command.Parameters ["@WAV_LENGTH"].Value = wav_length;
            command.Parameters ["@WAV_CHANNELS"].Value = wav_channels;
            command.Parameters ["@WAV_BITRATE"].Value = wav_bitrate;
            command.Parameters ["@WAV_BLOCKALIGN"].Value = wav_blockalign;
            command.Parameters ["@WAV_BITSPERSAMPLE"].Value = wav_bitspersample;
            command.Parameters ["@WAV_WAVEFORMAT"].Value = wav_waveformat;
            command.Parameters ["@WAV_ORIGINALFILE"].Value = wav_originalfile;
            command.Parameters ["@WAV_ORIGINALFILENAME"].Value = wav_originalfilename;
            command.Parameters ["@WAV_FREQUENCY"].Value = wav_frequency;
            command.Parameters ["@WAV_STRING1"].Value = wav_string1;
            command.Parameters ["@WAV_INT1"].Value = wav_int1;

            // One ExecuteNonQuery per call; no transaction is set on the command.
            command.ExecuteNonQuery();

        }

		/// <summary>
		/// Reads all of WaveFile in one pass with no filter or ORDER BY, so rows come back in
		/// whatever order the engine returns. The list is fully built before the reader is
		/// disposed, so the caller never holds a live reader.
		/// </summary>
		internal IList<AudioRow> GetList()
        {
            SqlCeCommand command = new SqlCeCommand(@"select [WAV_TIME], [WAV_BROADCASTE_TIME], [WAV_LENGTH], [WAV_CHANNELS], [WAV_BITRATE], [WAV_BLOCKALIGN], [WAV_BITSPERSAMPLE], [WAV_WAVEFORMAT], [WAV_ORIGINALFILE], [WAV_ORIGINALFILENAME], [WAV_FREQUENCY], [WAV_STRING1], [WAV_INT1], [ID] from [WaveFile]", this._connection);
            List<AudioRow> result = new List<AudioRow>();
            // Values are read by column name, so the column order in the SELECT does not matter to
            // the casts below.
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The wave format is unboxed as Int16 and converted through UInt16 before the
                    // enum cast; a NULL in any column makes its cast throw.
                    result.Add(new AudioRow((int)reader["ID"], (DateTime)reader["WAV_TIME"], (DateTime)reader["WAV_BROADCASTE_TIME"], (Int32)reader["WAV_LENGTH"], (Int32)reader["WAV_CHANNELS"], (Int32)reader["WAV_BITRATE"], (Int32)reader["WAV_BLOCKALIGN"], (Int32)reader["WAV_BITSPERSAMPLE"], (WaveFormat)(UInt16)(Int16)reader["WAV_WAVEFORMAT"], (string)reader["WAV_ORIGINALFILE"], (string)reader["WAV_ORIGINALFILENAME"], (Int32)reader["WAV_FREQUENCY"], (string)reader["WAV_STRING1"], (Int64)reader["WAV_INT1"]));
                }
            }

            // An empty table yields an empty list, not null.
            return result;
        }
	}
}
