/*
 * Keeps one Audit value in a single-row SQL Server Compact table named Audit, stored as its 64-bit
 * number in a bigint column of the same name. CreateTable builds the table and inserts the row,
 * UpdateTable overwrites it, and ReadTable turns it back into an Audit, falling back to Audit.None
 * when no row exists.
 */
using Ionic.Zip;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml.Serialization;

namespace DataExplorer.DAL
{
	internal class DB_Audit
	{
		#region Constants & Fields

		private readonly SqlCeConnection conn;

		#endregion

		#region Constructor

		internal DB_Audit(SqlCeConnection conn)
		{
			this.conn = conn;
		}

		#endregion

		#region Methods

		internal void CreateTable(Audit rule)
		{
			#region Create

			// Both interpolated literals give the same name, so this runs create table Audit
			// (Audit bigint).
			string sqlCreate = $"create table {"Audit"} ({"Audit"} bigint)";

			SqlCeCommand cmdCreate = new SqlCeCommand(sqlCreate, conn);
			cmdCreate.ExecuteNonQuery();

			#endregion

			#region Insert

			string sqlInsert = $"insert into {"Audit"} ({"Audit"}) " +
				$"values ( @{"Audit"} )";

			SqlCeCommand cmdSave = new SqlCeCommand(sqlInsert, conn);
			cmdSave.Parameters.Add(new SqlCeParameter("@Audit", SqlDbType.BigInt)).Value = (long)rule;
			cmdSave.ExecuteNonQuery();

			#endregion
		}

		internal void UpdateTable(Audit rule)
		{
			string sqlUpdate = $"update {"Audit"} set " +
				$"{"Audit"} = @{"Audit"} ";

			SqlCeCommand cmdUpdate = new SqlCeCommand(sqlUpdate, conn);
			// With no where clause this rewrites every row; CreateTable only ever inserts one.
			cmdUpdate.Parameters.Add(new SqlCeParameter("@Audit", SqlDbType.BigInt)).Value = (long)rule;
			cmdUpdate.ExecuteNonQuery();
		}

		internal Audit ReadTable()
		{
			Audit result = Audit.None;

			string sqlSelect = $"select * from Audit";
			SqlCeCommand cmd = new SqlCeCommand(sqlSelect, conn);

			using (SqlCeDataReader dataReader = cmd.ExecuteReader())
			{
				if (dataReader.Read())
				{
					// The bigint column comes back boxed as a long, so it must be unboxed to long
					// before the enum cast; unboxing straight to Audit fails unless Audit's
					// underlying type is long.
					result = (Audit)(long)dataReader["Audit"];
				}
			}

			return result;
		}

		#endregion
	}
}
