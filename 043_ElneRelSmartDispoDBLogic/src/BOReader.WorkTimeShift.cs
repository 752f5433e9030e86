/*
 * Persists work-time shifts and their weekly time spans. The SQL is built from each type's
 * TableName, PrimaryKey and Columns through CombColumns, BuildInsert and BuildUpdate, so the load
 * helpers must read columns in the same order as Columns. Database.IsCacheDB switches several
 * behaviours: keys are supplied by the caller or by the database identity, audit values are kept
 * or stamped with the current UTC time and CurrentUserID, and deletes are physical or soft via the
 * deleted status. Every query assigns the shared _reader field and closes it before returning. The
 * load helpers read the current row of that reader.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace ElneRel.SmartDispo.DBLogic
{
    partial class BOReader : IDisposable
    {
        // WorkTimeShift
        private BusinessObjects.WorkTimeShift loadWorkTimeShift(int offset)
        {
            // Assumes the first six selected columns are ID, Name, Comment, ShortName, Color and
            // ForegroundColor, in that order.
            BusinessObjects.WorkTimeShift w = new BusinessObjects.WorkTimeShift();

            w.WorkTimeShiftID = _reader.GetInt64(offset);
            w.Name = _reader.GetString(offset + 1);
            w.Comment = _reader.GetString(offset + 2);
            w.ShortName = _reader.GetString(offset + 3);
            // Colours are read as 64-bit integers and narrowed to uint.
            w.Color = (uint)_reader.GetInt64(offset + 4);
            w.ForegroundColor = (uint)_reader.GetInt64(offset + 5);
            // The common entity fields follow directly after the six shift columns.
            ReadEntityBase(w, offset + 6);

            return w;
        }

        /// <summary>
        /// Looks up one shift by ID, excluding deleted rows, and returns null if it is absent or
        /// deleted.
        /// </summary>
        public BusinessObjects.WorkTimeShift GetWorkTimeShift(long workTimeShiftID)
        {
            List<BusinessObjects.WorkTimeShift> l = GetWorkTimeShifts(workTimeShiftID, null, null, false, null, null, null);
            if (l.Count > 0) return l[0];
            return null;
        }

        public List<BusinessObjects.WorkTimeShift> GetWorkTimeShifts(long? workTimeShiftID, string importKey, long? version, bool includeDeleted, BusinessObjects.SelectFilter filter, List<BusinessObjects.OrderByItem> orderBy, BusinessObjects.SelectLimit limit)
        {
            List<BusinessObjects.WorkTimeShift> l = new List<BusinessObjects.WorkTimeShift>();

            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(BusinessObjects.WorkTimeShift.Columns) + " FROM " + BusinessObjects.WorkTimeShift.TableName + " ");
            string where = !includeDeleted ? "Status <> " + ((int)BusinessObjects.StatusValues.svDeleted).ToString() + " " : "";
            if (workTimeShiftID != null)
            {
                where += (where != "" ? " AND " : "") + "WorkTimeShiftID = @id"; 
                _db.AddParameter(cmd, "id", workTimeShiftID.Value);
            }
            else if (!String.IsNullOrEmpty(importKey))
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
                // n is passed by reference to AddFilterToCommand, which receives the command and
                // the columns and returns the filter's SQL fragment.
                int n = 0;
                string s = AddFilterToCommand(cmd, filter, BusinessObjects.WorkTimeShift.Columns, ref n);
                if (s != "") where += (where != "" ? " AND " : "") + s;
            }
            // The WHERE keyword is added only if some condition was built; otherwise every row is
            // selected.
            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }
            // BuildOrderBy runs even when orderBy is null. The limit text is appended last, after
            // the ordering.
            cmd.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
            {
                cmd.CommandText += limit.SQL;
            }

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                l.Add(loadWorkTimeShift(0));
            }

            _reader.Close();
            return l;
        }

        /// <summary>
        /// Outside cache mode, creation and modification audit fields are stamped with the same UTC
        /// instant and the current user before the insert, and stay on the object even if the
        /// insert affects no row.
        /// </summary>
        public bool InsertWorkTimeShift(ref BusinessObjects.WorkTimeShift workTimeShift)
        {
            if (!Database.IsCacheDB) 
            {
                workTimeShift.CreatedAt = DateTime.UtcNow;
                workTimeShift.ModifiedAt = workTimeShift.CreatedAt;
                workTimeShift.CreatedBy = CurrentUserID;
                workTimeShift.ModifiedBy = CurrentUserID;
            }

            DbCommand cmd = _db.CreateCommand(BuildInsert(BusinessObjects.WorkTimeShift.TableName, BusinessObjects.WorkTimeShift.PrimaryKey, BusinessObjects.WorkTimeShift.Columns));
            // In cache mode the caller's primary key is inserted explicitly. Otherwise it is
            // omitted and read back from the database identity after the insert.
            if (Database.IsCacheDB) _db.AddParameter(cmd, "WorkTimeShiftID", workTimeShift.WorkTimeShiftID);  
            _db.AddParameter(cmd, "Name", workTimeShift.Name);  
            _db.AddParameter(cmd, "Comment", workTimeShift.Comment);  
            _db.AddParameter(cmd, "ShortName", workTimeShift.ShortName);  
            _db.AddParameter(cmd, "Color", workTimeShift.Color);  
            _db.AddParameter(cmd, "ForegroundColor", workTimeShift.ForegroundColor);  
            _db.AddParameter(cmd, "ImportKey", workTimeShift.ImportKey == null ? "" : workTimeShift.ImportKey);  
            _db.AddParameter(cmd, "Status", (byte)workTimeShift.Status);  
            _db.AddParameter(cmd, "Version", workTimeShift.Version);
            _db.AddParameter(cmd, "CreatedAt", workTimeShift.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", workTimeShift.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", workTimeShift.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", workTimeShift.ModifiedBy);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) 
                {
                    // Requires that the insert has succeeded, so getIdentity runs only after rows
                    // were affected.
                    workTimeShift.WorkTimeShiftID = _db.getIdentity(cmd, BusinessObjects.WorkTimeShift.PrimaryKey, BusinessObjects.WorkTimeShift.TableName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rewrites all columns of the shift, matched by ID, and returns true only if a row
        /// matched. Version is written exactly as held on the object.
        /// </summary>
        public bool UpdateWorkTimeShift(ref BusinessObjects.WorkTimeShift workTimeShift)
        {

            // Captured once so the stored ModifiedAt and the value copied back onto the object
            // match.
            DateTime now = DateTime.UtcNow;
            DbCommand cmd = _db.CreateCommand(BuildUpdate(BusinessObjects.WorkTimeShift.TableName, BusinessObjects.WorkTimeShift.PrimaryKey, BusinessObjects.WorkTimeShift.Columns));
            _db.AddParameter(cmd, "Name", workTimeShift.Name);  
            _db.AddParameter(cmd, "Comment", workTimeShift.Comment);  
            _db.AddParameter(cmd, "ShortName", workTimeShift.ShortName);  
            _db.AddParameter(cmd, "Color", workTimeShift.Color);  
            _db.AddParameter(cmd, "ForegroundColor", workTimeShift.ForegroundColor);  
            _db.AddParameter(cmd, "ImportKey", workTimeShift.ImportKey == null ? "" : workTimeShift.ImportKey);  
            _db.AddParameter(cmd, "Status", (byte)workTimeShift.Status);  
            _db.AddParameter(cmd, "Version", workTimeShift.Version);
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? workTimeShift.ModifiedAt : now);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? workTimeShift.ModifiedBy : CurrentUserID);
            // A null DeletedAt or DeletedBy is written as DBNull, so updating an object without
            // deletion marks clears them in the row.
            if (workTimeShift.DeletedAt != null) _db.AddParameter(cmd, "DeletedAt", workTimeShift.DeletedAt.Value);
            else _db.AddParameter(cmd, "DeletedAt", DBNull.Value);
            if (workTimeShift.DeletedBy != null) _db.AddParameter(cmd, "DeletedBy", workTimeShift.DeletedBy.Value);
            else _db.AddParameter(cmd, "DeletedBy", DBNull.Value);

            _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) 
                {
                    workTimeShift.ModifiedAt = now;
                    workTimeShift.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties all shift data, including every span row, but only in cache mode; in any other
        /// mode it returns false without touching the database.
        /// </summary>
        public bool ClearWorkTimeShifts()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM WorkTimeShift");
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM " + BusinessObjects.WorkTimeShift_Span.TableName;
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etWorkTimeShift).ToString();
                    cmd.ExecuteNonQuery();
                    // Runs before the Document delete because this subquery selects the file
                    // references through Document.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etWorkTimeShift).ToString() + ")";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etWorkTimeShift).ToString();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // On failure, statements that already ran in the sequence are not undone by
                    // this method.
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// In cache mode the shift, its spans, attributes, documents and file references are
        /// hard-deleted. Otherwise the row is only marked deleted and DeletedAt/DeletedBy are set
        /// on it and on the object.
        /// </summary>
        public bool DeleteWorkTimeShift(ref BusinessObjects.WorkTimeShift workTimeShift)
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand("DELETE FROM WorkTimeShift WHERE WorkTimeShiftID = @id");
                    _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM " + BusinessObjects.WorkTimeShift_Span.TableName + " WHERE WorkTimeShiftID = @id";
                    // Clear and re-add @id because the same command object is reused with new SQL
                    // text.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etWorkTimeShift).ToString() + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etWorkTimeShift).ToString() + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);  
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + ((int)BusinessObjects.EntityTypes.etWorkTimeShift).ToString() + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);  
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            else
            {
                DateTime now = DateTime.UtcNow;
                // Status is written as a literal deleted value, while Version takes whatever the
                // object holds.
                DbCommand cmd = _db.CreateCommand("UPDATE WorkTimeShift SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" + ((int)BusinessObjects.StatusValues.svDeleted).ToString() + " WHERE WorkTimeShiftID = @id");
                _db.AddParameter(cmd, "DeletedAt", now);  
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);  
                _db.AddParameter(cmd, "Version", workTimeShift.Version);
                _db.AddParameter(cmd, "id", workTimeShift.WorkTimeShiftID);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    workTimeShift.DeletedAt = now;
                    workTimeShift.DeletedBy = CurrentUserID;
                    return true;
                }
                return false;
            }
        }

        // WorkTimeShift_Span
        private BusinessObjects.WorkTimeShift_Span loadWorkTimeShift_Span(int offset)
        {
            // Reads span columns in the order of WorkTimeShift_Span.Columns, starting at offset.
            BusinessObjects.WorkTimeShift_Span s = new BusinessObjects.WorkTimeShift_Span();

            s.WorkTimeShift_SpanID = _reader.GetInt64(offset);
            s.WorkTimeShiftID = _reader.GetInt64(offset + 1);
            // DayOfWeek is stored as a byte and widened to int. Start and end times are kept as
            // strings, exactly as stored.
            s.DayOfWeek = (int)_reader.GetByte(offset + 2);
            s.StartTime = _reader.GetString(offset + 3);
            s.EndTime = _reader.GetString(offset + 4);

            return s;
        }

        /// <summary>
        /// Returns all spans of one shift; the span table has no status filter here, and the list
        /// is empty for an unknown ID.
        /// </summary>
        public List<BusinessObjects.WorkTimeShift_Span> GetWorkTimeShift_Spans(long workTimeShiftID)
        {
            List<BusinessObjects.WorkTimeShift_Span> l = new List<BusinessObjects.WorkTimeShift_Span>();

            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(BusinessObjects.WorkTimeShift_Span.Columns) + " FROM " + BusinessObjects.WorkTimeShift_Span.TableName + " WHERE WorkTimeShiftID = @id");
            _db.AddParameter(cmd, "id", workTimeShiftID);
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                l.Add(loadWorkTimeShift_Span(0));
            }

            _reader.Close();
            return l;
        }

        /// <summary>
        /// Follows the same key rule as InsertWorkTimeShift: an explicit key in cache mode,
        /// otherwise the identity is read back after a successful insert.
        /// </summary>
        public bool InsertWorkTimeShift_Span(ref BusinessObjects.WorkTimeShift_Span s)
        {
            DbCommand cmd = _db.CreateCommand(BuildInsert(BusinessObjects.WorkTimeShift_Span.TableName, BusinessObjects.WorkTimeShift_Span.PrimaryKey, BusinessObjects.WorkTimeShift_Span.Columns));
            if (Database.IsCacheDB) _db.AddParameter(cmd, "WorkTimeShift_SpanID", s.WorkTimeShift_SpanID);  
            _db.AddParameter(cmd, "WorkTimeShiftID", s.WorkTimeShiftID);  
            _db.AddParameter(cmd, "DayOfWeek", s.DayOfWeek);  
            _db.AddParameter(cmd, "StartTime", s.StartTime);  
            _db.AddParameter(cmd, "EndTime", s.EndTime);  

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB) 
                {
                    s.WorkTimeShift_SpanID = _db.getIdentity(cmd, "WorkTimeShift_SpanID", BusinessObjects.WorkTimeShift_Span.TableName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Can move a span to another shift by changing WorkTimeShiftID; returns true if the span
        /// ID matched.
        /// </summary>
        public bool UpdateWorkTimeShift_Span(ref BusinessObjects.WorkTimeShift_Span s)
        {
            DbCommand cmd = _db.CreateCommand(BuildUpdate(BusinessObjects.WorkTimeShift_Span.TableName, BusinessObjects.WorkTimeShift_Span.PrimaryKey, BusinessObjects.WorkTimeShift_Span.Columns));
            _db.AddParameter(cmd, "WorkTimeShiftID", s.WorkTimeShiftID);  
            _db.AddParameter(cmd, "DayOfWeek", s.DayOfWeek);  
            _db.AddParameter(cmd, "StartTime", s.StartTime);  
            _db.AddParameter(cmd, "EndTime", s.EndTime);  

            _db.AddParameter(cmd, "id", s.WorkTimeShift_SpanID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Removes one span by its own ID; the affected row count is not checked.
        /// </summary>
        public void DeleteWorkTimeShift_Span(long id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + BusinessObjects.WorkTimeShift_Span.TableName + " WHERE WorkTimeShift_SpanID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }
    }
}
