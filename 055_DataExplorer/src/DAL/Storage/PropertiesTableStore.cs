/*
 * Persists report settings to a single-row SQL Server Compact table named PropertiesTable and
 * turns that row back into a PropertiesRow. The settings are visibility flags, a title, three
 * comment texts and three images. CreateTable must run once on a new database before Update or
 * Read, since both assume the table exists. CreateTable also seeds the row that Update later
 * overwrites. All three methods run their commands on the connection given to the constructor and
 * never open or close it, so the caller controls its lifetime.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace DataExplorer.DAL.Storage
{

	internal class PropertiesTableStore
	{
		private readonly SqlCeConnection connection;

		internal PropertiesTableStore(SqlCeConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Creates the table and inserts exactly one row built from the supplied values, so the
		/// table starts with the row Read returns. If PropertiesTable already exists, the CREATE
		/// TABLE throws before anything is inserted.
		/// </summary>
		internal void CreateTable(global::DataExplorer.DAL.PropertiesRow row)
		{
			// Comment columns are NTEXT NULL and image columns are IMAGE NULL, so only those six
			// can be empty. Every visibility flag and the title are NOT NULL.
			SqlCeCommand sqlCeCommand = new SqlCeCommand("CREATE TABLE [PropertiesTable] ([ReportTitleVisible] BIT NOT NULL, [ReportTitle] NVARCHAR(255) NOT NULL, [ReportStartEndDateVisible] BIT NOT NULL, [ReportFirstPageCommentVisible] BIT NOT NULL, [ReportFirstPageComment] NTEXT NULL, [ConfigurationVisible] BIT NOT NULL, [ReportBodyCommentVisible] BIT NOT NULL, [ReportBodyComment] NTEXT NULL, [ReportResultsVisible] BIT NOT NULL, [ReportLastPageCommentVisible] BIT NOT NULL, [ReportLastPageComment] NTEXT NULL, [LogoVisible] BIT NOT NULL, [Logo] IMAGE NULL, [SignatureVisible] BIT NOT NULL, [Signature] IMAGE NULL, [ReportImageVisible] BIT NOT NULL, [ReportImage] IMAGE NULL)", this.connection);
			sqlCeCommand.ExecuteNonQuery();
			// The VALUES list pairs @p1 to @p17 with the column list in order. A new column has to
			// be added in the same position in CREATE TABLE, this INSERT, the UPDATE, the SELECT
			// and the PropertiesRow constructor call in Read.
			SqlCeCommand sqlCeCommand2 = new SqlCeCommand("INSERT INTO [PropertiesTable] ([ReportTitleVisible], [ReportTitle], [ReportStartEndDateVisible], [ReportFirstPageCommentVisible], [ReportFirstPageComment], [ConfigurationVisible], [ReportBodyCommentVisible], [ReportBodyComment], [ReportResultsVisible], [ReportLastPageCommentVisible], [ReportLastPageComment], [LogoVisible], [Logo], [SignatureVisible], [Signature], [ReportImageVisible], [ReportImage]) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)", this.connection);
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit))).Value = row.ReportTitleVisible;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.NVarChar))).Value = row.ReportTitle;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit))).Value = row.StartEndDateVisible;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit))).Value = row.ReportFirstPageCommentVisible;
			// A null comment must be sent as DBNull.Value rather than null. Casting the string to
			// object gives both branches of the conditional the same type.
			string reportFirstPageComment = row.ReportFirstPageComment;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.NText))).Value = (reportFirstPageComment != null) ? ((object)reportFirstPageComment) : DBNull.Value;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit))).Value = row.ConfigurationVisible;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Bit))).Value = row.ReportBodyCommentVisible;
			string reportBodyComment = row.ReportBodyComment;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.NText))).Value = (reportBodyComment != null) ? ((object)reportBodyComment) : DBNull.Value;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Bit))).Value = row.ReportResultsVisible;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Bit))).Value = row.ReportLastPageCommentVisible;
			string reportLastPageComment = row.ReportLastPageComment;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.NText))).Value = (reportLastPageComment != null) ? ((object)reportLastPageComment) : DBNull.Value;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p12", SqlDbType.Bit))).Value = row.LogoVisible;
			// Image bytes follow the same rule: a null array is stored as SQL NULL, which Read
			// turns back into null.
			byte[] logo = row.Logo;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p13", SqlDbType.Image))).Value = ((logo != null) ? ((object)logo) : DBNull.Value);
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p14", SqlDbType.Bit))).Value = row.SignatureVisible;
			byte[] signature = row.Signature;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p15", SqlDbType.Image))).Value = ((signature != null) ? ((object)signature) : DBNull.Value);
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p16", SqlDbType.Bit))).Value = row.ReportImageVisible;
			byte[] reportImage = row.ReportImage;
			((DbParameter)sqlCeCommand2.Parameters.Add(new SqlCeParameter("@p17", SqlDbType.Image))).Value = ((reportImage != null) ? ((object)reportImage) : DBNull.Value);
			sqlCeCommand2.ExecuteNonQuery();
		}

		/// <summary>
		/// Writes every field of row over the stored values and then clears row.HasChanged. If
		/// ExecuteNonQuery throws, the flag is never reached and stays set.
		/// </summary>
		internal void Update(global::DataExplorer.DAL.PropertiesRow row)
		{
			// With no WHERE clause the statement sets every row in the table; after CreateTable,
			// that is the one seeded row. The row's StartEndDateVisible property maps to the
			// ReportStartEndDateVisible column here, as it does in the INSERT and the SELECT.
			SqlCeCommand sqlCeCommand = new SqlCeCommand("UPDATE [PropertiesTable] SET [ReportTitleVisible]=@p1, [ReportTitle]=@p2, [ReportStartEndDateVisible]=@p3, [ReportFirstPageCommentVisible]=@p4, [ReportFirstPageComment]=@p5, [ConfigurationVisible]=@p6,[ReportBodyCommentVisible]=@p7, [ReportBodyComment]=@p8, [ReportResultsVisible]=@p9, [ReportLastPageCommentVisible]=@p10, [ReportLastPageComment]=@p11, [LogoVisible]=@p12, [Logo]=@p13, [SignatureVisible]=@p14, [Signature]=@p15, [ReportImageVisible]=@p16, [ReportImage]=@p17", this.connection);
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p1", SqlDbType.Bit))).Value = row.ReportTitleVisible;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p2", SqlDbType.NVarChar))).Value = row.ReportTitle;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p3", SqlDbType.Bit))).Value = row.StartEndDateVisible;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p4", SqlDbType.Bit))).Value = row.ReportFirstPageCommentVisible;
			// Uses the same null-to-DBNull mapping as CreateTable, so stored values look the same
			// whichever method wrote them.
			string reportFirstPageComment = row.ReportFirstPageComment;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p5", SqlDbType.NText))).Value = (reportFirstPageComment != null) ? ((object)reportFirstPageComment) : DBNull.Value;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p6", SqlDbType.Bit))).Value = row.ConfigurationVisible;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p7", SqlDbType.Bit))).Value = row.ReportBodyCommentVisible;
			string reportBodyComment = row.ReportBodyComment;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p8", SqlDbType.NText))).Value = (reportBodyComment != null) ? ((object)reportBodyComment) : DBNull.Value;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p9", SqlDbType.Bit))).Value = row.ReportResultsVisible;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p10", SqlDbType.Bit))).Value = row.ReportLastPageCommentVisible;
			string reportLastPageComment = row.ReportLastPageComment;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p11", SqlDbType.NText))).Value = (reportLastPageComment != null) ? ((object)reportLastPageComment) : DBNull.Value;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p12", SqlDbType.Bit))).Value = row.LogoVisible;
			byte[] logo = row.Logo;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p13", SqlDbType.Image))).Value = ((logo != null) ? ((object)logo) : DBNull.Value);
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p14", SqlDbType.Bit))).Value = row.SignatureVisible;
			byte[] signature = row.Signature;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p15", SqlDbType.Image))).Value = ((signature != null) ? ((object)signature) : DBNull.Value);
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p16", SqlDbType.Bit))).Value = row.ReportImageVisible;
			byte[] reportImage = row.ReportImage;
			((DbParameter)sqlCeCommand.Parameters.Add(new SqlCeParameter("@p17", SqlDbType.Image))).Value = ((reportImage != null) ? ((object)reportImage) : DBNull.Value);
			sqlCeCommand.ExecuteNonQuery();
			// Runs only after the write returns, so HasChanged reads false only once the database
			// holds these values.
			row.HasChanged = false;
		}

		/// <summary>
		/// Builds a PropertiesRow from the first row the SELECT returns, or returns null when the
		/// table is empty. Any rows after the first are not read.
		/// </summary>
		internal global::DataExplorer.DAL.PropertiesRow Read()
		{
			// Values are fetched below by column name, so the column order in this SELECT does not
			// change what each variable receives.
			SqlCeCommand sqlCeCommand = new SqlCeCommand("SELECT [ReportTitleVisible], [ReportTitle], [ReportStartEndDateVisible], [ReportFirstPageCommentVisible], [ReportFirstPageComment], [ConfigurationVisible], [ReportBodyCommentVisible], [ReportBodyComment], [ReportResultsVisible], [ReportLastPageCommentVisible], [ReportLastPageComment], [LogoVisible], [Logo], [SignatureVisible], [Signature], [ReportImageVisible], [ReportImage] FROM [PropertiesTable]", this.connection);
			// The using block disposes the reader, including when the method returns from inside
			// it.
			using (SqlCeDataReader sqlCeDataReader = sqlCeCommand.ExecuteReader())
			{
				if (sqlCeDataReader.Read())
				{
					// The flags and the title are cast directly because their columns are NOT
					// NULL.
					bool reportTitleVisible = (bool)sqlCeDataReader["ReportTitleVisible"];
					string reportTitle = (string)sqlCeDataReader["ReportTitle"];
					bool startEndDateVisible = (bool)sqlCeDataReader["ReportStartEndDateVisible"];
					bool reportFirstPageCommentVisible = (bool)sqlCeDataReader["ReportFirstPageCommentVisible"];
					// A NULL comment comes back as string.Empty, not null. A row saved with
					// ReportFirstPageComment null therefore reads back as "", so a round trip does
					// not preserve null for the three comment fields.
					string reportFirstPageComment = (sqlCeDataReader["ReportFirstPageComment"] == DBNull.Value) ? string.Empty : ((string)sqlCeDataReader["ReportFirstPageComment"]);
					bool configurationVisible = (bool)sqlCeDataReader["ConfigurationVisible"];
					bool reportBodyCommentVisible = (bool)sqlCeDataReader["ReportBodyCommentVisible"];
					string reportBodyComment = (sqlCeDataReader["ReportBodyComment"] == DBNull.Value) ? string.Empty : ((string)sqlCeDataReader["ReportBodyComment"]);
					bool reportResultsVisible = (bool)sqlCeDataReader["ReportResultsVisible"];
					bool reportLastPageCommentVisible = (bool)sqlCeDataReader["ReportLastPageCommentVisible"];
					string reportLastPageComment = (sqlCeDataReader["ReportLastPageComment"] == DBNull.Value) ? string.Empty : ((string)sqlCeDataReader["ReportLastPageComment"]);
					bool logoVisible = (bool)sqlCeDataReader["LogoVisible"];
					// Unlike comments, a NULL image comes back as null. Image values therefore
					// survive a round trip: null in, SQL NULL stored, null out.
					byte[] logo = (sqlCeDataReader["Logo"] == DBNull.Value) ? null : ((byte[])sqlCeDataReader["Logo"]);
					bool signatureVisible = (bool)sqlCeDataReader["SignatureVisible"];
					byte[] signature = (sqlCeDataReader["Signature"] == DBNull.Value) ? null : ((byte[])sqlCeDataReader["Signature"]);
					bool reportImageVisible = (bool)sqlCeDataReader["ReportImageVisible"];
					byte[] reportImage = (sqlCeDataReader["ReportImage"] == DBNull.Value) ? null : ((byte[])sqlCeDataReader["ReportImage"]);
					// Arguments are passed in the same order as the SELECT's columns, which
					// matches the order the PropertiesRow constructor takes them.
					return new global::DataExplorer.DAL.PropertiesRow(reportTitleVisible, reportTitle, startEndDateVisible, reportFirstPageCommentVisible, reportFirstPageComment, configurationVisible, reportBodyCommentVisible, reportBodyComment, reportResultsVisible, reportLastPageCommentVisible, reportLastPageComment, logoVisible, logo, signatureVisible, signature, reportImageVisible, reportImage);
				}
			}
			// Reached when the SELECT yields no row, so callers get null rather than a default
			// PropertiesRow.
			return null;
		}
	}
}
