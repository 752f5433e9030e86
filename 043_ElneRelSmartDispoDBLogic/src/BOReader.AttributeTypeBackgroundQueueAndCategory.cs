/*
 * Reads and writes attribute types, background queue entries and categories through the shared
 * `_db` helper, with every query's rows pulled through the shared `_reader` field. Each list query
 * builds a SELECT, adds a WHERE from the deleted-status filter plus at most one chosen filter
 * branch, then appends ordering and an optional limit. Rows are turned into objects by load
 * helpers that read columns by position, so the SELECT column order and the helper offsets must
 * stay in step. Writes branch on Database.IsCacheDB: on the cache database, IDs and audit fields
 * come from the caller and deletes are physical. Otherwise, audit stamps come from UtcNow and
 * CurrentUserID, new IDs are read back with getIdentity, and deletes only set the status to
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using ElneRel.SmartDispo.BusinessObjects;

using db = ElneRel.SmartDispo.DBLogic.Database;

namespace ElneRel.SmartDispo.DBLogic
{
	public partial class BOReader : IDisposable
	{
		#region AttributeType

		/// <summary>
		/// Get list of attribute types
		/// </summary>
		/// <param name="attrID">restrict attributes by id</param>
		/// <param name="key">restrict attributes by key (entityType must be set too!)</param>
		/// <param name="entityType">restrict attributes by entityType</param>
		/// <param name="version">restrict attributes to versions GREATER than this version</param>
		/// <param name="includeDeleted">whether to fetch deleted attributes</param>
		/// <param name="orderBy">collection of ordering criteria</param>
		/// <param name="limit">limit the array to certain amounts of elemts (paging)</param>
		/// <returns></returns>
		public List<AttributeType> GetAttributeTypes(long? attrID, string key, EntityTypes? entityType, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			List<AttributeType> attrs = new List<AttributeType>();
			// Columns are read by position from offset 0 by loadAttributeType, so their order here
			// must match what that helper expects. The trailing space matters because WHERE is
			// appended directly.
			DbCommand com = _db.CreateCommand("SELECT AttributeTypeID,Name,DataType,DataEntityType,EntityType,LinkedAttributeTypeID,ValueFormat,`Key`,IsAnonym,ConfidentialityLevel,IsReadOnly,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM AttributeType ");
			string wc = "";

			// Unless deleted rows are requested, the status filter opens the condition. With
			// includeDeleted true, wc starts empty, so the first added condition gets no leading
			// AND.
			wc = !includeDeleted ? "Status <> " + ((byte)StatusValues.svDeleted).ToString() + " " : "";

			// Only one branch runs, in this priority: id, then entityType without key, then
			// version, then key. Example: entityType set, key "x" and version 7 skips branch two
			// because the key is filled and stops at the version branch, so only Version > 7
			// applies and key and entityType are ignored.
			if (attrID.HasValue)
			{
				// is the ID filled, no other condition applies
				wc += (wc != "" ? " AND " : "") + "AttributeTypeID = @id ";
				_db.AddParameter(com, "id", attrID.Value);
			}
			else if (entityType.HasValue && String.IsNullOrEmpty(key))
			{
				// isn't the key filled, filter by entityType
				wc += (wc != "" ? " AND " : "") + "EntityType = @etype ";
				_db.AddParameter(com, "etype", (int)entityType.Value);
			}
			else if (version.HasValue)
			{
				// if any other filter options are specified, filter by version
				wc += (wc != "" ? " AND " : "") + "Version > @version ";
				_db.AddParameter(com, "version", version.Value);
			}
			else if (!String.IsNullOrEmpty(key))
			{
				// more than one option for key is aviable, must make one additional check for being given
				wc += (wc != "" ? " AND " : "") + "`Key` = @key ";
				_db.AddParameter(com, "key", key);
				if (entityType.HasValue)
				{
					wc += (wc != "" ? " AND " : "") + "EntityType = @etype ";
					_db.AddParameter(com, "etype", (int)entityType.Value);
				}
			}

			// With includeDeleted true and no filter given, no WHERE is added and every row is
			// returned.
			if (wc != "")
				com.CommandText += "WHERE " + wc;

			com.CommandText += BuildOrderBy(orderBy, null);

			if (limit != null)
				com.CommandText += " " + limit.SQL;
			// The reader is stored in the shared field because loadAttributeType reads the current
			// row from `_reader` rather than taking it as an argument.
			_reader = com.ExecuteReader();
			while (_reader.Read())
			{
				attrs.Add(loadAttributeType(0));
			}
			_reader.Close();

			return attrs;
		}

		/// <summary>
		/// Returns the attribute type for the given combination of entityType and key
		/// </summary>
		/// <param name="entityType"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public AttributeType GetAttributeType(EntityTypes entityType, string key)
		{
			// Stays null when no non-deleted row matches. When several rows match the pair, only
			// the first one read is returned.
			AttributeType attrType = null;
			DbCommand com = _db.CreateCommand("SELECT AttributeTypeID,Name,DataType,DataEntityType,EntityType,LinkedAttributeTypeID,ValueFormat,`Key`,IsAnonym,ConfidentialityLevel,IsReadOnly,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM AttributeType ");
			// Deleted attribute types are always excluded here, unlike GetAttributeTypes, which
			// can include them.
			com.CommandText += " WHERE Status <> " + ((byte)StatusValues.svDeleted).ToString() + " AND EntityType = @entityType AND `Key` = @key";
			_db.AddParameter(com, "entityType", (int)entityType);
			_db.AddParameter(com, "key", key);

			_reader = com.ExecuteReader();
			if (_reader.Read())
				attrType = loadAttributeType(0);
			_reader.Close();

			return attrType;
		}

		/// <summary>
		/// Insert new attribute type in DB.
		/// </summary>
		/// <param name="attr"></param>
		/// <returns>true on success, false otherwise</returns>
		public bool InsertAttributeType(ref AttributeType attr)
		{
			// On the main database, the created and modified stamps share one UtcNow value and the
			// current user. On the cache database, the caller's values are written unchanged.
			if (!Database.IsCacheDB)
			{
				attr.CreatedAt = DateTime.UtcNow;
				attr.ModifiedAt = attr.CreatedAt;
				attr.CreatedBy = CurrentUserID;
				attr.ModifiedBy = attr.CreatedBy;
			}

			// Only the cache database receives an explicit AttributeTypeID. Elsewhere the database
			// generates it, and it is read back after the insert.
			DbCommand com = _db.CreateCommand("INSERT INTO AttributeType ("
					+ (Database.IsCacheDB ? "AttributeTypeID," : "")
					+ "Name,DataType,DataEntityType,EntityType,LinkedAttributeTypeID,ValueFormat,`Key`,IsAnonym,ConfidentialityLevel,IsReadOnly,ShowInInfo,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) "
					+ "VALUES ("
					+ (Database.IsCacheDB ? "@AttributeTypeID," : "")
					+ "@Name,@DataType,@DataEntityType,@EntityType,@LinkedAttributeTypeID,@ValueFormat,@Key,@IsAnonym,@ConfidentialityLevel,@IsReadOnly,@ShowInInfo,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

			if (Database.IsCacheDB)
				_db.AddParameter(com, "AttributeTypeID", attr.AttributeTypeID);
			_db.AddParameter(com, "Name", attr.Name);
			_db.AddParameter(com, "DataType", (int)attr.DataType);
			// Nullable values are written as DBNull rather than skipped, so the parameter list
			// always matches the column list.
			if (attr.DataEntityType.HasValue)
				_db.AddParameter(com, "DataEntityType", (int)attr.DataEntityType.Value);
			else
				_db.AddParameter(com, "DataEntityType", DBNull.Value);
			_db.AddParameter(com, "EntityType", (int)attr.EntityType);
			if (attr.LinkedAttributeTypeID.HasValue)
				_db.AddParameter(com, "LinkedAttributeTypeID", attr.LinkedAttributeTypeID.Value);
			else
				_db.AddParameter(com, "LinkedAttributeTypeID", DBNull.Value);
			_db.AddParameter(com, "ValueFormat", (int)attr.ValueFormat);
			if (attr.Key != null)
				_db.AddParameter(com, "Key", attr.Key);
			else
				_db.AddParameter(com, "Key", DBNull.Value);
			_db.AddParameter(com, "IsAnonym", attr.IsAnonym);
			_db.AddParameter(com, "ConfidentialityLevel", attr.ConfidentialityLevel);
			// IsReadOnly and ShowInInfo are converted to 1/0, while IsAnonym is passed as the bool
			// itself.
			_db.AddParameter(com, "IsReadOnly", (attr.IsReadOnly ? 1 : 0));
			_db.AddParameter(com, "ShowInInfo", (attr.ShowInInfo ? 1 : 0));

			// A null ImportKey is stored as an empty string, not NULL, unlike Key just above.
			_db.AddParameter(com, "ImportKey", (attr.ImportKey == null ? "" : attr.ImportKey));
			_db.AddParameter(com, "Status", (byte)attr.Status);

			_db.AddParameter(com, "Version", attr.Version);
			_db.AddParameter(com, "CreatedAt", attr.CreatedAt);
			_db.AddParameter(com, "CreatedBy", attr.CreatedBy);
			_db.AddParameter(com, "ModifiedAt", attr.ModifiedAt);
			_db.AddParameter(com, "ModifiedBy", attr.ModifiedBy);

			// Success means at least one row was written. Only then does the ref object receive
			// its generated ID on the main database.
			if (com.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
					attr.AttributeTypeID = _db.getIdentity(com, "AttributeTypeID", "AttributeType");
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Update an attribute type
		/// </summary>
		/// <param name="attr"></param>
		/// <returns></returns>
		public bool UpdateAttributeType(ref AttributeType attr)
		{
			// One timestamp is taken so that the value written and the value copied back onto the
			// object after success are identical.
			DateTime dtNow = DateTime.UtcNow;
			// CreatedAt, CreatedBy and the Deleted columns are not in the SET list, so an update
			// never changes them.
			DbCommand com = _db.CreateCommand("UPDATE AttributeType SET Name=@Name,DataType=@DataType,DataEntityType=@DataEntityType,EntityType=@EntityType,LinkedAttributeTypeID=@LinkedAttributeTypeID,ValueFormat=@ValueFormat,`Key`=@Key,IsAnonym=@IsAnonym,ConfidentialityLevel=@ConfidentialityLevel,IsReadOnly=@IsReadOnly,ShowInInfo=@ShowInInfo,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE AttributeTypeID = @id");

			_db.AddParameter(com, "Name", attr.Name);
			_db.AddParameter(com, "DataType", (int)attr.DataType);
			if (attr.DataEntityType.HasValue)
				_db.AddParameter(com, "DataEntityType", (int)attr.DataEntityType.Value);
			else
				_db.AddParameter(com, "DataEntityType", DBNull.Value);
			_db.AddParameter(com, "EntityType", (int)attr.EntityType);
			if (attr.LinkedAttributeTypeID.HasValue)
				_db.AddParameter(com, "LinkedAttributeTypeID", attr.LinkedAttributeTypeID.Value);
			else
				_db.AddParameter(com, "LinkedAttributeTypeID", DBNull.Value);
			_db.AddParameter(com, "ValueFormat", (int)attr.ValueFormat);
			if (attr.Key != null)
				_db.AddParameter(com, "Key", attr.Key);
			else
				_db.AddParameter(com, "Key", DBNull.Value);
			_db.AddParameter(com, "IsAnonym", attr.IsAnonym);
			_db.AddParameter(com, "ConfidentialityLevel", attr.ConfidentialityLevel);
			_db.AddParameter(com, "IsReadOnly", (attr.IsReadOnly ? 1 : 0));
			_db.AddParameter(com, "ShowInInfo", (attr.ShowInInfo ? 1 : 0));
			_db.AddParameter(com, "ImportKey", (attr.ImportKey == null ? "" : attr.ImportKey));
			_db.AddParameter(com, "Status", (byte)attr.Status);
			_db.AddParameter(com, "Version", attr.Version);

			// The cache database keeps the caller's audit values. The main database stamps the
			// current time and user.
			_db.AddParameter(com, "ModifiedAt", (Database.IsCacheDB ? attr.ModifiedAt : dtNow));
			_db.AddParameter(com, "ModifiedBy", (Database.IsCacheDB ? attr.ModifiedBy : CurrentUserID));

			_db.AddParameter(com, "id", attr.AttributeTypeID);

			// If no row has this ID, the method returns false and the object's audit fields are
			// left as they were.
			if (com.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
				{
					attr.ModifiedAt = dtNow;
					attr.ModifiedBy = CurrentUserID;
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Clears the attribute type table (must be cachedb)
		/// </summary>
		/// <returns></returns>
		public bool ClearAttributeTypes()
		{
			// Clearing is allowed only on the cache database; elsewhere it returns false without
			// touching the table. Any exception from the delete is turned into false.
			if (Database.IsCacheDB)
			{
				try
				{
					DbCommand com = _db.CreateCommand("DELETE FROM AttributeType");
					com.ExecuteNonQuery();
				}
				catch (Exception)
				{
					return false;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// delete attribute type
		/// </summary>
		/// <param name="attr"></param>
		/// <returns></returns>
		public bool DeleteAttributeType(ref AttributeType attr)
		{
			// The cache database removes the row physically and reports true even when no row had
			// this ID, since the affected count is not checked.
			if (Database.IsCacheDB)
			{
				try
				{
					DbCommand com = _db.CreateCommand("DELETE FROM AttributeType WHERE AttributeTypeID = @id");
					_db.AddParameter(com, "id", attr.AttributeTypeID);
					com.ExecuteNonQuery();
				}
				catch (Exception)
				{
					return false;
				}

				return true;
			}
			else
			{
				// The main database soft-deletes the row instead. It sets Status to deleted,
				// stamps DeletedAt/DeletedBy and writes attr.Version as given, so the caller must
				// set the version beforehand.
				DateTime dtNow = DateTime.UtcNow;

				DbCommand com = _db.CreateCommand("UPDATE AttributeType SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)StatusValues.svDeleted).ToString() + " WHERE AttributeTypeID = @id");
				_db.AddParameter(com, "DeletedAt", dtNow);
				_db.AddParameter(com, "DeletedBy", CurrentUserID);
				_db.AddParameter(com, "Version", attr.Version);
				_db.AddParameter(com, "id", attr.AttributeTypeID);

				// False when the ID matches no row; the object's Deleted fields are set only on
				// success.
				if (com.ExecuteNonQuery() > 0)
				{
					attr.DeletedAt = dtNow;
					attr.DeletedBy = CurrentUserID;
					return true;
				}
				else
					return false;
			}
		}

		#endregion AttributeType

		#region BackgroundDownload

		/// <summary>
		/// Reads eight consecutive columns starting at offset: ID, user, action, entity ID, entity
		/// type and three optional string parameters. A NULL parameter leaves the property at its
		/// default instead of throwing.
		/// </summary>
		private BackgroundQueue loadBackgroundQueue(int offset)
		{
			BackgroundQueue bq = new BackgroundQueue();

			bq.BackgroundQueueID = _reader.GetInt64(offset);
			bq.UserID = _reader.GetInt64(offset + 1);
			bq.Action = (BackgroundQueueActions)_reader.GetInt32(offset + 2);
			bq.EntityID = _reader.GetInt64(offset + 3);
			bq.EntityType = (EntityTypes)_reader.GetInt32(offset + 4);
			if (!_reader.IsDBNull(offset + 5))
				bq.Param1 = _reader.GetString(offset + 5);
			if (!_reader.IsDBNull(offset + 6))
				bq.Param2 = _reader.GetString(offset + 6);
			if (!_reader.IsDBNull(offset + 7))
				bq.Param3 = _reader.GetString(offset + 7);

			return bq;
		}

		/// <summary>
		/// Returns whole download queue.
		/// </summary>
		/// <returns></returns>
		public List<BackgroundQueue> GetBackgroundQueue()
		{
			// No filter, ordering or limit is applied, so every queued entry is returned
			// regardless of user.
			List<BackgroundQueue> arr = new List<BackgroundQueue>();
			DbCommand com = _db.CreateCommand("SELECT " + CombColumns(BackgroundQueue.Columns, null)
				+ " FROM " + BackgroundQueue.TableName);

			_reader = com.ExecuteReader();
			while (_reader.Read())
			{
				arr.Add(loadBackgroundQueue(0));
			}
			_reader.Close();

			return arr;
		}

		/// <summary>
		/// Insert new background download.
		/// </summary>
		/// <param name="bq"></param>
		/// <returns></returns>
		public bool InsertBackgroundQueue(ref BackgroundQueue bq)
		{
			// BackgroundQueueID is left out of the column list on both database kinds. It is
			// always generated and read back with getIdentity.
			DbCommand com = _db.CreateCommand("INSERT INTO " + BackgroundQueue.TableName + " (UserID, Action, EntityID, EntityType, Param1, Param2, Param3) VALUES (@UserID, @Action, @EntityID, @EntityType, @Param1, @Param2, @Param3)");
			_db.AddParameter(com, "UserID", bq.UserID);
			_db.AddParameter(com, "Action", (int)bq.Action);
			_db.AddParameter(com, "EntityID", bq.EntityID);
			_db.AddParameter(com, "EntityType", (int)bq.EntityType);
			if (bq.Param1 != null)
				_db.AddParameter(com, "Param1", bq.Param1);
			else
				_db.AddParameter(com, "Param1", DBNull.Value);
			if (bq.Param2 != null)
				_db.AddParameter(com, "Param2", bq.Param2);
			else
				_db.AddParameter(com, "Param2", DBNull.Value);
			if (bq.Param3 != null)
				_db.AddParameter(com, "Param3", bq.Param3);
			else
				_db.AddParameter(com, "Param3", DBNull.Value);

			if (com.ExecuteNonQuery() > 0)
			{
				bq.BackgroundQueueID = _db.getIdentity(com, "BackgroundQueueID", BackgroundQueue.TableName);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// delete background queue entry
		/// </summary>
		/// <param name="bq"></param>
		/// <returns></returns>
		public bool DeleteBackgroundQueue(BackgroundQueue bq)
		{
			DbCommand com = _db.CreateCommand("DELETE FROM " + BackgroundQueue.TableName + " WHERE BackgroundQueueID = @id");
			_db.AddParameter(com, "id", bq.BackgroundQueueID);
			// The condition `>= 0` holds even when no row was deleted, so the result is true
			// unless ExecuteNonQuery throws.
			if (com.ExecuteNonQuery() >= 0)
				return true;
			else
				return false;
		}

		#endregion BackgroundDownload

		#region Category
		/// <summary>
		/// Load one category from current reader position
		/// </summary>
		/// <param name="offset"></param>
		/// <returns></returns>
		private Category loadCategory(int offset)
		{
			// Column positions must match the SELECT in GetCategories. For example, on the cache
			// database e.IsExpanded is the fourteenth column, index 13, after the thirteen c.*
			// columns.
			Category cat = new Category();

			cat.CategoryID = _reader.GetInt64(offset);
			if (!_reader.IsDBNull(offset + 1))
				cat.ParentID = _reader.GetInt64(offset + 1);
			// Name and Description are read without a DBNull check, so these columns are expected
			// to be non-NULL.
			cat.Name = _reader.GetString(offset + 2);
			cat.Description = _reader.GetString(offset + 3);
			// The shared entity columns start at offset 4 (ImportKey through ModifiedBy) and are
			// read by ReadEntityBase.
			ReadEntityBase(cat, offset + 4);
			if (db.IsCacheDB)
				cat.IsExpanded = (_reader.GetInt32(offset + 13) == 1);

			return cat;
		}

		/// <summary>
		/// Get the category with the given id.
		/// </summary>
		/// <param name="catID"></param>
		/// <returns></returns>
		public Category GetCategory(long catID)
		{
			// Deleted categories are excluded, so a soft-deleted ID yields null.
			List<Category> arrCat = GetCategories(catID, null, false, null, null, null, false, null, null);
			if (arrCat.Count > 0)
				return arrCat[0];
			return null;
		}

		public Category GetCategory(string importKey)
		{
			// The empty check guards against a broad result. GetCategories ignores an empty
			// importKey, so without this guard the query would return all non-deleted categories,
			// and the first arbitrary one would come back.
			if (string.IsNullOrEmpty(importKey))
				return null;
			List<Category> arrCat = GetCategories(null, null, false, importKey, null, null, false, null, null);
			if (arrCat.Count > 0)
				return arrCat[0];
			return null;
		}

		public Category GetCategoryByName(string name)
		{
			// There is no such guard for the name. A null or empty name leaves the query
			// unfiltered apart from status, and the first non-deleted category is returned.
			List<Category> arrCat = GetCategories(null, null, false, null, name, null, false, null, null);
			if (arrCat.Count > 0)
				return arrCat[0];
			return null;
		}

		/// <summary>
		/// Get categories. If catID was specified, then only that category will be returned.
		/// If parentCatID was specified, immediate childs will be returned.
		/// </summary>
		/// <param name="catID"></param>
		/// <param name="parentCatID"></param>
		/// <param name="getRoots">return categories, that don't have a parent</param>
		/// <param name="importKey"></param>
		/// <param name="name"></param>
		/// <param name="version"></param>
		/// <param name="includeDeleted"></param>
		/// <param name="orderBy">collection of ordering criteria</param>
		/// <param name="limit">limit the array to certain amounts of elemts (paging)</param>
		/// <returns></returns>
		public List<Category> GetCategories(long? catID, long? parentCatID, bool getRoots, string importKey, string name, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
		{
			List<Category> arrCat = new List<Category>();
			// On the cache database, IsExpanded comes from CategoryExtend. The inner JOIN drops
			// any category that lacks a CategoryExtend row there.
			DbCommand com = _db.CreateCommand("SELECT c.CategoryID,c.ParentID,c.Name,c.Description,c.ImportKey,c.Status,c.Version,c.CreatedAt,c.CreatedBy,c.DeletedAt,c.DeletedBy,c.ModifiedAt,c.ModifiedBy"
				+ (Database.IsCacheDB ? ",e.IsExpanded" : "")
				+ " FROM Category c ");
			if (Database.IsCacheDB)
				com.CommandText += "JOIN CategoryExtend e ON c.CategoryID = e.CategoryID ";
			string wc = "";

			// The c. prefix is needed because the cache-database query joins a second table.
			wc = !includeDeleted ? "c.Status <> " + ((byte)StatusValues.svDeleted).ToString() + " " : "";

			// Only one filter applies, in this order: catID, parentCatID, getRoots, version,
			// importKey, name. The id and parent branches can share the @id name because they
			// exclude each other.
			if (catID.HasValue)
			{
				wc += (wc != "" ? " AND " : "") + "c.CategoryID = @id";
				_db.AddParameter(com, "id", catID.Value);
			}
			else if (parentCatID.HasValue)
			{
				wc += (wc != "" ? " AND " : "") + "c.ParentID = @id";
				_db.AddParameter(com, "id", parentCatID.Value);
			}
			else if (getRoots)
			{
				// A root has no parent or a parent that is not a non-deleted category. Children of
				// a deleted or missing parent are therefore returned as roots.
				wc += (wc != "" ? " AND " : "") + "(c.ParentID IS NULL OR (NOT c.ParentID IN (SELECT CategoryID FROM Category WHERE Status <> " + ((byte)StatusValues.svDeleted).ToString() + ")))";
			}
			else if (version.HasValue)
			{
				wc += (wc != "" ? " AND " : "") + "c.Version > @version";
				_db.AddParameter(com, "version", version.Value);
			}
			else if (!String.IsNullOrEmpty(importKey))
			{
				wc += (wc != "" ? " AND " : "") + "c.ImportKey = @importKey";
				_db.AddParameter(com, "importKey", importKey);
			}
			else if (!String.IsNullOrEmpty(name))
			{
				wc += (wc != "" ? " AND " : "") + "c.Name = @name";
				_db.AddParameter(com, "name", name);
			}
			if (wc != "")
				com.CommandText += "WHERE " + wc;

			com.CommandText += BuildOrderBy(orderBy, null);

			if (limit != null)
				com.CommandText += limit.SQL;

			_reader = com.ExecuteReader();
			while (_reader.Read())
			{
				arrCat.Add(loadCategory(0));
			}
			_reader.Close();

			return arrCat;
		}

		/// <summary>
		/// Inserts a category into DB.
		/// </summary>
		/// <param name="cat"></param>
		/// <returns></returns>
		public bool InsertCategory(ref Category cat)
		{
			// Audit stamps follow the same rule as InsertAttributeType: set here on the main
			// database and taken from the caller on the cache database.
			if (!Database.IsCacheDB)
			{
				cat.CreatedAt = DateTime.UtcNow;
				cat.ModifiedAt = cat.CreatedAt;
				cat.CreatedBy = CurrentUserID;
				cat.ModifiedBy = cat.CreatedBy;
			}

			DbCommand com = _db.CreateCommand("INSERT INTO Category ("
					+ (Database.IsCacheDB ? "CategoryID," : "")
					+ "ParentID,Name,Description,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) "
					+ "VALUES ("
					+ (Database.IsCacheDB ? "@CategoryID," : "")
					+ "@ParentID,@Name,@Description,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

			if (Database.IsCacheDB)
				_db.AddParameter(com, "CategoryID", cat.CategoryID);
			if (cat.ParentID.HasValue)
				_db.AddParameter(com, "ParentID", cat.ParentID);
			else
				_db.AddParameter(com, "ParentID", DBNull.Value);
			_db.AddParameter(com, "Name", cat.Name);
			_db.AddParameter(com, "Description", cat.Description);
			_db.AddParameter(com, "ImportKey", (cat.ImportKey == null ? "" : cat.ImportKey));
			_db.AddParameter(com, "Status", (byte)cat.Status);

			_db.AddParameter(com, "Version", cat.Version);
			_db.AddParameter(com, "CreatedAt", cat.CreatedAt);
			_db.AddParameter(com, "CreatedBy", cat.CreatedBy);
			_db.AddParameter(com, "ModifiedAt", cat.ModifiedAt);
			_db.AddParameter(com, "ModifiedBy", cat.ModifiedBy);

			if (com.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
				{
					cat.CategoryID = _db.getIdentity(com, "CategoryID", "Category");
				}

				// On the cache database, a companion CategoryExtend row is inserted so the JOIN in
				// GetCategories can find the new category. Its result is not checked, and true is
				// returned anyway.
				if (Database.IsCacheDB)
				{
					// Clearing the parameters is required because the same command object is
					// reused with a new statement.
					com.Parameters.Clear();
					com.CommandText = "INSERT INTO CategoryExtend (CategoryID,IsExpanded) VALUES (@CategoryID,@IsExpanded)";
					_db.AddParameter(com, "CategoryID", cat.CategoryID);
					_db.AddParameter(com, "IsExpanded", (cat.IsExpanded ? 1 : 0));
					com.ExecuteNonQuery();
				}

				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// update category
		/// </summary>
		/// <param name="cat"></param>
		/// <returns></returns>
		public bool UpdateCategory(ref Category cat)
		{
			// Only a direct self-reference is cleared; a longer parent chain that loops back is
			// not checked here.
			if (cat.ParentID != null && cat.ParentID == cat.CategoryID)
				cat.ParentID = null; // prevent cyclical reference in Categories

			DateTime dtNow = DateTime.UtcNow;
			DbCommand com = _db.CreateCommand("UPDATE Category SET ParentID=@ParentID,Name=@Name,Description=@Description,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE CategoryID = @id");

			if (cat.ParentID.HasValue)
				_db.AddParameter(com, "ParentID", cat.ParentID);
			else
				_db.AddParameter(com, "ParentID", DBNull.Value);
			_db.AddParameter(com, "Name", cat.Name);
			_db.AddParameter(com, "Description", cat.Description);
			_db.AddParameter(com, "ImportKey", (cat.ImportKey == null ? "" : cat.ImportKey));
			_db.AddParameter(com, "Status", (byte)cat.Status);
			_db.AddParameter(com, "Version", cat.Version);

			_db.AddParameter(com, "ModifiedAt", (Database.IsCacheDB ? cat.ModifiedAt : dtNow));
			_db.AddParameter(com, "ModifiedBy", (Database.IsCacheDB ? cat.ModifiedBy : CurrentUserID));

			_db.AddParameter(com, "id", cat.CategoryID);

			if (com.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
				{
					cat.ModifiedAt = dtNow;
					cat.ModifiedBy = CurrentUserID;
				}
				else
				{
					// On the cache database, the IsExpanded flag is written to CategoryExtend. If
					// that row is missing, nothing is updated, but the method still returns true
					// because only the Category update decides the result.
					com.Parameters.Clear();
					com.CommandText = "UPDATE CategoryExtend SET IsExpanded = @IsExpanded WHERE CategoryID = @CategoryID";
					_db.AddParameter(com, "CategoryID", cat.CategoryID);
					_db.AddParameter(com, "IsExpanded", (cat.IsExpanded ? 1 : 0));
					com.ExecuteNonQuery();
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Saves the state of IsExpanded to the cache db. Only available for CacheDB!
		/// </summary>
		/// <param name="catID"></param>
		/// <param name="isExpanded"></param>
		/// <returns></returns>
		public bool UpdateCategoryExtend(long catID, bool isExpanded)
		{
			// No IsCacheDB check is made here; the statement simply runs against whatever database
			// `_db` points to, and returns false when no CategoryExtend row has this ID.
			DbCommand com = _db.CreateCommand("UPDATE CategoryExtend SET IsExpanded = @IsExpanded WHERE CategoryID = @CategoryID");
			_db.AddParameter(com, "CategoryID", catID);
			_db.AddParameter(com, "IsExpanded", (isExpanded ? 1 : 0));
			if (com.ExecuteNonQuery() > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Clears the category table (must be cachedb)
		/// </summary>
		/// <returns></returns>
		public bool ClearCategories()
		{
			// Besides the two category tables, this also removes category attributes, category
			// documents and their file references. It returns false on the main database or on any
			// exception.
			if (Database.IsCacheDB)
			{
				try
				{
					DbCommand com = _db.CreateCommand("DELETE FROM Category");
					com.ExecuteNonQuery();
					com.CommandText = "DELETE FROM CategoryExtend";
					com.ExecuteNonQuery();
					com.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)EntityTypes.etCategory).ToString();
					com.ExecuteNonQuery();
					// File references go before documents because the subquery finds them through
					// the Document rows that the next statement deletes.
					com.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)EntityTypes.etCategory).ToString() + ")";
					com.ExecuteNonQuery();
					com.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)EntityTypes.etCategory).ToString();
					com.ExecuteNonQuery();
				}
				catch (Exception)
				{
					return false;
				}

				return true;
			}

			return false;
		}
		#endregion Category
	}
}
