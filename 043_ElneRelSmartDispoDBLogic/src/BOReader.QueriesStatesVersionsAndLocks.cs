/*
 * Builds SQL text and runs reads and writes through the _db helper for the partial BOReader class.
 * Helpers assemble SELECT, INSERT and UPDATE strings from a table name, key and column list, and
 * turn a SelectFilter tree into a WHERE fragment with numbered parameters. GetEntityData maps an
 * EntityTypes value to the table, key and columns that a business object class declares, and the
 * validity, version-reading and version-writing methods use it to reach any mapped entity. The
 * State and EntityLock tables use fixed statements. Each query keeps its reader in the shared
 * _reader field, and the load helpers read the current row of that reader before it is closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.Text;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    #region BOReader
    public partial class BOReader : IDisposable
    {
        // helper

        private string BuildSelect(string tablename, List<string> columns)
        {
            // The column list text comes from CombColumns. The trailing space lets callers append
            // a WHERE clause directly, as GetEntityLock and GetEntityLocks do.
            return "SELECT " + CombColumns(columns) + " FROM " + tablename + " ";
        }
        private string BuildInsert(string tablename, string pk, List<string> columns)
        {
            string sqlCmd = "INSERT INTO " + tablename + " (";

            // Only under IsCacheDB is the key column written, and it always comes first; otherwise
            // the statement does not mention the key at all.
            if (Database.IsCacheDB)
            {
                sqlCmd += pk + ",";
            }

            string names = "";
            foreach (string column in columns)
            {
                if (string.Compare(column, pk, true) != 0 && column != "DeletedAt" && column != "DeletedBy")
                {
                    // names starts empty, so the comma separator is only added from the second
                    // kept column on.
                    names += (names != "" ? ",": "") + column;
                }
            }

            sqlCmd += names + ") VALUES (";

            // Must mirror the check above so that the key parameter lines up with the key column
            // in the first position.
            if (Database.IsCacheDB)
            {
                sqlCmd += "@" + pk + ",";
            }
            // Reset so the VALUES list is built with the same filter as the column list; both
            // loops must skip the same columns or the two lists would differ in length.
            names = "";
            foreach (string column in columns)
            {
                if (string.Compare(column, pk, true) != 0 && column != "DeletedAt" && column != "DeletedBy")
                {
                    names += (names != "" ? "," : "") + "@" + column;
                }
            }
            sqlCmd += names + ")";

            return sqlCmd;
        }

        private string BuildUpdate(string tablename, string pk, List<string> columns)
        {
            string sqlCmd = "UPDATE " + tablename + " SET ";
            string statements = "";
            foreach (string column in columns)
            {
                if ((string.Compare(column, pk) != 0) && (column != "CreatedAt" && column != "CreatedBy"))
                {
                    statements += (statements != "" ? ", " : "") + column + "=@" + column + "";
                }
            }
            sqlCmd += statements;

            sqlCmd += " WHERE " + pk + " = @id";

            return sqlCmd;
        }

        /// <summary>
        /// Recursively turns a SelectFilter tree into SQL text, adding one command parameter for
        /// each Value leaf. nvalNumber is shared by reference through the recursion so every
        /// parameter name is distinct, and the left branch is always expanded before the right, so
        /// numbering runs left to right. An operator not handled by the switch yields an empty
        /// string.
        /// </summary>
        private string AddFilterToCommand(DbCommand cmd, SelectFilter filter, List<string> columns, ref int nvalNumber)
        {
            switch (filter.Operator)
            {
                // AND and OR wrap their result in parentheses so nested combinations keep their
                // grouping. Example: AND(Equal(Name, 'a'), Greater(Version, 3)) with nvalNumber 0
                // gives (Name = @value1 AND Version > @value2) and leaves nvalNumber at 2.
                case SelectFilterOperator.AND:
                    return "(" + AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " AND " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber) + ")";
                   
                case SelectFilterOperator.OR:
                    return "(" + AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " OR " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber) + ")";

                case SelectFilterOperator.Column:
                    // Only names found in columns, ignoring case, are accepted; any other name
                    // yields an empty string. An accepted name is emitted with the casing used in
                    // the filter.
                    if (!columns.Contains(filter.ColumnName, StringComparer.InvariantCultureIgnoreCase)) return "";
                    return filter.ColumnName;

                case SelectFilterOperator.Value:
                    // Incremented before use, so the first value of a command is @value1, and a
                    // caller starting from 0 can read the number of added parameters afterwards.
                    nvalNumber++;

                    string vname = "value" + nvalNumber;
                    // Nullable typed values are unwrapped with .Value, so the field matching
                    // Value.Type must be set; a string is passed as it is.
                    switch (filter.Value.Type)
                    {
                        case SelectFilterValueType.Bool:
                            _db.AddParameter(cmd, vname, filter.Value.BValue.Value);
                            break;

                        case SelectFilterValueType.DateTime:
                            _db.AddParameter(cmd, vname, filter.Value.DTValue.Value);
                            break;

                        case SelectFilterValueType.Double:
                            _db.AddParameter(cmd, vname, filter.Value.DValue.Value);
                            break;

                        case SelectFilterValueType.Integer:
                            _db.AddParameter(cmd, vname, filter.Value.IValue.Value);
                            break;

                        case SelectFilterValueType.String:
                            _db.AddParameter(cmd, vname, filter.Value.SValue);
                            break;
                    }
                    return "@" + vname;

                case SelectFilterOperator.IsNull:
                    // Only the Left branch is used here; the operand is normally a Column leaf.
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " IS NULL";

                case SelectFilterOperator.IsNotNull:
                    // Written as NOT x IS NULL rather than x IS NOT NULL, again using only the
                    // Left branch.
                    return "NOT " + AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " IS NULL";

                case SelectFilterOperator.Equal:
                    // The binary comparisons all share one shape: left operand, operator, right
                    // operand, with no parentheses added. Leaser and LeaserOrEqual produce < and
                    // <=.
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " = " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);

                case SelectFilterOperator.Like:
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " like " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);

                case SelectFilterOperator.Unequal:
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " <> " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);

                case SelectFilterOperator.Greater:
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " > " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);

                case SelectFilterOperator.GreaterOrEqual:
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " >= " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);

                case SelectFilterOperator.Leaser:
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " < " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);

                case SelectFilterOperator.LeaserOrEqual:
                    return AddFilterToCommand(cmd, filter.Left, columns, ref nvalNumber) + " <= " + AddFilterToCommand(cmd, filter.Right, columns, ref nvalNumber);
            }
            return "";
        }

        

        #region entity states

        /// <summary>
        /// Expects the current _reader row to hold ID, Name, IntValue and StringValue in that
        /// order, as the State queries select them. IntValue and StringValue stay unset when NULL.
        /// </summary>
        private State loadState()
        {
            State es = new State();
            es.ID = _reader.GetInt64(0);
            es.Name = _reader.GetString(1);
            if (!_reader.IsDBNull(2)) es.IntValue = _reader.GetInt64(2);
            if (!_reader.IsDBNull(3)) es.StringValue = _reader.GetString(3);
            return es;
        }

        internal State GetState(string name)
        {
            // A null, empty or whitespace name skips the query and returns null. If several rows
            // match, each is loaded in turn and the last one read is returned; no match also
            // returns null.
            State es = null; if (!string.IsNullOrWhiteSpace(name))
            {
                DbCommand cmd = _db.CreateCommand("SELECT ID,Name,IntValue,StringValue FROM State WHERE Name = @name");
                _db.AddParameter(cmd, "name", name);
                _reader = cmd.ExecuteReader();
                while (_reader.Read())
                {
                    es = loadState();
                }
                _reader.Close();
            }

            return es;
        }

        internal List<State> GetStates(string name)
        {
            List<State> states = new List<State>();
            // The trailing space lets the optional WHERE be appended directly. A null or empty
            // name returns every State row, while a whitespace-only name is still used as a filter
            // here.
            DbCommand cmd = _db.CreateCommand("SELECT ID,Name,IntValue,StringValue FROM State ");
            if (!string.IsNullOrEmpty(name))
            {
                cmd.CommandText += "WHERE Name = @name";
                _db.AddParameter(cmd, "name", name);
            }
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                states.Add(loadState());
            }
            _reader.Close();

            return states;
        }

        /// <summary>
        /// Inserts Name and the two optional values, writing DBNull for absent ones so those
        /// columns stay NULL. The new ID is read back into the caller's object only when a row was
        /// written; otherwise false is returned and ID is unchanged.
        /// </summary>
        internal bool InsertState(ref State state)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO State (Name,IntValue,StringValue) VALUES (@Name,@IntValue,@StringValue)");
            _db.AddParameter(cmd, "Name", state.Name);
            if (state.IntValue != null)
                _db.AddParameter(cmd, "IntValue", state.IntValue.Value);
            else
                _db.AddParameter(cmd, "IntValue", DBNull.Value);
            if (state.StringValue != null)
                _db.AddParameter(cmd, "StringValue", state.StringValue);
            else
                _db.AddParameter(cmd, "StringValue", DBNull.Value);
            if (cmd.ExecuteNonQuery() > 0)
            {
                state.ID = _db.getIdentity(cmd, "ID", "State");
                return true;
            }
            return false;
        }

        internal bool UpdateState(ref State state)
        {
            // Only IntValue and StringValue are rewritten; Name is not part of the statement and
            // keeps its stored value. Returns false when no row has state.ID.
            DbCommand cmd = _db.CreateCommand("UPDATE State SET IntValue = @IntValue, StringValue = @StringValue WHERE ID = @id");
            if (state.IntValue != null)
                _db.AddParameter(cmd, "IntValue", state.IntValue.Value);
            else
                _db.AddParameter(cmd, "IntValue", DBNull.Value);
            if (state.StringValue != null)
                _db.AddParameter(cmd, "StringValue", state.StringValue);
            else
                _db.AddParameter(cmd, "StringValue", DBNull.Value);
            _db.AddParameter(cmd, "id", state.ID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }
        internal bool DeleteState(State state)
        {
            // Deletes by ID only, ignoring the other fields of state, and returns false when no
            // row had that ID.
            DbCommand cmd = _db.CreateCommand("DELETE FROM State WHERE ID = @id");
            _db.AddParameter(cmd, "id", state.ID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }
        public Int64 GetDatabaseSize()
        {
            Int64 size = 0;
            DbCommand cmd = _db.CreateCommand();
            // Sums data_length and index_length over all tables of the current schema in MySQL's
            // information_schema, giving bytes. The GROUP BY yields at most one row, whose column
            // 1 holds the sum; 0 is returned when no row comes back.
            cmd.CommandText = "SELECT table_schema,SUM(data_length + index_length) FROM information_schema.tables WHERE table_schema = DATABASE() GROUP BY table_schema";
            _reader = cmd.ExecuteReader();
            if (_reader.Read())
            {
                size = _reader.GetInt64(1);
            }
            _reader.Close();
            return size;
        }
        #endregion

        /// <summary>
        /// Maps an entity type to the table name, primary key and column list declared statically
        /// on the matching business object class. Any type not listed in the switch leaves all
        /// three outputs null, which callers detect by checking table and pk for empty.
        /// </summary>
        public void GetEntityData(EntityTypes type, out string table, out string pk, out List<string> columns)
        {
            pk = null;
            table = null;
            columns = null;
            switch (type)
            {
                case EntityTypes.etAsset:
                    pk = Asset.PrimaryKey;
                    table = Asset.TableName;
                    columns = Asset.Columns;
                    break;

                case EntityTypes.etAssetType:
                    pk = AssetType.PrimaryKey;
                    table = AssetType.TableName;
                    columns = AssetType.Columns;
                    break;

                case EntityTypes.etAttributeGroup:
                    pk = AttributeGroup.PrimaryKey;
                    table = AttributeGroup.TableName;
                    columns = AttributeGroup.Columns;
                    break;

                case EntityTypes.etAttributeType:
                    pk = AttributeType.PrimaryKey;
                    table = AttributeType.TableName;
                    columns = AttributeType.Columns;
                    break;

                case EntityTypes.etCategory:
                    pk = Category.PrimaryKey;
                    table = Category.TableName;
                    columns = Category.Columns;
                    break;

                case EntityTypes.etConfiguration:
                    pk = Configuration.PrimaryKey;
                    table = Configuration.TableName;
                    columns = Configuration.Columns;
                    break;

                case EntityTypes.etLocation:
                    pk = Location.PrimaryKey;
                    table = Location.TableName;
                    columns = Location.Columns;
                    break;

                case EntityTypes.etTracker:
                    pk = Tracker.PrimaryKey;
                    table = Tracker.TableName;
                    columns = Tracker.Columns;
                    break;

                case EntityTypes.etTrackerType:
                    pk = TrackerType.PrimaryKey;
                    table = TrackerType.TableName;
                    columns = TrackerType.Columns;
                    break;

                case EntityTypes.etTrackerTimestamp:
                    pk = TrackerTimestamp.PrimaryKey;
                    table = TrackerTimestamp.TableName;
                    columns = TrackerTimestamp.Columns;
                    break;

                case EntityTypes.etUser:
                    pk = User.PrimaryKey;
                    table = User.TableName;
                    columns = User.Columns;
                    break;

                case EntityTypes.etUserGroup:
                    pk = UserGroup.PrimaryKey;
                    table = UserGroup.TableName;
                    columns = UserGroup.Columns;
                    break;

                case EntityTypes.etAssetTimestamp:
                    pk = AssetTimestamp.PrimaryKey;
                    table = AssetTimestamp.TableName;
                    columns = AssetTimestamp.Columns;
                    break;

                case EntityTypes.etOrder:
                    pk = Order.PrimaryKey;
                    table = Order.TableName;
                    columns = Order.Columns;
                    break;

                case EntityTypes.etOrderItem:
                    pk = OrderItem.PrimaryKey;
                    table = OrderItem.TableName;
                    columns = OrderItem.Columns;
                    break;

                case EntityTypes.etDelivery:
                    pk = Delivery.PrimaryKey;
                    table = Delivery.TableName;
                    columns = Delivery.Columns;
                    break;

                case EntityTypes.etDeliveryItem:
                    pk = DeliveryItem.PrimaryKey;
                    table = DeliveryItem.TableName;
                    columns = DeliveryItem.Columns;
                    break;

                case EntityTypes.etForm:
                    pk = Form.PrimaryKey;
                    table = Form.TableName;
                    columns = Form.Columns;
                    break;

                case EntityTypes.etServiceType:
                    pk = ServiceType.PrimaryKey;
                    table = ServiceType.TableName;
                    columns = ServiceType.Columns;
                    break;

                case EntityTypes.etFileReference:
                    pk = FileReference.PrimaryKey;
                    table = FileReference.TableName;
                    columns = FileReference.Columns;
                    break;

                case EntityTypes.etAssetAvailability:
                    pk = AssetAvailability.PrimaryKey;
                    table = AssetAvailability.TableName;
                    columns = AssetAvailability.Columns;
                    break;

                case EntityTypes.etServiceTask:
                    pk = ServiceTask.PrimaryKey;
                    table = ServiceTask.TableName;
                    columns = ServiceTask.Columns;
                    break;

                case EntityTypes.etInventory:
                    pk = Inventory.PrimaryKey;
                    table = Inventory.TableName;
                    columns = Inventory.Columns;
                    break;

                case EntityTypes.etServiceReport:
                    pk = ServiceReport.PrimaryKey;
                    table = ServiceReport.TableName;
                    columns = ServiceReport.Columns;
                    break;

                case EntityTypes.etOrganizationalUnit:
                    pk = OrganizationalUnit.PrimaryKey;
                    table = OrganizationalUnit.TableName;
                    columns = OrganizationalUnit.Columns;
                    break;

                case EntityTypes.etEmployee:
                    pk = Employee.PrimaryKey;
                    table = Employee.TableName;
                    columns = Employee.Columns;
                    break;

                case EntityTypes.etEmployeeAbsenceTimespan:
                    pk = EmployeeAbsenceTimespan.PrimaryKey;
                    table = EmployeeAbsenceTimespan.TableName;
                    columns = EmployeeAbsenceTimespan.Columns;
                    break;

                case EntityTypes.etEmployeeLocationTimespan:
                    pk = EmployeeLocationTimespan.PrimaryKey;
                    table = EmployeeLocationTimespan.TableName;
                    columns = EmployeeLocationTimespan.Columns;
                    break;

                case EntityTypes.etEmployeeTimestamp:
                    pk = EmployeeTimestamp.PrimaryKey;
                    table = EmployeeTimestamp.TableName;
                    columns = EmployeeTimestamp.Columns;
                    break;

                case EntityTypes.etEnumerations:
                    pk = ElneRel.SmartDispo.BusinessObjects.Enumerations.PrimaryKey;
                    table = ElneRel.SmartDispo.BusinessObjects.Enumerations.TableName;
                    columns = ElneRel.SmartDispo.BusinessObjects.Enumerations.Columns;
                    break;

                case EntityTypes.etWorkTimeShift:
                    pk = ElneRel.SmartDispo.BusinessObjects.WorkTimeShift.PrimaryKey;
                    table = ElneRel.SmartDispo.BusinessObjects.WorkTimeShift.TableName;
                    columns = ElneRel.SmartDispo.BusinessObjects.WorkTimeShift.Columns;
                    break;

                case EntityTypes.etCrew:
                    pk = ElneRel.SmartDispo.BusinessObjects.Crew.PrimaryKey;
                    table = ElneRel.SmartDispo.BusinessObjects.Crew.TableName;
                    columns = ElneRel.SmartDispo.BusinessObjects.Crew.Columns;
                    break;
                case EntityTypes.etCrewLocationTimespan:
                    pk = ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.PrimaryKey;
                    table = ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.TableName;
                    columns = ElneRel.SmartDispo.BusinessObjects.CrewLocationTimespan.Columns;
                    break;
            }
        }

        /// <summary>
        /// Counts rows of the mapped table with the given key whose Status is not 99, and reports
        /// valid only when exactly one such row exists. An unmapped type returns false without
        /// querying. The count is read with GetDecimal, so the provider must return COUNT(*) as a
        /// type that call accepts.
        /// </summary>
        public bool CheckIfValid(EntityTypes type, Int64 id)
        {
            string pk, table;
            List<string> columns;
            GetEntityData(type, out table, out pk, out columns);

            if (!string.IsNullOrEmpty(pk) && !string.IsNullOrEmpty(table))
            {
                // The table name passes through EscapeName, while pk is inserted as the business
                // object declares it; only the id is a parameter.
                DbCommand cmd = _db.CreateCommand("SELECT COUNT(*) FROM " + EscapeName(table) + " WHERE " + pk + " = @id AND Status <> " + 99);
                _db.AddParameter(cmd, "id", id);
                _reader = cmd.ExecuteReader();
                int result = 0;
                if (_reader.Read())
                {
                    result = Convert.ToInt32(_reader.GetDecimal(0));
                }
                _reader.Close();
                return result == 1;
            }
            return false;
        }

        public Int64 GetVersion(string table, string pk, Int64 id)
        {
            // Returns the Version column for the given key, or -2 when no row has that key, so
            // callers can tell a missing row apart from the -1 the EntityTypes overload returns.
            DbCommand cmd = _db.CreateCommand("SELECT Version FROM " + EscapeName(table) + " WHERE " + pk + " = @id");
            _db.AddParameter(cmd, "id", id);
            _reader = cmd.ExecuteReader();
            Int64 result = -2;
            if (_reader.Read())
            {
                result = _reader.GetInt64(0);
            }
            _reader.Close();
            return result;
        }

        public Int64 GetVersion(EntityTypes type, long id)
        {
            string pk, table;
            List<string> columns;
            GetEntityData(type, out table, out pk, out columns);

            // An unmapped type returns -1 here; otherwise the table-based overload may still
            // return -2 for a missing row.
            if (!string.IsNullOrEmpty(pk) && !string.IsNullOrEmpty(table))
            {
                return GetVersion(table, pk, id);
            }

            return -1;
        }

        private void ReadEntityBase(EntityBase eb, int offset)
        {
            // Reads the nine shared EntityBase fields from consecutive columns starting at offset:
            // ImportKey, Status, Version, CreatedAt, CreatedBy, DeletedAt, DeletedBy, ModifiedAt,
            // ModifiedBy. Only DeletedAt and DeletedBy are checked for NULL. Example: offset 3
            // reads columns 3 to 11.
            eb.ImportKey = _reader.GetString(offset);
            eb.Status = _reader.GetByte(offset + 1);
            eb.Version = _reader.GetInt64(offset + 2);
            eb.CreatedAt = _reader.GetDateTimeUTC(offset + 3);
            eb.CreatedBy = _reader.GetInt64(offset + 4);
            if (!_reader.IsDBNull(offset + 5)) eb.DeletedAt = _reader.GetDateTimeUTC(offset + 5);
            if (!_reader.IsDBNull(offset + 6)) eb.DeletedBy = _reader.GetInt64(offset + 6);
            eb.ModifiedAt = _reader.GetDateTimeUTC(offset + 7);
            eb.ModifiedBy = _reader.GetInt64(offset + 8);
        }

        public bool SetEntityVersion(Int64 entityID, EntityTypes entityType, Int64 version)
        {
            string pk, table;
            List<string> columns;
            GetEntityData(entityType, out table, out pk, out columns);

            if (!string.IsNullOrEmpty(table) && !string.IsNullOrEmpty(pk))
            {
                // Writes version directly, without comparing it with the stored value. True is
                // returned whenever the type is mapped, even if no row had entityID; false only
                // for an unmapped type.
                DbCommand cmd = _db.CreateCommand("UPDATE " + EscapeName(table) + " SET Version = @version WHERE " + pk + " = @id");
                _db.AddParameter(cmd, "version", version);
                _db.AddParameter(cmd, "id", entityID);
                cmd.ExecuteNonQuery();
                return true;
            }
            return false;
        }

        #region entity locks

        private EntityLock loadEntityLock(int offset)
        {
            // Reads seven consecutive columns from offset: LockID, EntityID, EntityType,
            // SessionID, CreatedAt, CreatedBy, ValidUntil. The lock queries pass offset 0 with a
            // SELECT built from EntityLock.Columns, so that list must begin with these seven in
            // this order.
            EntityLock eLock = new EntityLock();
            eLock.LockID = _reader.GetInt64(offset);
            eLock.EntityID = _reader.GetInt64(offset + 1);
            eLock.EntityType = _reader.GetInt32(offset + 2);
            eLock.SessionID = _reader.GetString(offset + 3);
            eLock.CreatedAt = _reader.GetDateTimeUTC(offset + 4);
            eLock.CreatedBy = _reader.GetInt64(offset + 5);
            eLock.ValidUntil = _reader.GetDateTimeUTC(offset + 6);
            return eLock;
        }

        public EntityLock GetEntityLock(Int64 lockID)
        {
            return GetEntityLock(lockID, null, null);
        }

        public EntityLock GetEntityLock(EntityTypes entityType, Int64 entityID)
        {
            return GetEntityLock(null, entityType, entityID);
        }

        public EntityLock GetEntityLock(Int64? lockID, EntityTypes? entityType, Int64? entityID)
        {
            EntityLock eLock = null;
            // Builds a WHERE from whichever criteria are given and joins them with AND. entityType
            // and entityID are used only together, so one without the other is ignored, and with
            // no usable criteria the whole EntityLock table is queried.
            DbCommand cmd = _db.CreateCommand(BuildSelect(EntityLock.TableName, EntityLock.Columns));
            string where = "";

            if (lockID != null)
            {
                where += (where != "" ? " AND " : "") + "LockID = @id";
                _db.AddParameter(cmd, "id", lockID.Value);
            }

            if (entityType != null && entityID != null)
            {
                where += (where != "" ? " AND " : "") + "EntityID = @eid AND EntityType = @et";
                _db.AddParameter(cmd, "eid", entityID.Value);
                _db.AddParameter(cmd, "et", (int)entityType.Value);
            }

            if (where != "")
            {
                // BuildSelect ends with a space, so WHERE can follow directly.
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            if (_reader.Read())
            {
                // Only the first row read is returned, or null when nothing matched.
                eLock = loadEntityLock(0);
            }
            _reader.Close();
            return eLock;
        }

        public List<EntityLock> GetEntityLocks(string sessionID)
        {
            List<EntityLock> eLocks = new List<EntityLock>();
            DbCommand cmd = _db.CreateCommand(BuildSelect(EntityLock.TableName, EntityLock.Columns));
            string where = "";
            
            // With a null or empty sessionID no filter is added and every lock in the table is
            // returned.
            if (!string.IsNullOrEmpty(sessionID))
            {
                where += (where != "" ? " AND " : "") + "SessionID = @sid";
                _db.AddParameter(cmd, "sid", sessionID);
            }

            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                eLocks.Add(loadEntityLock(0));
            }
            _reader.Close();
            return eLocks;
        }

        public bool InsertEntityLock(ref EntityLock entityLock)
        {
            // CreatedAt and CreatedBy are stamped on the caller's object before the insert, so
            // they stay set even if no row is written.
            entityLock.CreatedAt = DateTime.UtcNow;
            entityLock.CreatedBy = CurrentUserID;

            DbCommand cmd = _db.CreateCommand("INSERT INTO EntityLock (EntityID, EntityType, SessionID, CreatedAt, CreatedBy, ValidUntil) VALUES (@EntityID, @EntityType, @SessionID, @CreatedAt, @CreatedBy, @ValidUntil)");
            _db.AddParameter(cmd, "EntityID", entityLock.EntityID);
            _db.AddParameter(cmd, "EntityType", entityLock.EntityType);
            _db.AddParameter(cmd, "SessionID", entityLock.SessionID);
            _db.AddParameter(cmd, "CreatedAt", entityLock.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", entityLock.CreatedBy);
            _db.AddParameter(cmd, "ValidUntil", entityLock.ValidUntil);

            if (cmd.ExecuteNonQuery() > 0)
            {
                // On success LockID is read back through getIdentity with the EntityLock key and
                // table names; on failure it is left as it was.
                entityLock.LockID = _db.getIdentity(cmd, EntityLock.PrimaryKey, EntityLock.TableName);
                return true;
            }
            return false;
        }

        public bool UpdateEntityLock(ref EntityLock entityLock)
        {
            // Only ValidUntil changes, keyed by LockID; the other lock fields are not written.
            // Returns false when no lock had that ID.
            DbCommand cmd = _db.CreateCommand("UPDATE EntityLock SET ValidUntil=@ValidUntil WHERE LockID = @id");
            _db.AddParameter(cmd, "ValidUntil", entityLock.ValidUntil);
            _db.AddParameter(cmd, "id", entityLock.LockID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        public void DeleteEntityLock(long lockID)
        {
            // Deletes by lock ID and does not report whether a row existed.
            DbCommand cmd = _db.CreateCommand("DELETE FROM EntityLock WHERE LockID = @id");
            _db.AddParameter(cmd, "id", lockID);
            cmd.ExecuteNonQuery();
        }
        #endregion
    }

    #endregion
}
