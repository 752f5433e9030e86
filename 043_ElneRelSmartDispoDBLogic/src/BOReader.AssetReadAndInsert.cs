/*
 * Reads assets from the Asset table into Asset objects and inserts new ones. The readers differ in
 * depth: a flat filtered list, a single asset joined with its tracker, cost and location rows, a
 * list of asset IDs tied to a username attribute, and a lighter per-user view that loads each
 * child table with its own query and matches the rows in memory. Every reader assigns the shared
 * _reader field, reads it to the end and closes it before returning or issuing its next query.
 * Inserts and the lite view behave differently when Database.IsCacheDB is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using System.Linq;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        /// <summary>
        /// Returns assets without child collections. The two flags decide which Status values are
        /// filtered out. BuildOrderBy turns orderBy into the trailing ORDER BY text.
        /// </summary>
        public List<Asset> GetAssetsSimple(bool includeDeleted, bool includeArchived, List<OrderByItem> orderBy)
        {
    		List<Asset> ret = new List<Asset>();
    		
            DbCommand command = _db.CreateCommand();
	    	
	    	command.CommandText = "SELECT AssetID,ErpID,Name,Amount,AssetTypeID,CategoryID,OrgUnitID,State,Identifier,Origin,LastMaintenance,Notes,LastPositionLongitude,LastPositionLatitude,";
	        command.CommandText += "LastPositionID, LastPositionAt, LastPositionBy, LastTimestampID,";
	        command.CommandText += "LastTimestamp,LastTimestampBy,NotPlanable,EnableAutoLocationMode,ServiceState,CostCenter,DefaultLocationID,RentalEquipment,RentalPeriodStart,RentalPeriodEnd,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM Asset ";
	        
	        // Conditions are joined with "AND " only once one is already present. With both flags
	        // true no WHERE clause is emitted, and a single space separates the table name from
	        // the ORDER BY text.
	        string where = "";
			
			if(!includeDeleted)
			{
				where += "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " ";
			}
			if(!includeArchived)
			{
				where += (where != "" ? "AND " : "") + "Status <> " + ((byte)StatusValues.svArchive).ToString() + " ";
			}
			
			// With both flags false the tail reads " WHERE Status <> x AND Status <> y " followed
			// by the ORDER BY text, where x and y are the byte values of the deleted and archived
			// statuses.
			command.CommandText += (where != "" ? " WHERE " + where : " ") + BuildOrderBy(orderBy, null);

            _reader = command.ExecuteReader();

            // current is handed to loadAsset by ref and this method never assigns it itself. Any
            // value it carries between rows comes from loadAsset.
            Asset current = null;

            while (_reader.Read())
            {
            	// Each row is read starting at column 0, and whatever loadAsset returns is
            	// appended, one entry per row.
            	ret.Add(loadAsset(0, ref current));
            }

            // Closing here frees _reader so the next query on this BOReader can open its own
            // reader.
            _reader.Close();
            
            return ret;
        }
        
        /// <summary>
        /// Looks up one asset together with its tracker, cost and location rows in a single joined
        /// query. assetID wins over importKey, and importKey is used only when assetID is null.
        /// Returns null when nothing matches.
        /// </summary>
        public Asset GetAsset(long? assetID, string importKey)
        {
        	long startTime = DateTime.UtcNow.Ticks;
	    
	    	List<Asset> ret = new List<Asset>();
	    	
	    	DbCommand command = this._db.CreateCommand();
	    	
	    	// The select list puts the asset columns first, then the ta, ac and al columns in
	    	// fixed positions. loadAsset is told to start at column 0, so reordering these columns
	    	// changes what it reads.
	    	command.CommandText = "SELECT a.AssetID,a.ErpID,a.Name,a.Amount,a.AssetTypeID,a.CategoryID,a.OrgUnitID,a.State,a.Identifier,a.Origin,a.LastMaintenance,a.Notes,a.LastPositionLongitude,a.LastPositionLatitude,";
	        command.CommandText += "a.LastPositionID, a.LastPositionAt, a.LastPositionBy, a.LastTimestampID,";
	        command.CommandText += "a.LastTimestamp,a.LastTimestampBy,a.NotPlanable,a.EnableAutoLocationMode,a.ServiceState,a.CostCenter,a.DefaultLocationID,a.RentalEquipment,a.RentalPeriodStart,a.RentalPeriodEnd,a.ShowInInfo,";
	        command.CommandText += "a.ImportKey,a.Status,a.Version,a.CreatedAt,a.CreatedBy,a.DeletedAt,a.DeletedBy,a.ModifiedAt,a.ModifiedBy, ";
	        command.CommandText += "ta.TrackerAssetID,ta.TrackerID,ta.AssetID, ";
	        command.CommandText += "ac.AssetCostsID,ac.AssetID,ac.Date,ac.CostPerHour,ac.CalculationMethod, ";
	        command.CommandText += "al.AssetLocationsID,al.AssetID,al.LocationID,al.Amount ";
	        command.CommandText += "FROM Asset a ";
	        // LEFT JOINs keep an asset that has no children as a single row. Children from
	        // different tables multiply the rows: 2 trackers, 3 cost rows and 1 location give 2 ×
	        // 3 × 1 = 6 rows for the same asset.
	        command.CommandText += "LEFT JOIN TrackerAsset ta ON ta.AssetID = a.AssetID ";
	        command.CommandText += "LEFT JOIN AssetCosts ac ON ac.AssetID = a.AssetID ";
	        command.CommandText += "LEFT JOIN AssetLocations al ON al.AssetID = a.AssetID ";
	        
	        string where = "";
			
			// Only one key is ever applied. A non-null assetID skips the importKey branch even
			// when importKey is set.
			if (assetID.HasValue)
			{
				where += (where != "" ? "AND " : "") + "a.AssetID = @id ";
				_db.AddParameter(command, "id", assetID.Value);
	        }
			else if (!string.IsNullOrEmpty(importKey))
			{
				where += (where != "" ? "AND " : "") + "a.ImportKey = @importKey ";
				_db.AddParameter(command, "importKey", importKey);
	        }

			// When neither key is given, no WHERE is appended and the query spans every asset. The
			// method then returns the first asset built.
			if (where != "")
			{
				command.CommandText += "WHERE " + where;
			}
	        
            _reader = command.ExecuteReader();

            Asset current = null;

            while (_reader.Read())
            {
            	// A null result is skipped. current moves forward only to a newly returned asset,
            	// so loadAsset always receives the last asset it produced.
            	Asset tmpAsset = loadAsset(0, ref current);
            	
            	if(tmpAsset != null)
            	{
            		ret.Add(tmpAsset);
            		current = tmpAsset;
        		}
            }

            _reader.Close();
            
            // Elapsed ticks become seconds: 12,500,000 ticks divided by 10,000,000 ticks per
            // second gives 1.250 s in the trace line.
            double timeDiff = (DateTime.UtcNow.Ticks - startTime) / (double)TimeSpan.TicksPerSecond;
            
            System.Diagnostics.Trace.WriteLine("GetAssets(" + (assetID.HasValue ? assetID.Value.ToString() : "null") + ", " + (importKey != null ? "'" + importKey + "'" : "null") + ") => " + timeDiff.ToString("F3") + " s");

			// Only the first built asset is returned. Further ones from an unfiltered query are
			// dropped.
			if(ret.Count > 0)
			{
	            return ret[0];
			}
			else
			{
				return null;
			}
        }
        
        /// <summary>
        /// Returns the IDs of non-deleted, non-archived assets whose MTSLITECUSTOMER attribute text
        /// equals username. The list is empty if that attribute type does not exist or nothing
        /// matches.
        /// </summary>
        public List<long> GetAssetIDsForLite(string username)
        {
        	List<long> ret = new List<long>();
        	
	    	// Without this attribute type there is nothing to join on, so an empty list is
	    	// returned before any query runs.
	    	AttributeType atMTEmpl = this.GetAttributeType(EntityTypes.etAsset, "MTSLITECUSTOMER");
	        
	        if (atMTEmpl == null)
	            return ret;
	        
	        string where = "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " ";
			where += "AND Status <> " + ((byte)StatusValues.svArchive).ToString() + " ";
			where += "AND at.TextAttribute = @username";
    		
            // The join condition keeps only attributes of the looked-up type, and username is
            // passed as a parameter. An asset with two matching attribute rows would therefore
            // appear twice.
            DbCommand command = _db.CreateCommand("SELECT a.AssetID FROM Asset a JOIN Attribute at ON at.EntityID = a.AssetID AND at.AttributeTypeID = @atID AND at.EntityType = 1 WHERE " + where);
	    	
			_db.AddParameter(command, "username", username);
			_db.AddParameter(command, "atID", atMTEmpl.AttributeTypeID);
			
            _reader = command.ExecuteReader();

            while (_reader.Read())
            {
            	// Column 0 is a.AssetID, read as a 64-bit integer.
            	ret.Add(_reader.GetInt64(0));
            }

            _reader.Close();
            
            return ret;
        }

        /// <summary>
        /// Builds the lighter asset view for one customer login. Assets are loaded first and their
        /// child tables are read in separate queries. Only assets carrying an MTSLITECUSTOMER
        /// attribute equal to username are returned. On the central database the asset query is
        /// narrowed to those assets first, so a limit pages through them; the match is checked
        /// again in memory.
        /// </summary>
        public List<Asset> GetAssetsForLite(string username, long? assetID, List<OrderByItem> orderBy, SelectLimit limit)
        {
	    	// The attribute type identifies which Attribute rows tie an asset to a user. Without
	    	// it the method returns an empty list.
	    	AttributeType atMTEmpl = this.GetAttributeType(EntityTypes.etAsset, "MTSLITECUSTOMER");
	        
	    	List<Asset> ret = new List<Asset>();
	        
	        if (atMTEmpl == null)
	            return ret;

            // The base filter always excludes deleted and archived assets. An explicit assetID
            // narrows it to that one asset.
            string where = "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " ";
			where += "AND Status <> " + ((byte)StatusValues.svArchive).ToString() + " ";
			if(assetID.HasValue)
			{
				where += (where != "" ? " AND " : "") + "AssetID = " + assetID.Value.ToString();
			}
			// Outside the cache database the asset query is restricted to the user's IDs.
			// Returning early on an empty ID list keeps an empty "IN ()" from being built.
			if (!Database.IsCacheDB)
			{
				List<long> liteIDs = GetAssetIDsForLite(username);
				if (liteIDs.Count == 0)
					return ret;
				where += " AND AssetID IN (" + string.Join(",", liteIDs.Select(x => x.ToString()).ToArray()) + ")";
			}

			DataTable tblAssets = null;
			DataTable tblTracker = null;
			DataTable tblAssetCosts = null;
			DataTable tblAssetLocations = null;
			DataTable tblFiles = null;
            DataTable tblAttributes = null;
			
			try
			{
				// Asset rows are read with the caller's limit and order. The child tables below
				// are filtered separately, based on assetID or on the IDs of this page.
				tblAssets = GetTable(BusinessObjects.Asset.TableName, BusinessObjects.Asset.Columns, where, limit, BuildOrderBy(orderBy, null));
				
				string assetIDList = "";
				
				// assetIDList is filled only when a limit is given. The child queries are then
				// restricted to the IDs on this page, for example "AssetID IN (12,15,31)". Without
				// a limit or an assetID, the child filters are empty strings.
				if(limit != null)
				{
					foreach(DataRow dr in tblAssets.Rows)
					{
						assetIDList += (assetIDList != "" ? "," : "") + ((long)dr["AssetID"]).ToString();
					}
				}
				
				// The same filter pattern is used for trackers, costs and locations: the single
				// assetID first, then the page ID list, otherwise no filter.
				tblTracker = GetTable(BusinessObjects.TrackerAsset.TableName, BusinessObjects.TrackerAsset.Columns, (assetID.HasValue ? ("AssetID = " + assetID.Value.ToString() + "") : (assetIDList != "" ? "AssetID IN (" + assetIDList + ")" : "")), null, null);
				tblAssetCosts = GetTable(BusinessObjects.AssetCosts.TableName, BusinessObjects.AssetCosts.Columns, (assetID.HasValue ? ("AssetID = " + assetID.Value.ToString() + "") : (assetIDList != "" ? "AssetID IN (" + assetIDList + ")" : "")), null, null);
				tblAssetLocations = GetTable(BusinessObjects.AssetLocations.TableName, BusinessObjects.AssetLocations.Columns, (assetID.HasValue ? ("AssetID = " + assetID.Value.ToString() + "") : (assetIDList != "" ? "AssetID IN (" + assetIDList + ")" : "")), null, null);

				if (!Database.IsCacheDB)
				{
			        tblFiles = new DataTable();
			            
			        DbCommand cmdFi = _db.CreateCommand();
			        // Documents are joined to their file references. CombColumns prefixes each
			        // column list with its alias, so one row carries both the Document and the
			        // FileReference columns.
			        cmdFi.CommandText = "SELECT " + CombColumns(BusinessObjects.Document.Columns, "d") + "," + CombColumns(BusinessObjects.FileReference.Columns, "f") + " FROM " + BusinessObjects.Document.TableName + " d LEFT JOIN " + BusinessObjects.FileReference.TableName + " f ON d.FileReferenceID = f.FileReferenceID WHERE d.EntityType = 1";
			        
			        // A given assetID adds an EntityID equality. A page ID list adds an IN
			        // condition.
			        if (assetID.HasValue)
			        {
			            cmdFi.CommandText += " AND EntityID = " + assetID.Value.ToString();
			        }
			        if (assetIDList != "")
			        {
			            cmdFi.CommandText += " AND EntityID IN (" + assetIDList + ")";
			        }
			        
			        // The reader is loaded fully into tblFiles and closed before the attribute
			        // table is read.
			        _reader = cmdFi.ExecuteReader();
			        tblFiles.Load(_reader);
			        _reader.Close();

					// Attributes are loaded only outside the cache database. Their filter follows
					// the same assetID, page list or none pattern.
					tblAttributes = GetTable(BusinessObjects.Attribute.TableName, BusinessObjects.Attribute.Columns, "EntityType = 1" + (assetID.HasValue ? " AND EntityID = " + assetID.Value.ToString() : (assetIDList != "" ? " AND EntityID IN (" + assetIDList + ")" : "")), null, null);
				}
	
				foreach(DataRow drAsset in tblAssets.Rows)
				{
					// Each column listed in BusinessObjects.Asset.Columns is copied onto the new
					// Asset by SetProperty.
					Asset asset = new Asset();
					
					foreach(string column in BusinessObjects.Asset.Columns)
					{
						if (drAsset[column] != null)
						{
							SetProperty(asset, column, drAsset[column]);
						}
					}
					
			        bool currentUser = false;
			        
			        // DataTable.Select filters the rows already in memory. An asset with ID 42
			        // uses the expression "EntityID = 42". When no attribute table was loaded, an
			        // empty row array is used instead.
			        foreach (DataRow dr in (tblAttributes != null ? tblAttributes.Select("EntityID = " + asset.AssetID.ToString()) : new DataRow[0]))
			        {
			            BusinessObjects.Attribute i = new BusinessObjects.Attribute();
			            
						foreach(string column in BusinessObjects.Attribute.Columns)
						{
							if (dr[column] != null)
							{
								SetProperty(i, column, dr[column]);
							}
						}

				        // An attribute that points at a file reference gets that reference loaded
				        // through GetFileReference. That is one extra lookup for each such
				        // attribute.
				        if (i.EntityTypeAttribute.HasValue)
				        {
				            if (i.EntityTypeAttribute.Value == EntityTypes.etFileReference)
				            {
				                if (i.EntityIDAttribute.HasValue)
				                {
				                    i.FileReference = GetFileReference(i.EntityIDAttribute.Value);
				                }
				            }
				        }
			            
			            // Every attribute row is attached to the asset, whether or not it is the
			            // user-matching one.
			            asset.Attributes.Add(i);
			            
						// The asset counts as the current user's when an attribute has the
						// looked-up type and its text equals username exactly. The comparison is
						// ordinal and case-sensitive.
						if(i.AttributeTypeID == atMTEmpl.AttributeTypeID && i.TextAttribute == username)
						{
							currentUser = true;
						}
			        }
					
					// Only matching assets get their trackers, costs, locations and documents
					// attached and are added to the result. Other assets are built and then
					// discarded.
					if(currentUser)
					{
				        foreach (DataRow dr in tblTracker.Select("AssetID = " + asset.AssetID.ToString()))
				        {
				            TrackerAsset i = new TrackerAsset();
				            
							foreach(string column in BusinessObjects.TrackerAsset.Columns)
							{
								SetProperty(i, column, dr[column]);
							}

				            asset.Tracker.Add(i);
				        }
				        
				        foreach (DataRow dr in tblAssetCosts.Select("AssetID = " + asset.AssetID.ToString()))
				        {
				            AssetCosts i = new AssetCosts();
				            
							foreach(string column in BusinessObjects.AssetCosts.Columns)
							{
								SetProperty(i, column, dr[column]);
							}

				            asset.AssetCosts.Add(i);
				        }
				        
				        foreach (DataRow dr in tblAssetLocations.Select("AssetID = " + asset.AssetID.ToString()))
				        {
				            AssetLocations i = new AssetLocations();
				            
							foreach(string column in BusinessObjects.AssetLocations.Columns)
							{
								SetProperty(i, column, dr[column]);
							}

				            asset.Locations.Add(i);
				        }
				        
				        // Each files row holds both document and file-reference columns. A fresh
				        // FileReference is filled from the same row and attached to its Document.
				        foreach (DataRow dr in tblFiles.Select("EntityID = " + asset.AssetID.ToString()))
				        {
				            BusinessObjects.Document i = new BusinessObjects.Document();
				            
							foreach(string column in BusinessObjects.Document.Columns)
							{
								if (dr[column] != null)
								{
									SetProperty(i, column, dr[column]);
								}
							}
							
				            FileReference fi = new FileReference();
				            
							foreach(string column in BusinessObjects.FileReference.Columns)
							{
								if (dr[column] != null)
								{
									SetProperty(fi, column, dr[column]);
								}
							}
							
				            i.FileReference = fi;

				            asset.Documents.Add(i);
				        }

				        ret.Add(asset);
					}
				}
			}
			finally
			{
				// Every DataTable that was created is disposed here, even when a query or
				// SetProperty throws partway through.
				if(tblAssets != null)
					tblAssets.Dispose();
				
				if(tblTracker != null)
					tblTracker.Dispose();
					
				if(tblAssetCosts != null)
					tblAssetCosts.Dispose();
				
				if(tblAssetLocations != null)
					tblAssetLocations.Dispose();
				
				if(tblFiles != null)
					tblFiles.Dispose();
					
				if(tblAttributes != null)
					tblAttributes.Dispose();
			}

			return ret;
        }

        #region "Asset"
        /// <summary>
        /// Writes a new Asset row and returns true when the insert affected at least one row.
        /// Outside the cache database it stamps the creation and modification fields and writes the
        /// generated AssetID back into the caller's object.
        /// </summary>
        public bool InsertAsset(ref Asset asset)
        {
        	// Outside the cache database, creation and modification are stamped with the same UTC
        	// time and the current user. The cache database keeps whatever values the object
        	// already carries.
        	if (!Database.IsCacheDB)
			{
				asset.CreatedAt = DateTime.UtcNow;
				asset.CreatedBy = this.CurrentUserID;
				
				asset.ModifiedAt = asset.CreatedAt;
				asset.ModifiedBy = asset.CreatedBy;
			}
			
            // Only the cache database supplies AssetID explicitly. Elsewhere the ID is generated
            // by the database. The column list and the VALUES placeholders must stay in the same
            // order, because each column pairs with the placeholder at its position.
            DbCommand command = _db.CreateCommand("INSERT INTO Asset (" + (Database.IsCacheDB ? "AssetID," : "") + "ErpID,Name,Amount,AssetTypeID,CategoryID,OrgUnitID,NotPlanable,EnableAutoLocationMode,State,Identifier,Origin,LastMaintenance,Notes,LastPositionLongitude,LastPositionLatitude,LastPositionID,LastPositionAt,LastPositionBy,LastTimestampID,LastTimestamp,LastTimestampBy,ServiceState,CostCenter,DefaultLocationID,RentalEquipment,RentalPeriodStart,RentalPeriodEnd,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy,DeletedAt,DeletedBy) VALUES (" + (Database.IsCacheDB ? "@AssetID," : "") + "@ErpID,@Name,@Amount,@AssetTypeID,@CategoryID,@OrgUnitID,@NotPlanable,@EnableAutoLocationMode,@State,@Identifier,@Origin,@LastMaintenance,@Notes,@LastPositionLongitude,@LastPositionLatitude,@LastPositionID,@LastPositionAt,@LastPositionBy,@LastTimestampID,@LastTimestamp,@LastTimestampBy,@ServiceState,@CostCenter,@DefaultLocationID,@RentalEquipment,@RentalPeriodStart,@RentalPeriodEnd,@ShowInInfo,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy,@DeletedAt,@DeletedBy)");
        	
			if (Database.IsCacheDB)
			{
				_db.AddParameter(command, "AssetID", asset.AssetID);
			}
			
			_db.AddParameter(command, "ErpID", asset.ErpID);
            _db.AddParameter(command, "Name", asset.Name);
            _db.AddParameter(command, "Amount", asset.Amount);
            
            // A missing or non-positive ID is stored as NULL. For example, an AssetTypeID of 0
            // becomes DBNull rather than 0.
            if(asset.AssetTypeID.HasValue && asset.AssetTypeID.Value > 0)
            {
				_db.AddParameter(command, "AssetTypeID", asset.AssetTypeID.Value);
			}
			else
			{
				_db.AddParameter(command, "AssetTypeID", System.DBNull.Value);
			}
			
            if(asset.CategoryID.HasValue && asset.CategoryID.Value > 0)
            {
				_db.AddParameter(command, "CategoryID", asset.CategoryID.Value);
            }
			else
			{
				_db.AddParameter(command, "CategoryID", System.DBNull.Value);
			}
			
            if(asset.OrgUnitID.HasValue && asset.OrgUnitID.Value > 0)
            {
				_db.AddParameter(command, "OrgUnitID", asset.OrgUnitID.Value);
            }
			else
			{
				_db.AddParameter(command, "OrgUnitID", System.DBNull.Value);
			}
			
            // A null NotPlanable is stored as false.
            _db.AddParameter(command, "NotPlanable", asset.NotPlanable.HasValue ? asset.NotPlanable.Value : false);
            // Any value other than false is stored as 1, otherwise 0.
            _db.AddParameter(command, "EnableAutoLocationMode", asset.EnableAutoLocationMode != false ? 1 : 0);
            
            _db.AddParameter(command, "State", asset.State);
            _db.AddParameter(command, "Identifier", asset.Identifier);
            _db.AddParameter(command, "Origin", asset.Origin);
        	
			if(asset.LastMaintenance.HasValue)
			{
				_db.AddParameter(command, "LastMaintenance", asset.LastMaintenance.Value);
			}
			else
			{
				_db.AddParameter(command, "LastMaintenance", System.DBNull.Value);
			}
			
            // A null Notes is stored as an empty string. CostCenter and ImportKey below follow the
            // same rule.
            _db.AddParameter(command, "Notes", asset.Notes == null ? "" : asset.Notes);
            
            _db.AddParameter(command, "LastPositionLongitude", asset.LastPositionLongitude);
            _db.AddParameter(command, "LastPositionLatitude", asset.LastPositionLatitude);
            
			if(asset.LastPositionID.HasValue)
			{
				_db.AddParameter(command, "LastPositionID", asset.LastPositionID.Value);
			}
			else
			{
				_db.AddParameter(command, "LastPositionID", System.DBNull.Value);
			}
			
			if(asset.LastPositionAt.HasValue)
			{
				_db.AddParameter(command, "LastPositionAt", asset.LastPositionAt.Value);
			}
			else
			{
				_db.AddParameter(command, "LastPositionAt", System.DBNull.Value);
			}
			
			if(asset.LastPositionBy.HasValue)
			{
				_db.AddParameter(command, "LastPositionBy", asset.LastPositionBy.Value);
			}
			else
			{
				_db.AddParameter(command, "LastPositionBy", System.DBNull.Value);
			}
            
			if(asset.LastTimestampID.HasValue)
			{
				_db.AddParameter(command, "LastTimestampID", asset.LastTimestampID.Value);
			}
			else
			{
				_db.AddParameter(command, "LastTimestampID", System.DBNull.Value);
			}
			
			if(asset.LastTimestamp.HasValue)
			{
				_db.AddParameter(command, "LastTimestamp", asset.LastTimestamp.Value);
			}
			else
			{
				_db.AddParameter(command, "LastTimestamp", System.DBNull.Value);
			}
			
			if(asset.LastTimestampBy.HasValue)
			{
				_db.AddParameter(command, "LastTimestampBy", asset.LastTimestampBy.Value);
			}
			else
			{
				_db.AddParameter(command, "LastTimestampBy", System.DBNull.Value);
			}
			
            // ServiceState is stored as its integer value.
            _db.AddParameter(command, "ServiceState", (int)asset.ServiceState);
            _db.AddParameter(command, "CostCenter", asset.CostCenter != null ? asset.CostCenter : "");
			
			if(asset.DefaultLocationID.HasValue)
			{
				_db.AddParameter(command, "DefaultLocationID", asset.DefaultLocationID.Value);
			}
			else
			{
				_db.AddParameter(command, "DefaultLocationID", System.DBNull.Value);
			}
			
            _db.AddParameter(command, "RentalEquipment", asset.RentalEquipment);
            
			if(asset.RentalPeriodStart.HasValue)
			{
				_db.AddParameter(command, "RentalPeriodStart", asset.RentalPeriodStart.Value);
			}
			else
			{
				_db.AddParameter(command, "RentalPeriodStart", System.DBNull.Value);
			}
			
			if(asset.RentalPeriodEnd.HasValue)
			{
				_db.AddParameter(command, "RentalPeriodEnd", asset.RentalPeriodEnd.Value);
			}
			else
			{
				_db.AddParameter(command, "RentalPeriodEnd", System.DBNull.Value);
			}
			
            _db.AddParameter(command, "ShowInInfo", asset.ShowInInfo != false ? 1 : 0);
            
            _db.AddParameter(command, "ImportKey", asset.ImportKey == null ? "" : asset.ImportKey);

            // Status is stored as a byte, the same representation the read filters compare
            // against.
            _db.AddParameter(command, "Status", (byte)asset.Status);
            _db.AddParameter(command, "Version", asset.Version);
            _db.AddParameter(command, "CreatedAt", asset.CreatedAt);
            _db.AddParameter(command, "CreatedBy", asset.CreatedBy);
            _db.AddParameter(command, "ModifiedAt", asset.ModifiedAt);
            _db.AddParameter(command, "ModifiedBy", asset.ModifiedBy);

            // A missing deletion time or user is stored as NULL.
            if(asset.DeletedAt.HasValue)
            {
            	_db.AddParameter(command, "DeletedAt", asset.DeletedAt.Value);
            }
            else
            {
	            _db.AddParameter(command, "DeletedAt", System.DBNull.Value);
            }
            		
            if(asset.DeletedBy.HasValue)
            {
            	_db.AddParameter(command, "DeletedBy", asset.DeletedBy.Value);
            }
            else
            {
	            _db.AddParameter(command, "DeletedBy", System.DBNull.Value);
            }

            // Outside the cache database, the generated identity is read back into asset.AssetID.
            // The caller sees it through the ref parameter.
            if(command.ExecuteNonQuery() > 0)
            {
        		if(!Database.IsCacheDB) asset.AssetID = _db.getIdentity(command, "AssetID", "Asset");
                
                return true;
            }
            else
            {
            	return false;
            }
        }
        #endregion
    }
}
