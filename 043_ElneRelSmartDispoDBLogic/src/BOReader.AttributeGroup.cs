/*
 * Loads and maintains attribute groups and the link rows that place attribute types in a group at
 * a position. Reads go through loadAttributeGroup or loadAttributeGroup_AttributeType, which map
 * columns of the shared _reader by position, so each SELECT must list its columns in the order
 * those helpers read them. With Database.IsCacheDB, the caller's IDs and audit values are stored
 * as given, and deleting physically removes a group with its links, attributes and documents.
 * Otherwise IDs come from getIdentity, audit fields are stamped with UTC time and CurrentUserID,
 * and deleting a group only marks it deleted.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader
    {
        #region AttributeGroup

        /// <summary>
        /// Maps the current _reader row starting at offset: the ID, a nullable ParentGroupID, then
        /// Name. ReadEntityBase takes the columns from offset + 3 on, which the selects here fill
        /// with ImportKey through ModifiedBy.
        /// </summary>
        private AttributeGroup loadAttributeGroup(int offset)
        {
            AttributeGroup attrGroup = new AttributeGroup();
            attrGroup.AttributeGroupID = _reader.GetInt64(offset);

            // A NULL parent leaves ParentGroupID at its default instead of reading a value.
            if (!_reader.IsDBNull(offset + 1)) attrGroup.ParentGroupID = _reader.GetInt64(offset + 1);

            attrGroup.Name = _reader.GetString(offset + 2);

            this.ReadEntityBase(attrGroup, offset + 3);

            return attrGroup;
        }

        /// <summary>
        /// Deleted groups are excluded, so asking for a deleted ID returns null, the same as an
        /// unknown ID.
        /// </summary>
        public AttributeGroup GetAttributeGroup(Int64 attrGroupID)
        {
            List<AttributeGroup> groups = GetAttributeGroups(attrGroupID, null, false, null, null);
            if (groups.Count > 0) return groups[0];

            return null;
        }

        /// <summary>
        /// Lists every group not marked deleted, with optional ordering and row limit.
        /// </summary>
        public List<AttributeGroup> GetAttributeGroups(List<OrderByItem> orderBy, SelectLimit limit)
        {
            return GetAttributeGroups(null, null, false, orderBy, limit);
        }

        public List<AttributeGroup> GetAttributeGroups(Int64? attrGroupID, Int64? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<AttributeGroup> attrGroups = new List<AttributeGroup>();

            // The trailing space lets WHERE, ORDER BY and the limit text be appended directly.
            var cmd = _db.CreateCommand("SELECT AttributeGroupID,ParentGroupID,Name,ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM AttributeGroup ");

            string where = (includeDeleted ? "" : $"Status <> {(int)StatusValues.svDeleted} ");

            // attrGroupID takes precedence over version. A version returns only rows with a
            // strictly greater Version, so version 5 matches 6 and above but not 5.
            if (attrGroupID.HasValue)
            {
                where += (where != "" ? " AND " : "") + "AttributeGroupID = @id";
                _db.AddParameter(cmd, "id", attrGroupID.Value);
            }
            else if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "") cmd.CommandText += $"WHERE {where}";

            cmd.CommandText += this.BuildOrderBy(orderBy, null);

            // The limit's SQL is appended after the ORDER BY text.
            if (limit != null) cmd.CommandText += limit.SQL;

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                attrGroups.Add(this.loadAttributeGroup(0));
            }
            _reader.Close();

            return attrGroups;
        }

        /// <summary>
        /// Returns the non-deleted groups that contain the given attribute type, found through the
        /// link table. The ag. column list follows the layout loadAttributeGroup reads.
        /// </summary>
        public List<AttributeGroup> GetAttributeGroupsWithAttributeType(Int64 attrTypeID)
        {
            List<AttributeGroup> attrGroups = new List<AttributeGroup>();

            var cmd = _db.CreateCommand(@"
SELECT ag.AttributeGroupID,ag.ParentGroupID,ag.Name,ag.ImportKey,ag.Status,ag.Version,ag.CreatedAt,ag.CreatedBy,ag.DeletedAt,ag.DeletedBy,ag.ModifiedAt,ag.ModifiedBy FROM attributegroup_attributetype agat 
JOIN attributegroup ag ON agat.AttributeGroupID = ag.AttributeGroupID 
WHERE agat.AttributeTypeID = @atID AND ag.Status <> " + (int)StatusValues.svDeleted);

            _db.AddParameter(cmd, "atID", attrTypeID);

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                attrGroups.Add(this.loadAttributeGroup(0));
            }
            _reader.Close();

            return attrGroups;
        }

        /// <summary>
        /// Inserts a group. On success, attrGroup carries the stamped audit fields and, outside the
        /// cache database, the new ID.
        /// </summary>
        public bool InsertAttributeGroup(ref AttributeGroup attrGroup)
        {
            // The cache database keeps the creation and modification stamps it was given.
            // Elsewhere they are set here before binding, so the stored row and the object agree.
            if (!Database.IsCacheDB)
            {
                attrGroup.CreatedAt = DateTime.UtcNow;
                attrGroup.ModifiedAt = attrGroup.CreatedAt;
                attrGroup.CreatedBy = this.CurrentUserID;
                attrGroup.ModifiedBy = this.CurrentUserID;
            }

            var cmd = _db.CreateCommand($"INSERT INTO AttributeGroup ({(Database.IsCacheDB ? "AttributeGroupID," : "")}ParentGroupID,Name,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) VALUES ({(Database.IsCacheDB ? "@AttributeGroupID," : "")}@ParentGroupID,@Name,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

            if (Database.IsCacheDB) _db.AddParameter(cmd, "AttributeGroupID", attrGroup.AttributeGroupID);

            // A missing or non-positive parent ID is stored as NULL, so 0 cannot act as a real
            // parent ID.
            if (attrGroup.ParentGroupID != null && attrGroup.ParentGroupID > 0)
                _db.AddParameter(cmd, "ParentGroupID", attrGroup.ParentGroupID.Value);

            else _db.AddParameter(cmd, "ParentGroupID", DBNull.Value);

            _db.AddParameter(cmd, "Name", attrGroup.Name);

            // A null ImportKey is stored as an empty string, never NULL.
            _db.AddParameter(cmd, "ImportKey", attrGroup.ImportKey == null ? "" : attrGroup.ImportKey);

            _db.AddParameter(cmd, "Status", (byte)attrGroup.Status);

            _db.AddParameter(cmd, "Version", attrGroup.Version);
            _db.AddParameter(cmd, "CreatedAt", attrGroup.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", attrGroup.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", attrGroup.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", attrGroup.ModifiedBy);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) attrGroup.AttributeGroupID = _db.getIdentity(cmd, "AttributeGroupID", "AttributeGroup");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites the editable columns of a group by its ID. Version is stored as the caller
        /// set it and is not incremented here.
        /// </summary>
        public bool UpdateAttributeGroup(ref AttributeGroup attrGroup)
        {
            // The time is taken once, so the same timestamp goes into the row and, after success,
            // into the object.
            var modifiedAt = DateTime.UtcNow;

            var cmd = _db.CreateCommand("UPDATE AttributeGroup SET ParentGroupID=@ParentGroupID,Name=@Name,ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE AttributeGroupID = @id");

            if (attrGroup.ParentGroupID != null && attrGroup.ParentGroupID > 0)
                _db.AddParameter(cmd, "ParentGroupID", attrGroup.ParentGroupID.Value);

            else _db.AddParameter(cmd, "ParentGroupID", DBNull.Value);

            _db.AddParameter(cmd, "Name", attrGroup.Name);

            _db.AddParameter(cmd, "ImportKey", attrGroup.ImportKey == null ? "" : attrGroup.ImportKey);

            _db.AddParameter(cmd, "Status", (byte)attrGroup.Status);

            _db.AddParameter(cmd, "Version", attrGroup.Version);
            // The cache database keeps the incoming modification stamp. Elsewhere the current time
            // and user are written.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? attrGroup.ModifiedAt : modifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? attrGroup.ModifiedBy : this.CurrentUserID);
            _db.AddParameter(cmd, "id", attrGroup.AttributeGroupID);

            if (cmd.ExecuteNonQuery() > 0)
            {
                // The object is updated only after a row was changed, so an update that matches
                // nothing leaves it as it was.
                if (!Database.IsCacheDB)
                {
                    attrGroup.ModifiedAt = modifiedAt;
                    attrGroup.ModifiedBy = this.CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties all group data, but only in the cache database. Elsewhere it does nothing and
        /// returns false.
        /// </summary>
        public bool ClearAttributeGroups()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // hard delete
                    var cmd = _db.CreateCommand($"DELETE FROM AttributeGroup");
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM AttributeGroup_AttributeType";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM Attribute WHERE EntityType = {(int)EntityTypes.etAttributeGroup}";
                    cmd.ExecuteNonQuery();

                    // File references are removed before documents because their selection reads
                    // the Document rows deleted next. Swapping the two statements would leave
                    // those file references behind.
                    cmd.CommandText = $"DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = {(int)EntityTypes.etAttributeGroup})";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM Document WHERE EntityType = {(int)EntityTypes.etAttributeGroup}";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any failing statement ends the method with false. Statements that ran before
                    // it stay applied.
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// In the cache database, physically removes one group with its link rows, its attributes,
        /// its documents and their file references. Elsewhere it marks the group deleted and stamps
        /// DeletedAt and DeletedBy, leaving related rows in place.
        /// </summary>
        public bool DeleteAttributeGroup(ref AttributeGroup attrGroup)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // hard delete
                    var cmd = _db.CreateCommand($"DELETE FROM AttributeGroup WHERE AttributeGroupID = @id");
                    _db.AddParameter(cmd, "id", attrGroup.AttributeGroupID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM AttributeGroup_AttributeType WHERE AttributeGroupID = @id";
                    // The command is reused, so its parameters are cleared before @id is bound
                    // again. Without this, a second id parameter would be added to the same
                    // command.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", attrGroup.AttributeGroupID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM Attribute WHERE EntityType = {(int)EntityTypes.etAttributeGroup} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", attrGroup.AttributeGroupID);
                    cmd.ExecuteNonQuery();

                    // As in ClearAttributeGroups, file references go before the documents that
                    // their subquery reads.
                    cmd.CommandText = $"DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = {(int)EntityTypes.etAttributeGroup} AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", attrGroup.AttributeGroupID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM Document WHERE EntityType = {(int)EntityTypes.etAttributeGroup} AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", attrGroup.AttributeGroupID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }

            var deletedAt = DateTime.UtcNow;
            // Soft delete: Status is set to the deleted value that the read methods filter out,
            // and Version is written as it stands on the object.
            var cmd2 = _db.CreateCommand($"UPDATE AttributeGroup SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status={(int)StatusValues.svDeleted} WHERE AttributeGroupID = @id");

            _db.AddParameter(cmd2, "DeletedAt", deletedAt);
            _db.AddParameter(cmd2, "DeletedBy", this.CurrentUserID);
            _db.AddParameter(cmd2, "Version", attrGroup.Version);
            _db.AddParameter(cmd2, "id", attrGroup.AttributeGroupID);

            if (cmd2.ExecuteNonQuery() > 0)
            {
                // DeletedAt and DeletedBy are copied to the object only when a row matched.
                attrGroup.DeletedAt = deletedAt;
                attrGroup.DeletedBy = this.CurrentUserID;
                return true;
            }
            return false;
        }

        #region AttributeGroup_AttributeType

        /// <summary>
        /// Maps one link row from offset: link ID, group ID, type ID, the ShouldBeSet flag and
        /// Position, in the select's column order.
        /// </summary>
        private AttributeGroup_AttributeType loadAttributeGroup_AttributeType(int offset)
        {
            return new AttributeGroup_AttributeType()
            {
                AttributeGroup_AttributeTypeID = _reader.GetInt64(offset),
                AttributeGroupID = _reader.GetInt64(offset + 1),
                AttributeTypeID = _reader.GetInt64(offset + 2),
                ShouldBeSet = _reader.GetBoolean(offset + 3),
                Position = _reader.GetInt32(offset + 4)
            };
        }

        /// <summary>
        /// Returns every link row of the group, sorted by ascending Position.
        /// </summary>
        public List<AttributeGroup_AttributeType> GetAttributeGroup_AttributeType(Int64 groupID)
        {
            List<AttributeGroup_AttributeType> agat_items = new List<AttributeGroup_AttributeType>();

            var cmd = _db.CreateCommand("SELECT AttributeGroup_AttributeTypeID,AttributeGroupID,AttributeTypeID,ShouldBeSet,Position FROM AttributeGroup_AttributeType WHERE AttributeGroupID = @id ORDER BY Position");
            this._db.AddParameter(cmd, "id", groupID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                agat_items.Add(this.loadAttributeGroup_AttributeType(0));
            }
            _reader.Close();

            return agat_items;
        }

        /// <summary>
        /// In the cache database the caller supplies the link ID. Elsewhere it is read back through
        /// getIdentity after the insert succeeds.
        /// </summary>
        public bool InsertAttributeGroup_AttributeType(ref AttributeGroup_AttributeType agat)
        {
            var cmd = _db.CreateCommand($"INSERT INTO AttributeGroup_AttributeType ({(Database.IsCacheDB ? "AttributeGroup_AttributeTypeID," : "")}AttributeGroupID,AttributeTypeID,ShouldBeSet,Position) VALUES ({(Database.IsCacheDB ? "@AttributeGroup_AttributeTypeID," : "")}@AttributeGroupID,@AttributeTypeID,@ShouldBeSet,@Position)");
            if (Database.IsCacheDB) _db.AddParameter(cmd, "AttributeGroup_AttributeTypeID", agat.AttributeGroup_AttributeTypeID);
            _db.AddParameter(cmd, "AttributeGroupID", agat.AttributeGroupID);
            _db.AddParameter(cmd, "AttributeTypeID", agat.AttributeTypeID);
            _db.AddParameter(cmd, "ShouldBeSet", agat.ShouldBeSet);
            _db.AddParameter(cmd, "Position", agat.Position);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) agat.AttributeGroup_AttributeTypeID = _db.getIdentity(cmd, "AttributeGroup_AttributeTypeID", "AttributeGroup_AttributeType");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes the type, flag and position of an existing link, keyed by the link's own ID. The
        /// group it belongs to cannot be changed here.
        /// </summary>
        public bool UpdateAttributeGroup_AttributeType(ref AttributeGroup_AttributeType agat)
        {
            var cmd = _db.CreateCommand("UPDATE AttributeGroup_AttributeType SET AttributeTypeID=@AttributeTypeID,ShouldBeSet=@ShouldBeSet,Position=@Position WHERE AttributeGroup_AttributeTypeID = @id");
            _db.AddParameter(cmd, "AttributeTypeID", agat.AttributeTypeID);
            _db.AddParameter(cmd, "ShouldBeSet", agat.ShouldBeSet);
            _db.AddParameter(cmd, "Position", agat.Position);
            _db.AddParameter(cmd, "id", agat.AttributeGroup_AttributeTypeID);

            if (cmd.ExecuteNonQuery() > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Removes one link row. No result is reported, so a missing ID passes silently.
        /// </summary>
        public void DeleteAttributeGroup_AttributeType(Int64 id)
        {
            var cmd = _db.CreateCommand("DELETE FROM AttributeGroup_AttributeType WHERE AttributeGroup_AttributeTypeID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the given attribute type from every group that contains it.
        /// </summary>
        public void DeleteAttributeGroup_AttributeTypeByAttributeTypeID(Int64 id)
        {
            var cmd = _db.CreateCommand("DELETE FROM AttributeGroup_AttributeType WHERE AttributeTypeID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }
        #endregion AttributeGroup_AttributeType

        #endregion AttributeGroup
    }
}
