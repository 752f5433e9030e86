/*
 * Writes a measurement into a SQL Server Compact database over one shared SqlCeConnection. Static
 * helpers create or compact a database. An instance is built from a connection string, opened with
 * Open, given data through its methods, and then closed with Close. For sample tables, xDRn builds
 * a parameterized insert command and caches it, and lDRw reuses that command for each row. The
 * other methods either run delete/insert SQL directly or hand the shared connection to helper
 * writer objects. Several of those writers are kept in fields, so a setup method must run before
 * its matching per-row method.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using DataExplorer;
using DataExplorer.DAL;

namespace Ps4
{
	/// <summary>
	/// Every statement built here runs on the single connection held by the instance. The
	/// connection must be opened with Open before any of the instance methods are called.
	/// </summary>
	internal class SqlCeMeasurementWriter : xfA.tfJ
	{
		/// <summary>
		/// Creates a new, empty database file at the place given by the connection string, using
		/// the SqlCeEngine.
		/// </summary>
		internal static void CreateDatabase(string connectionString)
		{
			SqlCeEngine engine = new SqlCeEngine(connectionString);
            engine.CreateDatabase();
		}

		/// <summary>
		/// Formats the file name into the connection-string template Const.Nlc and passes the
		/// result to CreateDatabase.
		/// </summary>
		internal static void CreateDatabaseFile(string fileName)
		{
			CreateDatabase(string.Format(Const.Nlc, fileName));
		}

		/// <summary>
		/// Compacts the database in place.
		/// </summary>
		internal static void CompactDatabase(string connectionString)
		{
			// Passing null to Compact compacts the database in place, reusing the source
			// connection settings rather than writing to a separate destination.
			SqlCeEngine engine = new SqlCeEngine(connectionString);
            engine.Compact(null);
		}

        /// <summary>
        /// This one connection is shared by every writer created below. The constructor does not
        /// open it; Open does.
        /// </summary>
        readonly SqlCeConnection connection;
        /// <summary>
        /// Keyed by table name. Entries are added by xDRn and used by lDRw; Close disposes them.
        /// </summary>
        readonly Dictionary<string, SqlCeCommand> insertCommands;

        /// <summary>
        /// Calls cDpj.TDpy.pDhF before the connection is created. The connection and the command
        /// cache are created here but nothing touches the database until Open.
        /// </summary>
        internal SqlCeMeasurementWriter(string connectionString)
        {
            cDpj.TDpy.pDhF();
            connection = new SqlCeConnection(connectionString);
            insertCommands = new Dictionary<string, SqlCeCommand>();
        }

        /// <summary>
        /// These eight fields stay null until their setup method runs: dDRH, YDR0, VDR3, CDRy,
        /// pDRk, bDhR, DDhu or XDhe. The matching per-row method would hit a null reference if
        /// called first. Calling a setup method again replaces the writer held in its field.
        /// </summary>
        wno.gnj markerWriter;
        s2N.d2S sampleWriter;
        An0.CnI audioWriter;
        S2P.m2Q markerTypeWriter;
        w2H.m2T midWriter;
        UnJ.Jnx unseenMarkerWriter;
        Y2r.o2t markerValueWriter;
        riS.wiU markerSettingsWriter;

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket inside it, so the name
        /// stays a single identifier in the SQL text. For example, a]b becomes [a]]b]. A null name
        /// returns null, which string concatenation then treats as empty.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            if (name == null) return null;
            return "[" + name.Replace("]", "]]") + "]";
        }

        public void xDRn(string tableName, List<string> columnNames)
        {
            string cmdInsert = "insert into " + QuoteIdentifier(tableName) + " (T";

            foreach (string columnName in columnNames)
            {
                cmdInsert += ", " + QuoteIdentifier(columnName);
            }

            // Value placeholders are numbered from 2, so the first listed column binds to @c2, not
            // @c1.
            cmdInsert += ") values (@ts";
            for (int i = 0; i < columnNames.Count; i++)
            {
                cmdInsert += ", @c" + (i + 2).ToString();
            }
            cmdInsert += ")";

            // The insert command is only built at this point. It is executed later by lDRw, once
            // per row.
            SqlCeCommand cmd = new SqlCeCommand(cmdInsert, connection);

            // Adds the timestamp column that the cached insert fills from @ts.
            SqlCeCommand cmd2 = new SqlCeCommand("alter table " + QuoteIdentifier(tableName) +
                                                    " add T datetime not null", connection);
            cmd2.ExecuteNonQuery();

            // The alter statements are chained into one string. For columns A and B it becomes:
            // alter table [tbl] alter column [A] real null, alter column [B] real null.
            string cmdAlter = "alter table " + QuoteIdentifier(tableName) + " alter column ";
            for (int i = 0; i < columnNames.Count; i++)
            {
                cmdAlter += (i > 0 ? ", alter column " : "") + QuoteIdentifier(columnNames[i]) + " real null";
            }
            SqlCeCommand cmd3 = new SqlCeCommand(cmdAlter, connection);
            cmd3.ExecuteNonQuery();

            // Parameter order matters. @ts sits at index 0 and column i sits at index i + 1, which
            // is the order that lDRw writes values by.
            cmd.Parameters.Add(new SqlCeParameter("@ts", System.Data.SqlDbType.DateTime));
            for (int i = 0; i < columnNames.Count; i++)
            {
                cmd.Parameters.Add(new SqlCeParameter("@c" + (i + 2).ToString(), System.Data.SqlDbType.Real));
            }
            // The indexer assigns rather than adds. Preparing the same table name again replaces
            // the cached command without disposing the old one.
            insertCommands[tableName] = cmd;
        }

        internal void Open()
        {
            // Opens the connection only if it is not already open, so calling Open more than once
            // is harmless.
            if (connection.State != System.Data.ConnectionState.Open) connection.Open();
        }

        public void lDRw(string tableName, DateTime TimeStamp, List<float?> ColumnValues)
        {
            SqlCeCommand cmd2 = insertCommands[tableName];
            cmd2.Parameters["@ts"].Value = TimeStamp;
            for (int i = 0; i < cmd2.Parameters.Count - 1; i++)
            {
                // A null float becomes DBNull, which stores SQL NULL in the nullable real column
                // set up by xDRn.
                cmd2.Parameters[i + 1].Value = ColumnValues[i] == null ? System.DBNull.Value : (object)ColumnValues[i];
            }
            cmd2.ExecuteNonQuery();
        }

        /// <summary>
        /// Closes the shared connection first, then disposes each cached insert command. Commands
        /// made elsewhere in this class are not tracked here.
        /// </summary>
        internal void Close()
        {
            connection.Close();
            foreach (SqlCeCommand command in insertCommands.Values)
            {
                command.Dispose();
            }
        }

        /// <summary>
        /// Empties VersionInfo and writes one row of type MainDB, so the table holds a single
        /// version entry after each call. The version is stored as text in the form Major.Minor; a
        /// Major of 4 and Minor of 2 gives "4.2".
        /// </summary>
        public void tDRd()
        {
            string sql = "delete from VersionInfo";
            SqlCeCommand sqlCeCommand = new SqlCeCommand(sql, connection);
            sqlCeCommand.ExecuteNonQuery();

            sql = "insert into VersionInfo (Version, Type) values (@version, 'MainDB')";
            SqlCeCommand cmdVersion = new SqlCeCommand(sql, connection);

            cmdVersion.Parameters.Add(new SqlCeParameter("@version", System.Data.SqlDbType.NVarChar)).Value = string.Format("{0}.{1}", Const.llb.Major, Const.llb.Minor);
            cmdVersion.ExecuteNonQuery();
        }

        /// <summary>
        /// Passes the row to a t2o.N2j created on the shared connection. That writer is not kept
        /// after the call.
        /// </summary>
        public void lDRZ(PropertiesRow propertiesRow)
        {
            t2o.N2j propertiesWriter = new t2o.N2j(connection);
            propertiesWriter.n2k(propertiesRow);
        }

        /// <summary>
        /// Replaces the contents of Properties with one row. It deletes every existing row, then
        /// runs a single insert built from the arguments.
        /// </summary>
        public void eDRv(string measurementName, string measurementDescription, Version version, TimeSpan excitationDuration, bool useSmoothing, SpectralLayout spectralLayout, bool useMinimumSpectralResolution, float minimumSpectralResolution, float allowedSpectrumExceedance, string excitationSignal, byte[] originalMeasurement, bool measurementDateAdjusted, double impulsePenaltyThreshold, double impulsePenaltyLimit, bool transientSound, double rejectPreviousAudioSamples, double rejectSubsequentAudioSamples, bool filteredAudioRecording, bool anechoicRecordingMethod, double tolerance, PureToneMethod? pureToneMethod, bool isRotating, int periodDuration, int numberOfPeriods, RtaResolution rtaResolution, FftPostWeighting weightingFunction, ToneAnalysisStandard toneAnalysisStandard, double duration, bool neverSaveWindSpeedAsMarkerValue, bool checkAverageSoundLevelsAgainstFloor, bool useRollingTakt, double rollingTaktMaxTime, ResultDateTimeFormat resultDateTimeFormat, double taktTimeResolution)
        {
            string sql = "delete from Properties";
            SqlCeCommand sqlCeCommand = new SqlCeCommand(sql, connection);
            sqlCeCommand.ExecuteNonQuery();

            sql = "insert into Properties (MeasurementName, MeasurementDescription, AudioLibVersion, ExcitationDuration, SpectralLayout, UseSmoothing, MinimumSpectralResolution, AllowedSpectrumExceedance, ExcitationSignal, OriginalMeasurement, MeasurementDateAdjusted, Application, UseImpulsePenaltyThreshold, ImpulsePenaltyThreshold, TransientSound, RejectPreviousAudioSamples, RejectSubsequentAudioSamples, FilteredAudioRecording, AnechoicRecordingMethod, Tolerance, PureToneMethod, IsRotating, PeriodDuration, NumberOfPeriods, RtaResolution, WeightingFunction, ToneAnalysisStandard, Duration, NeverSaveWindSpeedAsMarkerValue, CheckAverageSoundLevelsAgainstFloor, RollingTaktMaxTime, TaktTimeResolution, ResultDateTimeFormat, EditAudit) values (@name, @pinName, @audioLibVersion, @excitationDuration, @spectralLayout, @useSmoothing, @minimumSpectralResolution, @allowedSpectrumExceedance, @excitationSignal, @originalMeasurement, @measurementDateAdjusted, @application, @useImpulsePenaltyThreshold, @impulsePenaltyThreshold, @transientSound, @rejectPreviousAudioSamples, @rejectSubsequentAudioSamples, @filteredAudioRecording, @anechoicRecordingMethod, @tolerance, @pureToneMethod, @isRotating, @periodDuration, @numberOfPeriods, @rtaResolution, @weightingFunction, @standard, @duration, @neverSaveWindSpeedAsMarkerValue, @checkAverageSoundLevelsAgainstFloor, @rollingTaktMaxTime, @taktTimeResolution, @resultDateTimeFormat, @editAudit)";
            SqlCeCommand cmdProperties = new SqlCeCommand(sql, connection);
   
            cmdProperties.Parameters.Add(new SqlCeParameter("@name", System.Data.SqlDbType.NVarChar)).Value = measurementName;
            cmdProperties.Parameters.Add(new SqlCeParameter("@pinName", System.Data.SqlDbType.NVarChar)).Value = measurementDescription;
            cmdProperties.Parameters.Add(new SqlCeParameter("@audioLibVersion", System.Data.SqlDbType.NVarChar)).Value = string.Format("{0}.{1}", version.Major, version.Minor);
            // The duration is stored as a count of 100-nanosecond ticks in a bigint. For example,
            // 1.5 seconds is stored as 15,000,000.
            cmdProperties.Parameters.Add(new SqlCeParameter("@excitationDuration", System.Data.SqlDbType.BigInt)).Value = excitationDuration.Ticks; 
            // Enum values such as the spectral layout are bound to Int parameters, which stores
            // their numeric value.
            cmdProperties.Parameters.Add(new SqlCeParameter("@spectralLayout", System.Data.SqlDbType.Int)).Value = spectralLayout;
            cmdProperties.Parameters.Add(new SqlCeParameter("@useSmoothing", System.Data.SqlDbType.Bit)).Value = useSmoothing; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@minimumSpectralResolution", System.Data.SqlDbType.Bit)).Value = useMinimumSpectralResolution; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@allowedSpectrumExceedance", System.Data.SqlDbType.Real)).Value = minimumSpectralResolution; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@excitationSignal", System.Data.SqlDbType.Real)).Value = allowedSpectrumExceedance; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@originalMeasurement", System.Data.SqlDbType.NText)).Value = excitationSignal; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@measurementDateAdjusted", System.Data.SqlDbType.Image)).Value = originalMeasurement; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@application", System.Data.SqlDbType.Bit)).Value = measurementDateAdjusted; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@useImpulsePenaltyThreshold", System.Data.SqlDbType.Float)).Value = impulsePenaltyThreshold; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@impulsePenaltyThreshold", System.Data.SqlDbType.Float)).Value = impulsePenaltyLimit; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@transientSound", System.Data.SqlDbType.Bit)).Value = transientSound; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@rejectPreviousAudioSamples", System.Data.SqlDbType.Float)).Value = rejectPreviousAudioSamples; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@rejectSubsequentAudioSamples", System.Data.SqlDbType.Float)).Value = rejectSubsequentAudioSamples; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@filteredAudioRecording", System.Data.SqlDbType.Bit)).Value = filteredAudioRecording; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@anechoicRecordingMethod", System.Data.SqlDbType.Bit)).Value = anechoicRecordingMethod; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@tolerance", System.Data.SqlDbType.Float)).Value = tolerance; 
            // The nullable enum is written as SQL NULL when it has no value; otherwise its value
            // is passed as is.
            SqlCeParameter pureToneMethodParameter = cmdProperties.Parameters.Add(new SqlCeParameter("@pureToneMethod", System.Data.SqlDbType.Int));
            PureToneMethod? pureToneMethodValue = pureToneMethod;
            pureToneMethodParameter.Value = pureToneMethodValue != null ? pureToneMethodValue : (object)System.DBNull.Value; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@periodDuration", System.Data.SqlDbType.Int)).Value = periodDuration; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@numberOfPeriods", System.Data.SqlDbType.Int)).Value = numberOfPeriods; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@weightingFunction", System.Data.SqlDbType.Int)).Value = weightingFunction; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@standard", System.Data.SqlDbType.Int)).Value = toneAnalysisStandard; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@duration", System.Data.SqlDbType.Float)).Value = duration; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@neverSaveWindSpeedAsMarkerValue", System.Data.SqlDbType.Bit)).Value = neverSaveWindSpeedAsMarkerValue; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@checkAverageSoundLevelsAgainstFloor", System.Data.SqlDbType.Bit)).Value = checkAverageSoundLevelsAgainstFloor; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@rollingTaktMaxTime", System.Data.SqlDbType.Bit)).Value = useRollingTakt; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@taktTimeResolution", System.Data.SqlDbType.Float)).Value = rollingTaktMaxTime; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@resultDateTimeFormat", System.Data.SqlDbType.Int)).Value = resultDateTimeFormat; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@editAudit", System.Data.SqlDbType.Float)).Value = taktTimeResolution; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@isRotating", System.Data.SqlDbType.Bit)).Value = isRotating; 
            cmdProperties.Parameters.Add(new SqlCeParameter("@rtaResolution", System.Data.SqlDbType.Int)).Value = rtaResolution; 
            // The insert runs only after every parameter has been added. If a named placeholder
            // had no parameter, the whole statement would fail and Properties would be left empty
            // after the earlier delete.
            cmdProperties.ExecuteNonQuery();
        }

        /// <summary>
        /// Turns the dictionary into one NText value using XP1.XP3.gPq and inserts it as a new row.
        /// Nothing is deleted first, so repeated calls add more rows.
        /// </summary>
        public void mDRa(Dictionary<string, string> markerPins)
        {
            string sql = "insert into MarkerPins (MarkerPins) values (@markerPins)";
            SqlCeCommand cmdMarkerPins = new SqlCeCommand(sql, connection);

            cmdMarkerPins.Parameters.Add(new SqlCeParameter("@markerPins", System.Data.SqlDbType.NText)).Value = XP1.XP3.gPq(markerPins);
            cmdMarkerPins.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes every row from MidValues. It inserts nothing; rows are written later through
        /// pDRk and mDRq.
        /// </summary>
        public void SDRV()
        {
            string sql = "delete from MidValues";
            SqlCeCommand sqlCeCommand = new SqlCeCommand(sql, connection);
            sqlCeCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds one KnownResolutions row for each key in knownResolutionsStart. The end and count
        /// dictionaries are looked up by the same key, so each of them must contain every start key
        /// or the lookup throws. The resolution is stored as text produced by VNM.uNf.HNN. Existing
        /// rows are not removed.
        /// </summary>
        public void BDRT(Dictionary<Resolution, DateTime> knownResolutionsStart, Dictionary<Resolution, DateTime> knownResolutionsEnd, Dictionary<Resolution, int> knownResolutionsNumberOfMeasurements)
        {
            foreach (Resolution resolution in knownResolutionsStart.Keys)
            {

                string sql = "insert into KnownResolutions (TimeResolution, StartTime, EndTime, NumberOfMeasurements) values (@resolution, @start, @end, @numberOfMeasurements)";
                SqlCeCommand cmdResolution = new SqlCeCommand(sql, connection);

                cmdResolution.Parameters.Add(new SqlCeParameter("@resolution", System.Data.SqlDbType.NVarChar)).Value = VNM.uNf.HNN(resolution);
                cmdResolution.Parameters.Add(new SqlCeParameter("@start", System.Data.SqlDbType.DateTime)).Value = knownResolutionsStart[resolution];
                cmdResolution.Parameters.Add(new SqlCeParameter("@end", System.Data.SqlDbType.DateTime)).Value = knownResolutionsEnd[resolution];
                cmdResolution.Parameters.Add(new SqlCeParameter("@numberOfMeasurements", System.Data.SqlDbType.Int)).Value = knownResolutionsNumberOfMeasurements[resolution];
                cmdResolution.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates the writer that cDRI uses, for the given names, and calls its onk before any
        /// rows are written.
        /// </summary>
        public void dDRH(List<string> name)
        {
            markerWriter = new wno.gnj(connection, name);
            markerWriter.onk();
        }

        /// <summary>
        /// Forwards one row to the writer created by dDRH.
        /// </summary>
        public void cDRI(DateTime timeStamp, DateTime nominalTimeStamp, TimeSpan duration, int isMarker, string markerType, List<float?> markerValues)
        {
           markerWriter.Rnq(timeStamp, nominalTimeStamp, duration, isMarker, markerType, markerValues);
        }

        /// <summary>
        /// Creates the writer that RDRg uses and calls m24 on it first.
        /// </summary>
        public void YDR0(List<string> name)
        {
            sampleWriter = new s2N.d2S(connection, name);
            sampleWriter.m24();
        }

        /// <summary>
        /// Forwards one call to the writer created by YDR0.
        /// </summary>
        public void RDRg(int skip, TimeSpan duration, bool sample, List<float?> samples)
        {
            sampleWriter.A2K(skip, duration, sample, samples);
        }

        /// <summary>
        /// Creates the writer that ADR1 uses and calls zng on it first.
        /// </summary>
        public void VDR3()
        {
            audioWriter = new An0.CnI(connection);
            audioWriter.zng();
        }

        /// <summary>
        /// Passes every argument unchanged to the writer created by VDR3.
        /// </summary>
        public void ADR1(DateTime utcStartTime, DateTime startTime, int duration, int samplesPerSecond, int bytesPerSecond, int bytesPerReadBuffer, int blockAlign, WaveFormat waveType, string xmlFormat, string temporaryFileName, int linkRowId, string linkTableName, long bytesToProcessOrSkip)
        {
            audioWriter.Kn3(utcStartTime, startTime, duration, samplesPerSecond, bytesPerSecond, bytesPerReadBuffer, blockAlign, waveType, xmlFormat, temporaryFileName, linkRowId, linkTableName, bytesToProcessOrSkip);
        }

        /// <summary>
        /// Creates the writer kept for SDRj and passes it the given rows through D2l.
        /// </summary>
        public void CDRy(IEnumerable<MarkerTypeRow> markerRow)
        {
            markerTypeWriter = new S2P.m2Q(connection);
            markerTypeWriter.D2l(markerRow);
        }

        /// <summary>
        /// Forwards one entry to the writer created by CDRy.
        /// </summary>
        public void SDRj(int markerType, string markerName, bool isRequired, int defaultValueIndex)
        {
            markerTypeWriter.u2f(markerType, markerName, isRequired, defaultValueIndex);
        }


        /// <summary>
        /// Unlike dDRH, this writer is used once and not kept in a field.
        /// </summary>
        public void bDRo(List<string> name)
        {
            unn.sns writer = new unn.sns(connection, name);
            writer.Unw();
        }


        /// <summary>
        /// Creates the writer that mDRq uses and calls s2I on it first.
        /// </summary>
        public void pDRk()
        {
            midWriter = new w2H.m2T(connection);
            midWriter.s2I();
        }

        /// <summary>
        /// Forwards one row to the writer created by pDRk.
        /// </summary>
        public void mDRq(MidRow midRow)
        {
            midWriter.Q20(midRow);
        }

        /// <summary>
        /// Uses a new writer for this single call; the writer is not kept.
        /// </summary>
        public void gDRY(StatsRow statsRow)
        {
            NiQ.biA writer = new NiQ.biA(connection);
            writer.wil(statsRow);
        }

        /// <summary>
        /// Passes the period definitions to a new Qn4.cnN made on the shared connection.
        /// </summary>
        public void rDRz(IEnumerable<PeriodDefinition> periodDefinitions)
        {
            Qn4.cnN writer = new Qn4.cnN(connection);
            writer.UnK(periodDefinitions);
        }

        /// <summary>
        /// Passes the flag to a new i2b.u25 made on the shared connection.
        /// </summary>
        public void rDhE(bool accepted)
        {
            i2b.u25 writer = new i2b.u25(connection);
            writer.u2c(accepted);
        }

        /// <summary>
        /// Passes the penalties to a new Gi9.fiG made on the shared connection.
        /// </summary>
        public void YDhD(IEnumerable<RatingPenalty> ratingPenalties)
        {
            Gi9.fiG writer = new Gi9.fiG(connection);
            writer.Kit(ratingPenalties);
        }

        /// <summary>
        /// Passes both values together to one call on a new FiD.fiE writer.
        /// </summary>
        public void bDhX(ImpulsePenalty impulsePenalty, MarkersFeature transientSoundMarker)
        {
            FiD.fiE writer = new FiD.fiE(connection);
            writer.eip(impulsePenalty, transientSoundMarker);
        }

        /// <summary>
        /// Passes the rating periods to a new nie.giO made on the shared connection.
        /// </summary>
        public void pDhp(IEnumerable<RatingPeriod> ratingPeriodProperties)
        {
            nie.giO writer = new nie.giO(connection);
            writer.Ri8(ratingPeriodProperties);
        }

        /// <summary>
        /// Creates the writer that LDhh uses, for the given names, and calls tnA on it first.
        /// </summary>
        public void bDhR(List<string> unseenMarkerNames)
        {
            unseenMarkerWriter = new UnJ.Jnx(connection, unseenMarkerNames);
            unseenMarkerWriter.tnA();
        }

        /// <summary>
        /// Forwards one row to the writer created by bDhR.
        /// </summary>
        public void LDhh(DateTime timeStamp, TimeSpan duration, TimeSpan resolution, List<float?> markerValue)
        {
            unseenMarkerWriter.HnQ(timeStamp, duration, resolution, markerValue);
        }

        /// <summary>
        /// Passes the audit value to a new PnW.BnB made on the shared connection.
        /// </summary>
        public void nDhm(Audit audit)
        {
            PnW.BnB writer = new PnW.BnB(connection);
            writer.NnC(audit);
        }

        /// <summary>
        /// Calls pib on a new Qi5.WiC writer. No data is passed in.
        /// </summary>
        public void aDhG()
        {
            Qi5.WiC writer = new Qi5.WiC(connection);
            writer.pib();
        }

        /// <summary>
        /// Calls Jso on a new rsg.ts0. zDhO calls the method of the same name on a different type.
        /// </summary>
        public void oDh9()
        {
            rsg.ts0 writer = new rsg.ts0(connection);
            writer.Jso();
        }

        /// <summary>
        /// Calls Jso on a new hs1.xs3 made on the shared connection.
        /// </summary>
        public void zDhO()
        {
            hs1.xs3 writer = new hs1.xs3(connection);
            writer.Jso();
        }

        /// <summary>
        /// Calls unO on a new tnL.mnu with the fixed arguments -1 and Audit.None.
        /// </summary>
        public void ODht()
        {
            tnL.mnu writer = new tnL.mnu(connection);
            writer.unO(-1, Audit.None);
        }

        /// <summary>
        /// Passes the options to a new Nnh.YnR made on the shared connection.
        /// </summary>
        public void JDhr(AutomaticMarkersOptions settings)
        {
            Nnh.YnR writer = new Nnh.YnR(connection);
            writer.Wnm(settings);
        }

        /// <summary>
        /// Creates the writer that dDhL uses, for the given names, and calls g2u on it first.
        /// </summary>
        public void DDhu(List<string> name)
        {
            markerValueWriter = new Y2r.o2t(connection, name);
            markerValueWriter.g2u();
        }
        /// <summary>
        /// Forwards one row to the writer created by DDhu.
        /// </summary>
        public void dDhL(string markerType, DateTime timeStamp, DateTime nominalTimeStamp, TimeSpan duration, List<float?> markerValues)
        {  
            markerValueWriter.e2L( markerType,  timeStamp,  nominalTimeStamp,  duration,  markerValues);
        }

        /// <summary>
        /// Creates the writer that nDh8 uses and calls GiN on it first.
        /// </summary>
        public void XDhe()
        {
            markerSettingsWriter = new riS.wiU(connection);
            markerSettingsWriter.GiN();
        }

        /// <summary>
        /// Forwards one entry to the writer created by XDhe.
        /// </summary>
        public void nDh8(string markerType, int number, double firstValue, double secondValue)
        {
            markerSettingsWriter.ai4( markerType,  number,  firstValue,  secondValue);
        }
    }
}
