/*
 * Maps FormField, History and Inventory rows to business objects and back through the shared _db
 * helper and the class-wide _reader. Each read method builds a parameterised SQL command, assigns
 * its result to _reader, lets a private load helper turn the current row into an object by column
 * offset, and closes the reader before returning, so only one such read can be open at a time.
 * Inserts and updates branch on Database.IsCacheDB: when it is set, the caller's keys and audit
 * values are written as given; otherwise audit fields are stamped with UTC now and CurrentUserID,
 * and the new key is read back with getIdentity. Inventories are soft-deleted through a Status
 * value outside the cache database and physically removed with their dependent rows inside it.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using ElneRel.SmartDispo.BusinessObjects;
using PELLERIX.Common;

namespace ElneRel.SmartDispo.DBLogic {
    /// <summary>
    /// read business objects from DB
    /// </summary>
    public partial class BOReader : IDisposable {
        /// <summary>
        /// Builds a FormField from the current _reader row by reading eight consecutive columns
        /// from offset: FormFieldID, ParentID, ParentIsField, IsContainer, Name, AttributeTypeID,
        /// Position and Config. The select that feeds it must list its columns in that same order.
        /// Only AttributeTypeID may be NULL; a NULL in any other of these columns makes its typed
        /// getter throw.
        /// </summary>
        private FormField loadFormField(int offset) {
            FormField ff = new FormField();
            ff.FormFieldID = _reader.GetInt64(offset);
            ff.ParentID = _reader.GetInt64(offset + 1);
            ff.ParentIsField = _reader.GetBoolean(offset + 2);
            ff.IsContainer = _reader.GetBoolean(offset + 3);
            ff.Name = _reader.GetString(offset + 4);
            // A NULL AttributeTypeID leaves the property at its default instead of throwing.
            if(!_reader.IsDBNull(offset + 5))
                ff.AttributeTypeID = _reader.GetInt64(offset + 5);
            ff.Position = _reader.GetInt32(offset + 6);
            ff.Config = _reader.GetString(offset + 7);

            return ff;
        }

        /// <summary>
        /// Returns the children of one parent, ordered by Position. If formPageID is given, these
        /// are a page's top-level fields; if only formFieldID is given, they are a field's nested
        /// fields. formPageID wins when both are set. The pif flag (0 for a page, 1 for a field)
        /// keeps a page and a field that share an ID number apart.
        /// </summary>
        public List<FormField> GetFormFields(long? formPageID, long? formFieldID) {
            List<FormField> fields = new List<FormField>();

            DbCommand comm = _db.CreateCommand("SELECT " + CombColumns(FormField.Columns) + " FROM " + FormField.TableName + " WHERE ParentID = @id AND ParentIsField = @pif ORDER BY Position");
            if(formPageID.HasValue) {
                _db.AddParameter(comm, "id", formPageID.Value);
                _db.AddParameter(comm, "pif", 0);
            } else if(formFieldID.HasValue) {
                _db.AddParameter(comm, "id", formFieldID.Value);
                _db.AddParameter(comm, "pif", 1);
            }
            // _reader is shared by the whole class, so loadFormField reads from this result set;
            // the reader is closed after the loop and before the list is returned.
            _reader = comm.ExecuteReader();
            while(_reader.Read()) {
                fields.Add(loadFormField(0));
            }

            _reader.Close();

            return fields;
        }

        /// <summary>
        /// Inserts the field and, on success, leaves its key in ac.FormFieldID. With
        /// Database.IsCacheDB set, the key already in ac is written as an explicit column.
        /// Otherwise the column is left out, and the value the database assigns is read back
        /// through getIdentity. Returns false when no row was affected.
        /// </summary>
        public bool InsertFormField(ref FormField ac) {
            DbCommand comm = _db.CreateCommand("INSERT INTO " + FormField.TableName + " (" + (Database.IsCacheDB ? "FormFieldID," : "") + "ParentID,ParentIsField,IsContainer, Name,AttributeTypeID, Position, Config) ");
            comm.CommandText += "VALUES (" + (Database.IsCacheDB ? "@FormFieldID," : "") + "@ParentID,@ParentIsField,@IsContainer, @Name,@AttributeTypeID, @Position, @Config)";

            if(Database.IsCacheDB) {
                _db.AddParameter(comm, "FormFieldID", ac.FormFieldID);
            }
            _db.AddParameter(comm, "ParentID", ac.ParentID);
            // ParentIsField is stored as 1 or 0, matching the pif values that GetFormFields
            // filters on.
            _db.AddParameter(comm, "ParentIsField", ac.ParentIsField ? 1 : 0);
            _db.AddParameter(comm, "IsContainer", ac.IsContainer);
            _db.AddParameter(comm, "Name", ac.Name);
            // A missing AttributeTypeID is sent as DBNull.Value so the column is stored as NULL,
            // which loadFormField then skips.
            if(ac.AttributeTypeID.HasValue) {
                _db.AddParameter(comm, "AttributeTypeID", ac.AttributeTypeID);
            } else {
                _db.AddParameter(comm, "AttributeTypeID", DBNull.Value);
            }
            _db.AddParameter(comm, "Position", ac.Position);
            _db.AddParameter(comm, "Config", ac.Config);
            // The identity is fetched only after a row was actually written; on false, ac keeps
            // whatever FormFieldID it had.
            if(comm.ExecuteNonQuery() > 0) {
                if(!Database.IsCacheDB)
                    ac.FormFieldID = _db.getIdentity(comm, "FormFieldID", FormField.TableName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overwrites every column of the row whose FormFieldID equals ac.FormFieldID. Returns true
        /// only if at least one row matched, so an unknown ID gives false rather than an error.
        /// </summary>
        public bool UpdateFormField(ref FormField ac) {
            DbCommand comm = _db.CreateCommand("UPDATE " + FormField.TableName + " SET ParentID=@ParentID,ParentIsField=@ParentIsField,IsContainer=@IsContainer, Name=@Name,AttributeTypeID=@AttributeTypeID, Position=@Position, Config=@Config WHERE FormFieldID = @id");

            _db.AddParameter(comm, "ParentID", ac.ParentID);
            _db.AddParameter(comm, "ParentIsField", ac.ParentIsField);
            _db.AddParameter(comm, "IsContainer", ac.IsContainer);
            _db.AddParameter(comm, "Name", ac.Name);
            if(ac.AttributeTypeID.HasValue) {
                _db.AddParameter(comm, "AttributeTypeID", ac.AttributeTypeID);
            } else {
                _db.AddParameter(comm, "AttributeTypeID", DBNull.Value);
            }
            _db.AddParameter(comm, "Position", ac.Position);
            _db.AddParameter(comm, "Config", ac.Config);
            _db.AddParameter(comm, "id", ac.FormFieldID);

            if(comm.ExecuteNonQuery() > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Physically removes one form field row by key; the affected-row count is not checked, so
        /// an unknown ID passes without notice.
        /// </summary>
        public void DeleteFormField(long id) {
            DbCommand comm = _db.CreateCommand("DELETE FROM " + FormField.TableName + " WHERE FormFieldID = @id");
            _db.AddParameter(comm, "id", id);
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every form field row whose FormFieldSetID column equals id, without reporting
        /// how many rows went.
        /// </summary>
        public void DeleteFormFieldByFormFieldSetID(long id) {
            DbCommand comm = _db.CreateCommand("DELETE FROM " + FormField.TableName + " WHERE FormFieldSetID = @id");
            _db.AddParameter(comm, "id", id);
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds a History entry from nine columns starting at offset, in the same order as the
        /// column list in GetHistory. Only HistoryID, CreatedAt and MessageType are required; the
        /// other six are checked for NULL and left at their defaults when missing.
        /// </summary>
        private History loadHistory(int offset) {
            History history = new History();
            history.HistoryID = _reader.GetInt64(offset);
            // CreatedAt is read through GetDateTimeUTC, matching InsertHistory, which stamps it
            // with DateTime.UtcNow.
            history.CreatedAt = _reader.GetDateTimeUTC(offset + 1);
            if(!_reader.IsDBNull(offset + 2))
                history.CreatedBy = _reader.GetInt64(offset + 2);
            // MessageType and ResourceType are stored as integers and cast straight to their
            // enums, so an integer with no named member still comes through as that number.
            history.MessageType = (HistoryMessageTypes)_reader.GetInt32(offset + 3);
            if(!_reader.IsDBNull(offset + 4))
                history.ResourceType = (ResourceTypes)_reader.GetInt32(offset + 4);
            if(!_reader.IsDBNull(offset + 5))
                history.ResourceID = _reader.GetInt64(offset + 5);
            if(!_reader.IsDBNull(offset + 6))
                history.Operation = _reader.GetString(offset + 6);
            if(!_reader.IsDBNull(offset + 7))
                history.Message = _reader.GetString(offset + 7);
            if(!_reader.IsDBNull(offset + 8))
                history.StackTrace = _reader.GetString(offset + 8);

            return history;
        }

        public List<History> GetHistory(ResourceTypes? resourceType, long? resourceID, HistoryMessageTypes? messageType, string operation, DateTime? startDate, DateTime? endDate, long? createdBy, List<OrderByItem> orderBy, SelectLimit limit) {
            List<History> entries = new List<History>();

            DbCommand comm = _db.CreateCommand("SELECT HistoryID,CreatedAt,CreatedBy,MessageType,ResourceType,ResourceID,Operation,Message,StackTrace FROM History ");
            // where starts empty so the first condition gets no leading AND; each later condition
            // checks it to decide whether to add one.
            string where = "";
            if(resourceType != null) {
                where += (where != "" ? " AND " : "") + " ResourceType = @rtype";
                _db.AddParameter(comm, "rtype", (int)resourceType);
            }
            if(resourceID != null) {
                where += (where != "" ? " AND " : "") + " ResourceID = @rid";
                _db.AddParameter(comm, "rid", (long)resourceID);
            }
            if(messageType != null) {
                where += (where != "" ? " AND " : "") + " MessageType = @mt";
                _db.AddParameter(comm, "mt", (int)messageType);
            }
            if(!string.IsNullOrEmpty(operation)) {
                where += (where != "" ? " AND " : "") + " Operation = @op";
                _db.AddParameter(comm, "op", operation);
            }
            // Both date bounds are exclusive, so an entry created exactly at startDate or endDate
            // is not returned.
            if(startDate != null) {
                where += (where != "" ? " AND " : "") + " CreatedAt > @start";
                _db.AddParameter(comm, "start", startDate.Value);
            }
            if(endDate != null) {
                where += (where != "" ? " AND " : "") + " CreatedAt < @end";
                _db.AddParameter(comm, "end", endDate.Value);
            }
            if(createdBy != null) {
                where += (where != "" ? " AND " : "") + " CreatedBy = @crUser";
                _db.AddParameter(comm, "crUser", createdBy.Value);
            }

            // Without any filter no WHERE keyword is added, and the query covers the whole table,
            // limited only by limit.
            if(where != "")
                comm.CommandText += "WHERE " + where;

            // ORDER BY must follow WHERE, and the limit's SQL must come last, which is why they
            // are appended in this order.
            comm.CommandText += BuildOrderBy(orderBy);

            if(limit != null) {
                comm.CommandText += limit.SQL;
            }

            _reader = comm.ExecuteReader();
            while(_reader.Read()) {
                entries.Add(loadHistory(0));
            }
            _reader.Close();
            return entries;
        }

        /// <summary>
        /// Operation may be NULL in History; such rows are skipped, as GetString on a NULL value
        /// throws.
        /// </summary>
        public List<string> GetHistoryOperationNames(DateTime? startDate) {
            // Lists each distinct Operation value, optionally only from entries created strictly
            // after startDate, in whatever order the database returns for DISTINCT.
            var comm = _db.CreateCommand("SELECT distinct Operation FROM history");

            if(startDate != null) {
                comm.CommandText += " WHERE CreatedAt > @start";
                _db.AddParameter(comm, "start", startDate.Value);
            }

            _reader = comm.ExecuteReader();
            var names = new List<string>();
            while(_reader.Read()) {
                if(!_reader.IsDBNull(0))
                    names.Add(_reader.GetString(0));
            }
            _reader.Close();
            return names;
        }

        /// <summary>
        /// Writes one History entry and, on success, stores its key in history.HistoryID. Outside
        /// the cache database, CreatedAt and CreatedBy are always overwritten with UTC now and
        /// CurrentUserID, so caller values there are ignored. Inside it, the entry is written as
        /// given, including its HistoryID.
        /// </summary>
        public bool InsertHistory(ref History history) {
            if(!Database.IsCacheDB) {
                history.CreatedAt = DateTime.UtcNow;
                history.CreatedBy = CurrentUserID;
            }

            DbCommand comm = _db.CreateCommand("INSERT INTO History (" + (Database.IsCacheDB ? "HistoryID," : "") + "CreatedAt,CreatedBy,MessageType,ResourceType,ResourceID,Operation,Message,StackTrace) VALUES (" + (Database.IsCacheDB ? "@HistoryID," : "") + "@CreatedAt,@CreatedBy,@MessageType,@ResourceType,@ResourceID,@Operation,@Message,@StackTrace)");

            if(Database.IsCacheDB) {
                _db.AddParameter(comm, "HistoryID", history.HistoryID);
            }
            _db.AddParameter(comm, "CreatedAt", history.CreatedAt);
            // Each optional member is sent as DBNull.Value when unset, so loadHistory later reads
            // it back as missing.
            if(history.CreatedBy != null) {
                _db.AddParameter(comm, "CreatedBy", (long)history.CreatedBy);
            } else {
                _db.AddParameter(comm, "CreatedBy", DBNull.Value);
            }
            _db.AddParameter(comm, "MessageType", (int)history.MessageType);
            if(history.ResourceType != null) {
                _db.AddParameter(comm, "ResourceType", (int)history.ResourceType);
            } else {
                _db.AddParameter(comm, "ResourceType", DBNull.Value);
            }
            if(history.ResourceID != null) {
                _db.AddParameter(comm, "ResourceID", (long)history.ResourceID);
            } else {
                _db.AddParameter(comm, "ResourceID", DBNull.Value);
            }
            if(history.Operation != null) {
                _db.AddParameter(comm, "Operation", history.Operation);
            } else {
                _db.AddParameter(comm, "Operation", DBNull.Value);
            }
            if(history.Message != null) {
                _db.AddParameter(comm, "Message", history.Message);
            } else {
                _db.AddParameter(comm, "Message", DBNull.Value);
            }
            if(history.StackTrace != null) {
                _db.AddParameter(comm, "StackTrace", history.StackTrace);
            } else {
                _db.AddParameter(comm, "StackTrace", DBNull.Value);
            }

            if(comm.ExecuteNonQuery() > 0) {
                if(!Database.IsCacheDB) {
                    history.HistoryID = _db.getIdentity(comm, "HistoryID", "History");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes one entry by key. The result is true whenever ExecuteNonQuery returns zero or
        /// more, so deleting an ID that does not exist still reports true.
        /// </summary>
        public bool DeleteHistory(long historyID) {
            DbCommand comm = _db.CreateCommand("DELETE FROM History WHERE HistoryID = @id");
            _db.AddParameter(comm, "id", historyID);
            if(comm.ExecuteNonQuery() >= 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Purges entries created strictly before olderThan and returns the number of rows removed,
        /// 0 when nothing is that old.
        /// </summary>
        public int DeleteOldHistory(DateTime olderThan) {
            DbCommand comm = _db.CreateCommand("DELETE FROM History WHERE CreatedAt < @olderThan");
            _db.AddParameter(comm, "olderThan", olderThan);
            return comm.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds an Inventory from seven of its own columns starting at offset: InventoryID, Name,
        /// StartDate, EndDate, Comment, AllUsers and IncludeRentalEquipment. ReadEntityBase then
        /// reads the shared entity columns that follow at offset + 7. The select feeding it must
        /// list Inventory.Columns in that order.
        /// </summary>
        private Inventory loadInventory(int offset) {
            Inventory inv = new Inventory();
            inv.InventoryID = _reader.GetInt64(offset);
            inv.Name = _reader.GetString(offset + 1);
            inv.StartDate = _reader.GetDateTimeUTC(offset + 2);
            inv.EndDate = _reader.GetDateTimeUTC(offset + 3);
            if(!_reader.IsDBNull(offset + 4))
                inv.Comment = _reader.GetString(offset + 4);
            // Both flags are stored as bytes, and only the value 1 counts as true; 0 or any other
            // value reads as false.
            inv.AllUsers = _reader.GetByte(offset + 5) == 1;
            inv.IncludeRentalEquipment = _reader.GetByte(offset + 6) == 1;

            ReadEntityBase(inv, offset + 7);

            return inv;
        }

        /// <summary>
        /// Looks the inventory up through GetInventories with includeDeleted false, so a
        /// soft-deleted inventory gives null just like a missing one.
        /// </summary>
        public Inventory GetInventory(long invID) {
            var li = GetInventories(invID, null, null, false, null, null);
            if(li.Count > 0)
                return li[0];

            return null;
        }

        /// <summary>
        /// An empty or null importKey matches no inventory and gives null.
        /// </summary>
        public Inventory GetInventory(string importKey) {
            // Looks up by ImportKey among non-deleted inventories; if several match, the first row
            // returned is used.
            if (string.IsNullOrEmpty(importKey))
                return null;
            var li = GetInventories(null, importKey, null, false, null, null);
            return li.Count > 0 ? li[0] : null;
        }

        public List<Inventory> GetInventories(long? invID, string importKey, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit) {
            List<Inventory> invs = new List<Inventory>();
            DbCommand comm = _db.CreateCommand(BuildSelect(Inventory.TableName, Inventory.Columns));
            string where = !includeDeleted ? "Status <> " + (int)StatusValues.svDeleted + " " : "";
            if(invID != null) {
                where += (where != "" ? " AND " : "") + Inventory.PrimaryKey + " = @id";
                _db.AddParameter(comm, "id", invID);
            } else if(!string.IsNullOrEmpty(importKey)) {
                where += (where != "" ? " AND " : "") + "ImportKey = @importKey";
                _db.AddParameter(comm, "importKey", importKey);
            } else if(version != null) {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(comm, "version", version);
            }
            // With includeDeleted true and no lookup argument, where stays empty and every row is
            // returned.
            if(where != "")
                comm.CommandText += "WHERE " + where;

            comm.CommandText += BuildOrderBy(orderBy);

            if(limit != null) {
                comm.CommandText += limit.SQL;
            }

            _reader = comm.ExecuteReader();

            while(_reader.Read()) {
                invs.Add(loadInventory(0));
            }

            _reader.Close();

            return invs;
        }

        /// <summary>
        /// Differs from GetActiveInventory in filtering out deleted and closed rows in SQL and in
        /// also skipping inventories whose IsReadonly is true. Rows are read in database order, and
        /// the loop stops at the first match; the reader is still closed after the break.
        /// </summary>
        public Inventory GetActiveInventory2() {
            // choose an inventory that is not deleted and not closed and the end date is after the current time
            DbCommand comm = _db.CreateCommand(BuildSelect(Inventory.TableName, Inventory.Columns) + " WHERE Status <> " + (int)StatusValues.svDeleted + " AND Status <> " + (int)StatusValues.svClosed);
            _reader = comm.ExecuteReader();

            Inventory inv = null;

            while(_reader.Read()) {
                Inventory curInv = loadInventory(0);
                // The window runs from local midnight of the start day to EndOfDay of the end day,
                // compared with local DateTime.Now. For example, an inventory whose start and end
                // both fall on today counts as active throughout today.
                var startDate = curInv.StartDateLocal.Date;
                var endDate = curInv.EndDateLocal.EndOfDay();

                if(curInv.IsReadonly == false && startDate < DateTime.Now && endDate > DateTime.Now) {
                    inv = curInv;
                    break;
                }
            }
            _reader.Close();

            return inv;
        }

        /// <summary>
        /// gets the active inventory
        /// </summary>
        public Inventory GetActiveInventory() {
            // Returns the first non-deleted, non-closed inventory whose window contains the
            // current local time, or null if none does. Rows come in the order GetInventories
            // returns them, since no ordering is passed. Unlike GetActiveInventory2, it loads
            // every such inventory before filtering and ignores IsReadonly.
            var li = GetInventories(null, null, null, false, null, null);
            foreach(var curInv in li) {
                if(curInv.StatusEnum != StatusValues.svClosed) { //ignore closed invs
                    var startDate = curInv.StartDateLocal.Date;
                    var endDate = curInv.EndDateLocal.EndOfDay();

                    if(startDate < DateTime.Now && endDate > DateTime.Now) {
                        return curInv;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Inserts through the column list built by BuildInsert, whose placeholder names these
        /// AddParameter calls must match. Outside the cache database, the four audit fields get one
        /// UTC timestamp and CurrentUserID, and the database key is read into inv.InventoryID after
        /// a successful insert. Inside it, InventoryID and the audit values are written as given.
        /// </summary>
        public bool InsertInventory(ref Inventory inv) {
            if(!Database.IsCacheDB) {
                inv.CreatedAt = DateTime.UtcNow;
                inv.ModifiedAt = inv.CreatedAt;
                inv.CreatedBy = CurrentUserID;
                inv.ModifiedBy = CurrentUserID;
            }
            DbCommand comm = _db.CreateCommand(BuildInsert(Inventory.TableName, Inventory.PrimaryKey, Inventory.Columns));
            if(Database.IsCacheDB) {
                _db.AddParameter(comm, "InventoryID", inv.InventoryID);
            }

            _db.AddParameter(comm, "Name", inv.Name);
            _db.AddParameter(comm, "StartDate", inv.StartDate);
            _db.AddParameter(comm, "EndDate", inv.EndDate);
            if(inv.Comment == null) {
                _db.AddParameter(comm, "Comment", DBNull.Value);
            } else {
                _db.AddParameter(comm, "Comment", inv.Comment);
            }
            _db.AddParameter(comm, "AllUsers", inv.AllUsers ? 1 : 0);
            _db.AddParameter(comm, "IncludeRentalEquipment", inv.IncludeRentalEquipment ? 1 : 0);
            // A null ImportKey is stored as an empty string; GetInventory(string) never searches
            // by an empty key, so such rows are reached only by ID.
            _db.AddParameter(comm, "ImportKey", inv.ImportKey == null ? "" : inv.ImportKey);
            _db.AddParameter(comm, "Status", (byte)inv.Status);
            _db.AddParameter(comm, "Version", inv.Version);
            _db.AddParameter(comm, "CreatedAt", inv.CreatedAt);
            _db.AddParameter(comm, "CreatedBy", inv.CreatedBy);
            _db.AddParameter(comm, "ModifiedAt", inv.ModifiedAt);
            _db.AddParameter(comm, "ModifiedBy", inv.ModifiedBy);

            if(comm.ExecuteNonQuery() > 0) {
                if(!Database.IsCacheDB) {
                    inv.InventoryID = _db.getIdentity(comm, Inventory.PrimaryKey, Inventory.TableName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rewrites every column of the row keyed by inv.InventoryID. now is taken once, so the
        /// ModifiedAt written to the row and the one later set on inv are identical. inv changes
        /// only when a row was updated, so on false it keeps its old audit values. Inside the cache
        /// database, the incoming ModifiedAt and ModifiedBy are written unchanged.
        /// </summary>
        public bool UpdateInventory(ref Inventory inv) {
            DateTime now = DateTime.UtcNow;
            DbCommand comm = _db.CreateCommand(BuildUpdate(Inventory.TableName, Inventory.PrimaryKey, Inventory.Columns));

            _db.AddParameter(comm, "Name", inv.Name);
            _db.AddParameter(comm, "StartDate", inv.StartDate);
            _db.AddParameter(comm, "EndDate", inv.EndDate);
            if(inv.Comment == null) {
                _db.AddParameter(comm, "Comment", DBNull.Value);
            } else {
                _db.AddParameter(comm, "Comment", inv.Comment);
            }
            _db.AddParameter(comm, "AllUsers", inv.AllUsers ? 1 : 0);
            _db.AddParameter(comm, "IncludeRentalEquipment", inv.IncludeRentalEquipment ? 1 : 0);
            _db.AddParameter(comm, "ImportKey", inv.ImportKey == null ? "" : inv.ImportKey);
            _db.AddParameter(comm, "Status", (byte)inv.Status);
            _db.AddParameter(comm, "Version", inv.Version);
            _db.AddParameter(comm, "ModifiedAt", Database.IsCacheDB ? inv.ModifiedAt : now);
            _db.AddParameter(comm, "ModifiedBy", Database.IsCacheDB ? inv.ModifiedBy : CurrentUserID);
            // DeletedAt and DeletedBy pass through here, so an update can set or clear a soft
            // deletion; a null is sent as DBNull.Value.
            if(inv.DeletedAt.HasValue) {
                _db.AddParameter(comm, "DeletedAt", inv.DeletedAt.Value);
            } else {
                _db.AddParameter(comm, "DeletedAt", DBNull.Value);
            }
            if(inv.DeletedBy.HasValue) {
                _db.AddParameter(comm, "DeletedBy", inv.DeletedBy.Value);
            } else {
                _db.AddParameter(comm, "DeletedBy", DBNull.Value);
            }
            _db.AddParameter(comm, "id", inv.InventoryID);

            if(comm.ExecuteNonQuery() > 0) {
                if(!Database.IsCacheDB) {
                    inv.ModifiedAt = now;
                    inv.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties all inventory data, but only in the cache database; elsewhere it returns false
        /// without running anything. Dependent tables are cleared before Inventory itself.
        /// FileReference is cleared before Document because its subquery reads Document to find the
        /// references. The first statement that throws ends the sequence, and the method returns
        /// false.
        /// </summary>
        public bool ClearInventories() {
            if(!Database.IsCacheDB)
                return false;

            try {
                _db.CreateCommand("DELETE FROM " + InventoryItem.TableName).ExecuteNonQuery();
                _db.CreateCommand("DELETE FROM " + InventoryItem_Timestamp.TableName).ExecuteNonQuery();
                _db.CreateCommand("DELETE FROM " + InventoryTrackerType.TableName).ExecuteNonQuery();
                _db.CreateCommand("DELETE FROM " + Inventory_Users.TableName).ExecuteNonQuery();
                DbCommand comm = _db.CreateCommand("DELETE FROM " + Inventory.TableName);
                comm.ExecuteNonQuery();
                // The same command object is reused by changing only CommandText; none of these
                // statements take parameters, so nothing needs clearing.
                comm.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etInventory;
                comm.ExecuteNonQuery();
                comm.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etInventory + ")";
                comm.ExecuteNonQuery();
                comm.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etInventory;
                comm.ExecuteNonQuery();
            } catch(Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// In the cache database, the inventory and all its dependent rows are physically removed.
        /// Elsewhere it is soft-deleted: Status becomes svDeleted, and DeletedAt, DeletedBy and
        /// Version are set. This hides it from GetInventories unless includeDeleted is true. On
        /// success, the soft path copies the same timestamp and CurrentUserID into inv.
        /// </summary>
        public bool DeleteInventory(ref Inventory inv) {
            if(Database.IsCacheDB) {
                try {
                    // Runs before the InventoryItem rows for this inventory are deleted, since
                    // the subquery needs them to find the item IDs.
                    DbCommand comm = _db.CreateCommand("DELETE FROM " + InventoryItem_Timestamp.TableName + " WHERE InventoryItemID IN (SELECT InventoryItemID FROM InventoryItem WHERE InventoryID = @id)");
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    //then delete InventoryItems 
                    comm = _db.CreateCommand("DELETE FROM " + InventoryItem.TableName + " WHERE InventoryID = @id");
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    // Tracker types and user links go next, then the Inventory row itself; each of
                    // these steps gets a fresh command with its own id parameter.
                    comm = _db.CreateCommand("DELETE FROM " + InventoryTrackerType.TableName + " WHERE InventoryID = @id");
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    comm = _db.CreateCommand("DELETE FROM " + Inventory_Users.TableName + " WHERE InventoryID = @id");
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    comm = _db.CreateCommand("DELETE FROM " + Inventory.TableName + " WHERE " + Inventory.PrimaryKey + " = @id");
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    comm.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etInventory + " AND EntityID = @id";
                    // Changing CommandText keeps the earlier id parameter on the command, so it is
                    // cleared first; otherwise a second parameter with the same name would be
                    // added.
                    comm.Parameters.Clear();
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    comm.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etInventory + " AND EntityID = @id)";
                    comm.Parameters.Clear();
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                    comm.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etInventory + " AND EntityID = @id";
                    comm.Parameters.Clear();
                    _db.AddParameter(comm, "id", inv.InventoryID);
                    comm.ExecuteNonQuery();
                } catch(Exception) {
                    return false;
                }
                return true;
            } else {
                DateTime now = DateTime.UtcNow;

                // Version is written exactly as inv holds it; this method does not alter it.
                var comm = _db.CreateCommand("UPDATE " + Inventory.TableName + " SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + (int)StatusValues.svDeleted + " WHERE " + Inventory.PrimaryKey + " = @id");
                _db.AddParameter(comm, "DeletedAt", now);
                _db.AddParameter(comm, "DeletedBy", CurrentUserID);
                _db.AddParameter(comm, "Version", inv.Version);
                _db.AddParameter(comm, "id", inv.InventoryID);
                // When no row has this key, the method returns false and inv's deletion fields
                // stay unchanged.
                if(comm.ExecuteNonQuery() > 0) {
                    inv.DeletedAt = now;
                    inv.DeletedBy = CurrentUserID;
                    return true;
                }
            }
            return false;
        }
    }
}
