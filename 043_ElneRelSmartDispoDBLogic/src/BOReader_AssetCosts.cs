/*
 * Reads and writes AssetCosts rows, each a dated hourly cost with a calculation method for one
 * asset. On insert, the cache database takes the ID from the object; any other database generates
 * the ID, which is then copied back. Reading goes through a positional loader on the shared
 * _reader.
 */
using System.Collections.Generic;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
	partial class BOReader
	{
		/// <summary>
		/// Column positions match the SELECT in GetAssetCosts, so the two must change together.
		/// </summary>
		private AssetCosts loadAssetCosts(int offset)
		{
			AssetCosts assetcosts = new AssetCosts();
			assetcosts.AssetCostsID = _reader.GetInt64(offset);
			assetcosts.AssetID = _reader.GetInt64(offset + 1);
			assetcosts.Date = _reader.GetDateTimeUTC(offset + 2);
			assetcosts.CostPerHour = _reader.GetDouble(offset + 3);
			assetcosts.CalculationMethodInt = _reader.GetInt32(offset + 4);
			return assetcosts;
		}

		public List<AssetCosts> GetAssetCosts(long assetID)
		{
			List<AssetCosts> costs = new List<AssetCosts>();
			// Returns every cost row of the asset, unsorted; an asset without costs gives an empty
			// list.
			DbCommand dbcmd = _db.CreateCommand("SELECT AssetCostsID,AssetID,Date,CostPerHour,CalculationMethod FROM AssetCosts WHERE AssetID = @id");
			_db.AddParameter(dbcmd, "id", assetID);
			_reader = dbcmd.ExecuteReader();
			while (_reader.Read())
			{
				costs.Add(loadAssetCosts(0));
			}
			_reader.Close();
			return costs;
		}

		public bool InsertAssetCosts(ref AssetCosts ac)
		{
			// The ID column and its placeholder are added only for the cache database, so the
			// column list and the values list stay aligned.
			DbCommand dbcmd = _db.CreateCommand("INSERT INTO AssetCosts (" + (Database.IsCacheDB ? "AssetCostsID," : "") + "AssetID, Date, CostPerHour,CalculationMethod) VALUES (" + (Database.IsCacheDB ? "@AssetCostsID," : "") + "@AssetID, @Date, @CostPerHour,@CalculationMethod)");
			if (Database.IsCacheDB)
				_db.AddParameter(dbcmd, "AssetCostsID", ac.AssetCostsID);
			_db.AddParameter(dbcmd, "AssetID", ac.AssetID);
			_db.AddParameter(dbcmd, "Date", ac.Date);
			_db.AddParameter(dbcmd, "CostPerHour", ac.CostPerHour);
			_db.AddParameter(dbcmd, "CalculationMethod", ac.CalculationMethodInt);

			if (dbcmd.ExecuteNonQuery() > 0)
			{
				// Outside the cache database, the generated key is fetched and stored in ac, which
				// is passed by ref.
				if (!Database.IsCacheDB)
					ac.AssetCostsID = _db.getIdentity(dbcmd, "AssetCostsID", "AssetCosts");

				return true;
			}
			else
				return false;
		}

		public bool UpdateAssetCosts(ref AssetCosts ac)
		{
			// AssetID is not part of the SET list, so a cost entry keeps its asset; true means at
			// least one row with this ID was affected.
			DbCommand dbcmd = _db.CreateCommand("UPDATE AssetCosts SET Date=@Date, CostPerHour=@CostPerHour, CalculationMethod = @CalculationMethod WHERE AssetCostsID = @id");
			_db.AddParameter(dbcmd, "Date", ac.Date);
			_db.AddParameter(dbcmd, "CostPerHour", ac.CostPerHour);
			_db.AddParameter(dbcmd, "CalculationMethod", ac.CalculationMethodInt);
			_db.AddParameter(dbcmd, "id", ac.AssetCostsID);
			if (dbcmd.ExecuteNonQuery() > 0)
				return true;
			else
				return false;
		}

		public void DeleteAssetCosts(long id)
		{
			DbCommand dbcmd = _db.CreateCommand("DELETE FROM AssetCosts WHERE AssetCostsID = @id");
			_db.AddParameter(dbcmd, "id", id);
			dbcmd.ExecuteNonQuery();
		}
	}
}
