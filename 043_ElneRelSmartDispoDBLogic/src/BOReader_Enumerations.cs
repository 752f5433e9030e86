/*
 * Reads and writes Enumerations rows, each pairing an EnumTypeKey and KeyValue with a Caption in
 * one language plus two colors, in the same way as the other BOReader entity files.
 * loadEnumerations maps the current row of the shared _reader into an object by column position.
 * GetEnumeration and the two-argument GetEnumerations both call the general GetEnumerations, which
 * assembles the WHERE, ORDER BY and limit text before reading. Inserts, updates and deletes branch
 * on Database.IsCacheDB. In cache mode caller-supplied IDs and audit values are stored and deletes
 * are physical. Otherwise the current UTC time and CurrentUserID are stamped and deletes are soft.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region Enumerations

        #region Loader

        /// <summary>
        /// Load an Enumerations object from the database
        /// </summary>
        /// <returns>the loaded Enumerations object</returns>
        Enumerations loadEnumerations(int offset)
        {
            // Columns are read by position from offset: ID, type key, key value, language,
            // caption, background and foreground color. This order must match the columns the
            // SELECT lists, since nothing is looked up by name.
            var o = new Enumerations();
            o.EnumerationID = _reader.GetInt64(offset);
            o.EnumTypeKey = _reader.GetString(offset + 1);
            o.KeyValue = _reader.GetInt32(offset + 2);
            o.LanguageKey = _reader.GetString(offset + 3);
            o.Caption = _reader.GetString(offset + 4);
            // Both colors are read as 64-bit integers and narrowed to uint.
            o.Color = (uint)_reader.GetInt64(offset + 5);
            o.ForegroundColor = (uint)_reader.GetInt64(offset + 6);
            // The common entity fields start right after ForegroundColor, so adding a column above
            // shifts this offset.
            ReadEntityBase(o, offset + 7);

            return o;
        }
        #endregion

        /// <summary>
        /// Gets the enumeration.
        /// </summary>
        /// <param name="EnumerationID">The enumeration identifier.</param>
        /// <returns></returns>
        public Enumerations GetEnumeration(Int64 EnumerationID)
        {
            // Looking up by ID excludes soft-deleted entries because includeDeleted is false.
            return GetEnumerations(EnumerationID, null, null, null, null, false, null, null, null).FirstOrDefault();
        }

        /// <summary>
        /// Gets the enumerations.
        /// </summary>
        /// <param name="languageKey">The language key.</param>
        /// <returns></returns>
        public List<Enumerations> GetEnumerations(string enumTypeKey, string languageKey = null)
        {
            // Returns non-deleted entries of one type sorted by Caption; a null languageKey
            // includes every language, and a null or empty enumTypeKey adds no type filter at all.
            return GetEnumerations(null, enumTypeKey, languageKey, null, null, false, null, OrderByItem.GetDefault("Caption"), null);
        }

        /// <summary>
        /// Gets the enumerations.
        /// </summary>
        /// <param name="enumerationID">The enumeration identifier.</param>
        /// <param name="enumTypeKey">The enum type key.</param>
        /// <param name="languageKey">The language key.</param>
        /// <param name="importKey">The import key.</param>
        /// <param name="version">The version.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="limit">The limit.</param>
        /// <returns></returns>
        public List<Enumerations> GetEnumerations(
                Int64? enumerationID,
                string enumTypeKey,
                string languageKey,
                string importKey,
                Int64? version,
                bool includeDeleted,
                SelectFilter filter,
                List<OrderByItem> orderBy,
                SelectLimit limit)
        {
            // An empty list, not null, is returned when nothing matches.
            var returnValue = new List<Enumerations>();

            var cmd = _db.CreateCommand(@"SELECT " + CombColumns(Enumerations.Columns) + " FROM " + Enumerations.TableName + " ");

            // Deleted rows are excluded unless asked for; with includeDeleted true the clause
            // starts empty and the first condition gets no leading AND.
            var where = !includeDeleted ? "Status <> " + (byte)StatusValues.svDeleted + " " : "";

            // Only the first of ID, type key, import key and version is used; empty type or import
            // keys count as absent.
            if (enumerationID.HasValue)
            {
                where += (where != "" ? " AND " : "") + "EnumerationID = @id";
                _db.AddParameter(cmd, "id", enumerationID.Value);
            }
            else if (!string.IsNullOrEmpty(enumTypeKey))
            {
                where += (where != "" ? " AND " : "") + "EnumTypeKey = @enumTypeKey";
                _db.AddParameter(cmd, "enumTypeKey", enumTypeKey);
            }
            else if (!string.IsNullOrEmpty(importKey))
            {
                where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(cmd, "importKey", importKey);
            }
            else if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                // Only rows with a strictly greater version are selected.
                _db.AddParameter(cmd, "version", version.Value);
            }

            // Language is applied independently of the chain above and tested only for null, so an
            // empty string adds LanguageKey = @languageKey and matches only rows with an empty
            // language.
            if (languageKey != null)
            {
                where += (where != "" ? " AND " : "") + "LanguageKey = @languageKey";
                _db.AddParameter(cmd, "languageKey", languageKey);
            }

            if (filter != null)
            {
                // The counter starts at zero and is passed by reference so AddFilterToCommand can
                // advance it; empty filter text adds nothing.
                int nextParamName = 0;
                var addWhere = AddFilterToCommand(cmd, filter, Enumerations.Columns, ref nextParamName);
                if (addWhere != "")
                {
                    where += (where != "" ? " AND " : "") + addWhere;
                }
            }

            if (where != "")
            {
                // Without any condition no WHERE is written and all rows are selected.
                cmd.CommandText += "WHERE " + where;
            }

            // ORDER BY clause
            cmd.CommandText += BuildOrderBy(orderBy, null);

            if (limit != null)
            {
                // The limit is appended after the ORDER BY text.
                cmd.CommandText += limit.SQL;
            }

            // The shared _reader is read row by row through loadEnumerations at offset 0 and
            // closed before returning, freeing the field for the next query.
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                returnValue.Add(loadEnumerations(0));
            }
            _reader.Close();

            return returnValue;
        }

        /// <summary>
        /// Inserts the enumeration.
        /// </summary>
        /// <param name="enumeration">The enumeration.</param>
        /// <returns></returns>
        public bool InsertEnumeration(ref Enumerations enumeration)
        {

            if (!Database.IsCacheDB)
            {
                // Outside cache mode creation and modification are stamped with one UTC instant
                // and CurrentUserID, replacing the caller's values.
                enumeration.CreatedAt = DateTime.UtcNow;
                enumeration.ModifiedAt = enumeration.CreatedAt;
                enumeration.CreatedBy = CurrentUserID;
                enumeration.ModifiedBy = CurrentUserID;
            }

            var cmd = _db.CreateCommand(BuildInsert(Enumerations.TableName, Enumerations.PrimaryKey, Enumerations.Columns));

            if (Database.IsCacheDB)
            {
                // Only cache mode sends the primary key; otherwise the database generates it.
                _db.AddParameter(cmd, "EnumerationID", enumeration.EnumerationID);
            }
            _db.AddParameter(cmd, "EnumTypeKey", enumeration.EnumTypeKey);
            _db.AddParameter(cmd, "KeyValue", enumeration.KeyValue);
            _db.AddParameter(cmd, "LanguageKey", enumeration.LanguageKey);
            _db.AddParameter(cmd, "Caption", enumeration.Caption);
            // Both colors are passed as the object's uint values.
            _db.AddParameter(cmd, "Color", enumeration.Color);
            _db.AddParameter(cmd, "ForegroundColor", enumeration.ForegroundColor);
            // A null ImportKey is stored as an empty string.
            _db.AddParameter(cmd, "ImportKey", enumeration.ImportKey == null ? "" : enumeration.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)enumeration.Status);
            _db.AddParameter(cmd, "Version", enumeration.Version);
            _db.AddParameter(cmd, "CreatedAt", enumeration.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", enumeration.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", enumeration.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", enumeration.ModifiedBy);

            var result = cmd.ExecuteNonQuery();
            if (result > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The generated key is read back onto the caller's object only after a row was
                    // inserted.
                    enumeration.EnumerationID = _db.getIdentity(cmd, Enumerations.PrimaryKey, Enumerations.TableName);
                    
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the enumeration.
        /// </summary>
        /// <param name="enumeration">The enumeration.</param>
        /// <returns></returns>
        public bool UpdateEnumeration(ref Enumerations enumeration)
        {
            #region SQL

            // A single timestamp serves both the stored row and the object.
            var t = DateTime.UtcNow;
            var cmd = _db.CreateCommand(BuildUpdate(Enumerations.TableName, Enumerations.PrimaryKey, Enumerations.Columns));

            _db.AddParameter(cmd, "EnumTypeKey", enumeration.EnumTypeKey);
            _db.AddParameter(cmd, "KeyValue", enumeration.KeyValue);
            _db.AddParameter(cmd, "LanguageKey", enumeration.LanguageKey);
            _db.AddParameter(cmd, "Caption", enumeration.Caption);
            _db.AddParameter(cmd, "Color", enumeration.Color);
            _db.AddParameter(cmd, "ForegroundColor", enumeration.ForegroundColor);
            _db.AddParameter(cmd, "ImportKey", enumeration.ImportKey == null ? "" : enumeration.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)enumeration.Status);
            _db.AddParameter(cmd, "Version", enumeration.Version);
            // Cache mode keeps the caller's modification values; otherwise the new time and
            // CurrentUserID are stored.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? enumeration.ModifiedAt : t);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? enumeration.ModifiedBy : CurrentUserID);
            
            // Empty deletion fields are stored as NULL, so an update can also clear them.
            if (enumeration.DeletedAt.HasValue)
            {
                _db.AddParameter(cmd, "DeletedAt", enumeration.DeletedAt.Value);
            }
            else
            {
                _db.AddParameter(cmd, "DeletedAt", System.DBNull.Value);
            }
            if (enumeration.DeletedBy.HasValue)
            {
                _db.AddParameter(cmd, "DeletedBy", enumeration.DeletedBy.Value);
            }
            else
            {
                _db.AddParameter(cmd, "DeletedBy", System.DBNull.Value);
            }

            // If no row has this ID the update affects nothing and false is returned.
            _db.AddParameter(cmd, "id", enumeration.EnumerationID);

            #endregion

            var result = cmd.ExecuteNonQuery();
            if (result > 0)
            {
                if (!Database.IsCacheDB)
                {
                    // The object's audit fields change only after a successful update.
                    enumeration.ModifiedAt = t;
                    enumeration.ModifiedBy = CurrentUserID;
                }
                return true;
            }

            return false;
        }

        /// <summary>Clears the enumeration.</summary>
        /// <returns></returns>
        public bool ClearEnumerations()
        {
            // Only cache mode clears the table; otherwise false is returned and nothing runs.
            if (Database.IsCacheDB)
            {
                try
                {
                    var cmd = _db.CreateCommand("DELETE FROM Enumerations");
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (byte)EntityTypes.etEnumerations;
                    cmd.ExecuteNonQuery();
                    // File references go before documents because the subquery locates them
                    // through Document rows.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (byte)EntityTypes.etEnumerations + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (byte)EntityTypes.etEnumerations;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // The first exception returns false; earlier deletes have already run.
                    return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes the enumeration.
        /// </summary>
        /// <param name="enumeration">The enumeration.</param>
        /// <returns>
        /// </returns>
        public bool DeleteEnumeration(ref Enumerations enumeration)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // Cache mode deletes the entry and then its attributes, file references and
                    // documents for this entity type and ID.
                    var cmd = _db.CreateCommand("DELETE FROM Enumerations WHERE EnumerationID = @id");
                    _db.AddParameter(cmd, "id", enumeration.EnumerationID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (byte)EntityTypes.etEnumerations + " AND EntityID = @id";
                    // The parameter list is cleared and the id added again for each reused
                    // statement.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", enumeration.EnumerationID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (byte)EntityTypes.etEnumerations + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", enumeration.EnumerationID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (byte)EntityTypes.etEnumerations + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", enumeration.EnumerationID);
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }

            // Outside cache mode the entry is marked deleted with the current time and user rather
            // than removed.
            var t = DateTime.UtcNow;

            var cmdDelete = _db.CreateCommand("UPDATE Enumerations SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (byte)StatusValues.svDeleted + " WHERE EnumerationID = @id");

            _db.AddParameter(cmdDelete, "DeletedAt", t);
            _db.AddParameter(cmdDelete, "DeletedBy", CurrentUserID);
            // The object's Version is stored unchanged.
            _db.AddParameter(cmdDelete, "Version", enumeration.Version);
            _db.AddParameter(cmdDelete, "id", enumeration.EnumerationID);

            var result = cmdDelete.ExecuteNonQuery();
            if (result > 0)
            {
                // The deletion fields are set on the object only when a row was updated.
                enumeration.DeletedAt = t;
                enumeration.DeletedBy = CurrentUserID;
                return true;
            }

            return false;
        }
        #endregion
    }
}
