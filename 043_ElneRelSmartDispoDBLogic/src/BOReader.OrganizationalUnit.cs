/*
 * Maps organizational unit rows to OrganizationalUnit objects and writes them back, using SQL
 * built from OrganizationalUnit's table name, key and column list. Query rows pass through the
 * shared _reader field and become objects via loadOrganizationalUnit. Insert, update and clear
 * follow the same cache-database split as the order item methods. The cache database takes IDs and
 * stamps from the object and allows a full clear; elsewhere the current user and UTC time are
 * stamped and the database assigns the key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using ElneRel.SmartDispo.BusinessObjects;
using System.Linq;

namespace ElneRel.SmartDispo.DBLogic
{
	public partial class BOReader
	{
		/// <summary>
		/// Builds one unit from the current _reader row, reading columns by position from offset:
		/// the key, ParentID, Name, OrgType and Comment at offset through offset+4, then the common
		/// entity fields via ReadEntityBase from offset+5. With offset 0, as GetOrganizationalUnits
		/// passes, OrgType is column 3 and the entity fields start at column 5. A NULL ParentID
		/// leaves the property at its default.
		/// </summary>
		private OrganizationalUnit loadOrganizationalUnit(int offset) 
		{
			OrganizationalUnit orgUnit = new OrganizationalUnit();
			orgUnit.OrganizationalUnitID = _reader.GetInt64(offset);
			if(!_reader.IsDBNull(offset+1))
			orgUnit.ParentID = _reader.GetInt64(offset+1);
			orgUnit.Name = _reader.GetString(offset+2);
			orgUnit.OrgType = _reader.GetInt32(offset+3);
			orgUnit.Comment = _reader.GetString(offset+4);
			
			ReadEntityBase(orgUnit, offset+5);
			
			return orgUnit;
		}

		public OrganizationalUnit GetOrganizationalUnit(long organizationalUnitID)
		{
            // Returns the first non-deleted unit with this ID, or the default value when none
            // matches.
            return GetOrganizationalUnits(organizationalUnitID, null, false, null, null, false, null, null, null)?.FirstOrDefault();
		}

		/// <summary>
		/// Applies at most one key filter, in the order ID, parent ID, roots, import key, version.
		/// An optional SelectFilter is then ANDed with whichever was chosen, as is the
		/// deleted-status check unless includeDeleted is true. Roots are units without a parent or
		/// whose parent is not a non-deleted unit, so children of a deleted unit count as roots;
		/// that parent check ignores includeDeleted.
		/// </summary>
		public List<OrganizationalUnit> GetOrganizationalUnits(long? organizationalUnitID, long? parentOrganizationalUnitID, bool getRoots, string importKey, long? version, bool includeDeleted, SelectFilter filter, List<OrderByItem> orderBy, SelectLimit limit)
		{
			List<OrganizationalUnit> orgUnits = new List<OrganizationalUnit>();
            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(OrganizationalUnit.Columns) + " FROM " + OrganizationalUnit.TableName + " ");
			string where = (!includeDeleted ? "Status <> " + (int)StatusValues.svDeleted + " " : "");
			
			if (organizationalUnitID != null)
			{
				where += (where != "" ? " AND " : "") + "OrganizationalUnitID = @id";
                _db.AddParameter(cmd, "id", organizationalUnitID.Value);
			}
			else if (parentOrganizationalUnitID != null)
			{
				where += (where != "" ? " AND " : "") + "ParentID = @id";
                _db.AddParameter(cmd, "id", parentOrganizationalUnitID.Value);
			}
			else if (getRoots)
			{
				where += (where != "" ? " AND " : "") + "(ParentID IS NULL OR (NOT ParentID IN (SELECT OrganizationalUnitID FROM " + OrganizationalUnit.TableName + " WHERE Status <> " + (int)StatusValues.svDeleted + ")))";
			}
			else if (!string.IsNullOrEmpty(importKey))
			{
				where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(cmd, "importKey", importKey);
			}
			else if (version != null)
			{
				where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
			}

            if (filter != null)
            {
                int fieldCount = 0;
                // AddFilterToCommand binds the filter's parameters on cmd and returns the matching
                // SQL fragment; an empty fragment leaves the WHERE text unchanged.
                string sqlFilter = AddFilterToCommand(cmd, filter, OrganizationalUnit.Columns, ref fieldCount);
                if (sqlFilter != "")
                {
                    where += (where != "" ? " AND " : "") + sqlFilter;
                }
            }

            if (where != "")
			{
				cmd.CommandText += "WHERE " + where;
			}

			cmd.CommandText += BuildOrderBy(orderBy);

			if (limit != null)
			{
                cmd.CommandText += limit.SQL;
			}

            _reader = cmd.ExecuteReader();
			
			while (_reader.Read())
			{
				// Offset 0 because the select list starts with the unit's own columns.
				orgUnits.Add(loadOrganizationalUnit(0));
			}
			
			_reader.Close();

			return orgUnits;
		}
		
		/// <summary>
		/// Follows the same steps as the order item insert: stamps are set outside the cache
		/// database, the explicit key is bound inside it, and the generated key is read back after
		/// a successful insert. Only ImportKey is replaced by an empty string when null; Name and
		/// Comment are passed as they are.
		/// </summary>
		public bool InsertOrganizationalUnit(ref OrganizationalUnit organizationalUnit)
		{
            if (!Database.IsCacheDB)
			{
                organizationalUnit.CreatedAt = DateTime.UtcNow;
                organizationalUnit.ModifiedAt = organizationalUnit.CreatedAt;
                organizationalUnit.CreatedBy = CurrentUserID;
                organizationalUnit.ModifiedBy = CurrentUserID;
			}

            // The parameter names bound below have to match the placeholders in the statement
            // BuildInsert produces from OrganizationalUnit.Columns.
            DbCommand cmd = _db.CreateCommand(BuildInsert(OrganizationalUnit.TableName, OrganizationalUnit.PrimaryKey, OrganizationalUnit.Columns));
			
			if (Database.IsCacheDB)
			{
                _db.AddParameter(cmd, "OrganizationalUnitID", organizationalUnit.OrganizationalUnitID);
			}
			
			if (organizationalUnit.ParentID != null)
			{
                _db.AddParameter(cmd, "ParentID", organizationalUnit.ParentID.Value);
			}
			else
			{
                _db.AddParameter(cmd, "ParentID", DBNull.Value);
			}
			
            _db.AddParameter(cmd, "Name", organizationalUnit.Name);
            _db.AddParameter(cmd, "OrgType", organizationalUnit.OrgType);
            _db.AddParameter(cmd, "Comment", organizationalUnit.Comment);

            _db.AddParameter(cmd, "ImportKey", (organizationalUnit.ImportKey == null ? "" : organizationalUnit.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)organizationalUnit.Status);
            _db.AddParameter(cmd, "Version", organizationalUnit.Version);
       
            _db.AddParameter(cmd, "CreatedAt", organizationalUnit.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", organizationalUnit.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", organizationalUnit.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", organizationalUnit.ModifiedBy);
			
			if (cmd.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
				{
					organizationalUnit.OrganizationalUnitID = _db.getIdentity(cmd, OrganizationalUnit.PrimaryKey, OrganizationalUnit.TableName);
				}

				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Unlike the order item update, this one also writes DeletedAt and DeletedBy, as DBNull
		/// when unset, so passing a unit whose deletion fields are null clears them in the row.
		/// </summary>
		public bool UpdateOrganizationalUnit(ref OrganizationalUnit organizationalUnit)
		{
			DateTime modifiedAt = DateTime.UtcNow;

            DbCommand cmd = _db.CreateCommand(BuildUpdate(OrganizationalUnit.TableName, OrganizationalUnit.PrimaryKey, OrganizationalUnit.Columns));
			
			if (organizationalUnit.ParentID != null)
			{
                _db.AddParameter(cmd, "ParentID", organizationalUnit.ParentID.Value);
			}
			else
			{
                _db.AddParameter(cmd, "ParentID", DBNull.Value);
			}
			
            _db.AddParameter(cmd, "Name", organizationalUnit.Name);
            _db.AddParameter(cmd, "OrgType", organizationalUnit.OrgType);
            _db.AddParameter(cmd, "Comment", organizationalUnit.Comment);
            _db.AddParameter(cmd, "ImportKey", (organizationalUnit.ImportKey == null ? "" : organizationalUnit.ImportKey));
            _db.AddParameter(cmd, "Status", (byte)organizationalUnit.Status);
            _db.AddParameter(cmd, "Version", organizationalUnit.Version);
			if (Database.IsCacheDB)
			{
                _db.AddParameter(cmd, "ModifiedAt", organizationalUnit.ModifiedAt);
                _db.AddParameter(cmd, "ModifiedBy", organizationalUnit.ModifiedBy);
			}
			else
			{
                _db.AddParameter(cmd, "ModifiedAt", modifiedAt);
                _db.AddParameter(cmd, "ModifiedBy", CurrentUserID);
			}
            if (organizationalUnit.DeletedAt != null)
            {
                _db.AddParameter(cmd, "DeletedAt", organizationalUnit.DeletedAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "DeletedAt", DBNull.Value);
            }
            if (organizationalUnit.DeletedBy != null)
            {
                _db.AddParameter(cmd, "DeletedBy", organizationalUnit.DeletedBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "DeletedBy", DBNull.Value);
            }
            _db.AddParameter(cmd, "id", organizationalUnit.OrganizationalUnitID);
					
			// Modification stamps are copied to the object only after a row was updated, and only
			// outside the cache database.
			if (cmd.ExecuteNonQuery() > 0)
			{
				if (!Database.IsCacheDB)
				{
					organizationalUnit.ModifiedAt = modifiedAt;
					organizationalUnit.ModifiedBy = CurrentUserID;
				}
				return true;
			}
			return false;
		}
		
	 	/// <summary>
	 	/// Cache-database-only clear of all units and their attributes, file references and
	 	/// documents, in the same order and with the same return values as ClearOrderItems.
	 	/// </summary>
	 	public bool ClearOrganizationalUnits()
		{
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM OrganizationalUnit");
                    cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etOrganizationalUnit;
					cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etOrganizationalUnit + ")";
					cmd.ExecuteNonQuery();
					cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etOrganizationalUnit;
					cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            return false;
		}
	}
}
