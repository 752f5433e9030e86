/*
 * Reads, checks, inserts, updates, clears and deletes CrewLocationTimespan rows through the _db
 * helper; the query methods fill the shared _reader field and close it before returning. Behaviour
 * splits on Database.IsCacheDB. In the cache database, the caller's IDs and audit stamps are
 * written as given, and deletion removes the row together with the span's attributes, documents
 * and file references. Otherwise, stamps come from DateTime.UtcNow and CurrentUserID, new IDs come
 * back from the identity column, and deletion only marks the row deleted. Reads and the overlap
 * count skip deleted rows unless includeDeleted is set.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        /// <summary>
        /// Get CrewLocationTimespan(s)
        /// </summary>
        /// <param name="crewLocationTimespanID"></param>
        /// <param name="crewID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<CrewLocationTimespan> GetCrewLocationTimespans(
            long? crewLocationTimespanID,
            long? crewID,
            DateTime? startDate,
            DateTime? endDate,
            string importKey,
            long? version,
            bool includeDeleted,
            SelectFilter filter = null,
            List<OrderByItem> orderBy = null,
            SelectLimit limit = null)
        {
            //execute sql statement
            List<CrewLocationTimespan> list = new List<CrewLocationTimespan>();

            // Selects exactly the columns named in CrewLocationTimespan.Columns; the trailing
            // space lets the WHERE text be appended directly.
            var command = _db.CreateCommand(
$"SELECT {CombColumns(CrewLocationTimespan.Columns)} FROM {CrewLocationTimespan.TableName} ");

            //where condition
            string where = includeDeleted ? "" : $"{nameof(EntityBase.Status)} <> {(int)StatusValues.svDeleted} ";
            // The four key filters are alternatives, tried in this order: ID, then crewID, then
            // importKey, then version. Only the first one given is used, so an ID together with a
            // crewID filters by ID alone. Each clause is joined with AND only when where already
            // holds text, for example the status condition added when includeDeleted is false. The
            // version filter keeps rows whose Version is greater than the one passed.
            if (crewLocationTimespanID != null)
            {
                where += (where != "" ? " AND " : "") + $"{nameof(CrewLocationTimespan.CrewLocationTimespanID)} = @id"; ;
                _db.AddParameter(command, "id", crewLocationTimespanID.Value);
            }
            else if (crewID != null)
            {
                where += (where != "" ? " AND " : "") + $"{nameof(CrewLocationTimespan.CrewID)} = @crewID"; ;
                _db.AddParameter(command, "crewID", crewID.Value);
            }
            else if (!string.IsNullOrEmpty(importKey))
            {
                where += (where != "" ? " AND " : "") + $"{nameof(CrewLocationTimespan.ImportKey)} = @importKey"; ;
                _db.AddParameter(command, "importKey", importKey);
            }
            else if (version != null)
            {
                where += (where != "" ? " AND " : "") + $"{nameof(EntityBase.Version)} > @version"; ;
                _db.AddParameter(command, "version", version.Value);
            }
            // Together with the end bound this keeps spans that overlap the window. For a window
            // of 08:00–12:00, a span of 06:00–09:00 matches because its End is at or after 08:00
            // and its Start is at or before 12:00. A span whose End is NULL is still ongoing and
            // stays in.
            if (startDate != null)
            {
                where += (where != "" ? " AND " : "") + $"(End IS NULL OR End >= @start)"; ;
                _db.AddParameter(command, "start", startDate.Value);
            }
            if (endDate != null)
            {
                where += (where != "" ? " AND " : "") + $"(Start <= @end)"; ;
                _db.AddParameter(command, "end", endDate.Value);
            }
            // Filter conditions come last. offset starts at 0 and is passed by reference to
            // AddFilterToCommand; an empty condition adds nothing.
            if (filter != null)
            {
                int offset = 0;
                string whereCondition = AddFilterToCommand(command, filter, CrewLocationTimespan.Columns, ref offset);
                if (whereCondition != "")
                {
                    where += (where != "" ? " AND " : "") + whereCondition;
                }
            }
            // With no conditions at all (includeDeleted true and no arguments), no WHERE is
            // written and every row comes back.
            if (where != "")
            {
                command.CommandText += $"WHERE {where}";
            }
            command.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
            {
                command.CommandText += limit.SQL;
            }
            // loadCrewLocationTimespan reads each current row from column 0 onward, so the select
            // order must match what it expects.
            _reader = command.ExecuteReader();

            while (_reader.Read())
            {
                list.Add(loadCrewLocationTimespan(0));
            }

            _reader.Close();

            return list;
        }

        /// <summary>
        /// Check if CrewLocationTimespan collides with Start / End of other CrewLocationTimespan's
        /// </summary>
        /// <param name="crewID"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="exclTimespanID"></param>
        /// <returns></returns>
        public bool CheckCrewLocationTimespanCollition(long crewID, DateTime start, DateTime end, long? exclTimespanID = null)
        {
            // Spans of the same crew that touch only at a boundary do not count as overlapping;
            // for example, 08:00–10:00 and 10:00–12:00 give a count of zero. A stored span that
            // covers the new one, edges included, does count, as for employees. The excluded ID lets an update check a span without colliding with
            // its own row. Deleted rows are ignored.
            DbCommand cmd = _db.CreateCommand($"SELECT COUNT(*) FROM {nameof(CrewLocationTimespan)} WHERE " +
                $"{(exclTimespanID != null ? $"{nameof(CrewLocationTimespan.CrewLocationTimespanID)} != @exclTimespanID AND" : "")} " +
                $"{nameof(CrewLocationTimespan.CrewID)} = @crewID AND {nameof(EntityBase.Status)} <> {(int)StatusValues.svDeleted} AND\r\n " +
                $"(({nameof(CrewLocationTimespan.Start)} > @start AND {nameof(CrewLocationTimespan.Start)} < @end) OR ({nameof(CrewLocationTimespan.End)} > @start AND {nameof(CrewLocationTimespan.End)} < @end) OR ({nameof(CrewLocationTimespan.Start)} <= @start AND ({nameof(CrewLocationTimespan.End)} IS NULL OR {nameof(CrewLocationTimespan.End)} >= @end)))");
            // This parameter is bound only when its clause was put into the SQL text above.
            if (exclTimespanID != null)
            {
                _db.AddParameter(cmd, "exclTimespanID", exclTimespanID.Value);
            }
            _db.AddParameter(cmd, "crewID", crewID);
            // Both bounds are rebuilt to whole seconds with Kind set to Utc, without converting
            // the clock time: 08:15:30.750 passes as 08:15:30 labelled UTC. Milliseconds are
            // dropped before the comparison.
            _db.AddParameter(cmd, "start", new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second, DateTimeKind.Utc));
            _db.AddParameter(cmd, "end", new DateTime(end.Year, end.Month, end.Day, end.Hour, end.Minute, end.Second, DateTimeKind.Utc));

            _reader = cmd.ExecuteReader();
            int result = 0;
            if (_reader.Read())
            {
                // COUNT(*) is read through GetDecimal and narrowed to int; any count above zero
                // means at least one overlapping span.
                result = Convert.ToInt32(_reader.GetDecimal(0));
            }
            _reader.Close();
            return result > 0;
        }

        /// <summary>
        /// Insert new crew location timespan
        /// </summary>
        /// <param name="crewLocationTimespan"></param>
        /// <returns></returns>
        public bool InsertCrewLocationTimespan(ref CrewLocationTimespan crewLocationTimespan)
        {
            // Outside the cache database, creation and modification are stamped here with the same
            // UTC instant and the current user. The cache database keeps the stamps the object
            // already carries.
            if (!Database.IsCacheDB)
            {
                crewLocationTimespan.CreatedAt = DateTime.UtcNow;
                crewLocationTimespan.ModifiedAt = crewLocationTimespan.CreatedAt;
                crewLocationTimespan.CreatedBy = CurrentUserID;
                crewLocationTimespan.ModifiedBy = CurrentUserID;
            }

            DbCommand command = _db.CreateCommand(
              BuildInsert(
                  CrewLocationTimespan.TableName,
                  CrewLocationTimespan.PrimaryKey,
                  CrewLocationTimespan.Columns)
              );

            // The cache database receives the caller's ID as a parameter. Otherwise no ID is
            // bound, and the database assigns one that is read back after the insert.
            if (Database.IsCacheDB)
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.CrewLocationTimespanID), crewLocationTimespan.CrewLocationTimespanID);
            }
            _db.AddParameter(command, nameof(CrewLocationTimespan.Start), crewLocationTimespan.Start);
            // A null End is written as DBNull, so the span is stored as open-ended.
            if (crewLocationTimespan.End != null)
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.End), crewLocationTimespan.End.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.End), DBNull.Value);
            }
            _db.AddParameter(command, nameof(CrewLocationTimespan.CrewID), crewLocationTimespan.CrewID);
            _db.AddParameter(command, nameof(CrewLocationTimespan.LocationID), crewLocationTimespan.LocationID);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Reason), crewLocationTimespan.Reason);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Comment), crewLocationTimespan.Comment);
            _db.AddParameter(command, nameof(CrewLocationTimespan.StateBits), crewLocationTimespan.StateBits);
            _db.AddParameter(command, nameof(CrewLocationTimespan.State), crewLocationTimespan.State);
            // A null ImportKey is stored as an empty string.
            _db.AddParameter(command, nameof(CrewLocationTimespan.ImportKey), crewLocationTimespan.ImportKey == null ? "" : crewLocationTimespan.ImportKey);
            // Status is written as a byte.
            _db.AddParameter(command, nameof(CrewLocationTimespan.Status), (byte)crewLocationTimespan.Status);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Version), crewLocationTimespan.Version);
            _db.AddParameter(command, nameof(CrewLocationTimespan.CreatedAt), crewLocationTimespan.CreatedAt);
            _db.AddParameter(command, nameof(CrewLocationTimespan.CreatedBy), crewLocationTimespan.CreatedBy);
            _db.AddParameter(command, nameof(CrewLocationTimespan.ModifiedAt), crewLocationTimespan.ModifiedAt);
            _db.AddParameter(command, nameof(CrewLocationTimespan.ModifiedBy), crewLocationTimespan.ModifiedBy);

            // Success means at least one row was written. Only then, and only outside the cache
            // database, does the object take its new identity value in place of the -1 from the
            // constructor.
            if (command.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    crewLocationTimespan.CrewLocationTimespanID = _db.getIdentity(command, CrewLocationTimespan.PrimaryKey, CrewLocationTimespan.TableName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Update existing crew location timespan
        /// </summary>
        /// <param name="crewLocationTimespan"></param>
        /// <returns></returns>
        public bool UpdateCrewLocationTimespan(ref CrewLocationTimespan crewLocationTimespan)
        {
            // One timestamp is taken before the write, so the row and the object end up with the
            // same ModifiedAt.
            DateTime now = DateTime.UtcNow;

            DbCommand command = _db.CreateCommand(
               BuildUpdate(
                 CrewLocationTimespan.TableName,
                 CrewLocationTimespan.PrimaryKey,
                 CrewLocationTimespan.Columns)
                 );

            _db.AddParameter(command, nameof(CrewLocationTimespan.Start), crewLocationTimespan.Start);
            if (crewLocationTimespan.End != null)
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.End), crewLocationTimespan.End.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.End), DBNull.Value);
            }
            _db.AddParameter(command, nameof(CrewLocationTimespan.CrewID), crewLocationTimespan.CrewID);
            _db.AddParameter(command, nameof(CrewLocationTimespan.LocationID), crewLocationTimespan.LocationID);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Reason), crewLocationTimespan.Reason);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Comment), crewLocationTimespan.Comment);
            _db.AddParameter(command, nameof(CrewLocationTimespan.StateBits), crewLocationTimespan.StateBits);
            _db.AddParameter(command, nameof(CrewLocationTimespan.State), crewLocationTimespan.State);
            _db.AddParameter(command, nameof(CrewLocationTimespan.ImportKey), crewLocationTimespan.ImportKey == null ? "" : crewLocationTimespan.ImportKey);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Status), (byte)crewLocationTimespan.Status);
            _db.AddParameter(command, nameof(CrewLocationTimespan.Version), crewLocationTimespan.Version);
            // In the cache database the object's modification stamp is written unchanged;
            // elsewhere it is now and CurrentUserID.
            _db.AddParameter(command, nameof(CrewLocationTimespan.ModifiedAt), Database.IsCacheDB ? crewLocationTimespan.ModifiedAt : now);
            _db.AddParameter(command, nameof(CrewLocationTimespan.ModifiedBy), Database.IsCacheDB ? crewLocationTimespan.ModifiedBy : CurrentUserID);
            // DeletedAt and DeletedBy are written on every update, so clearing them on the object
            // clears them in the row.
            if (crewLocationTimespan.DeletedAt != null)
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.DeletedAt), crewLocationTimespan.DeletedAt.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.DeletedAt), DBNull.Value);
            }
            if (crewLocationTimespan.DeletedBy != null)
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.DeletedBy), crewLocationTimespan.DeletedBy.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(CrewLocationTimespan.DeletedBy), DBNull.Value);
            }
            // The row to change is picked by this ID. Version is written as the object holds it
            // and is not raised here.
            _db.AddParameter(command, "id", crewLocationTimespan.CrewLocationTimespanID);

            if (command.ExecuteNonQuery() > 0)
            {
                // The object is stamped only after the row changed, so a failed update leaves its
                // ModifiedAt and ModifiedBy as they were.
                if (!Database.IsCacheDB)
                {
                    crewLocationTimespan.ModifiedAt = now;
                    crewLocationTimespan.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        public bool ClearCrewLocationTimespans()
        {
            // Empties the whole table, plus the span-type attributes, file references and
            // documents, but only in the cache database. Anywhere else it does nothing and returns
            // false.
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand command = _db.CreateCommand(
                       $"DELETE FROM {nameof(CrewLocationTimespan)}");

                    command.ExecuteNonQuery();

                    command.CommandText = $"DELETE FROM {nameof(Attribute)} WHERE {nameof(Attribute.EntityType)} = {(int)EntityTypes.etCrewLocationTimespan}";
                    command.ExecuteNonQuery();

                    // File references are deleted before documents because they are found through
                    // the Document rows; deleting the documents first would leave this subquery
                    // nothing to match.
                    command.CommandText = $"DELETE FROM {nameof(FileReference)} WHERE {nameof(FileReference.FileReferenceID)} IN (SELECT {nameof(FileReference.FileReferenceID)} FROM {nameof(Document)} WHERE {nameof(Attribute.EntityType)} = {(int)EntityTypes.etCrewLocationTimespan})";
                    command.ExecuteNonQuery();

                    command.CommandText = $"DELETE FROM {nameof(Document)} WHERE {nameof(Attribute.EntityType)} = {(int)EntityTypes.etCrewLocationTimespan}";
                    command.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any failing step returns false, and deletions already done by earlier steps
                    // are not undone here.
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Delete CrewLocationTimespan
        /// </summary>
        /// <param name="crewLocationTimespan"></param>
        /// <returns> </returns>
        public bool DeleteCrewLocationTimespan(ref CrewLocationTimespan crewLocationTimespan)
        {
            // In the cache database the row is removed outright. Its attributes go next, then the
            // file references of its documents, then the documents, in the same order as
            // ClearCrewLocationTimespans.
            if (Database.IsCacheDB)
            {
                try
                {
                    DbCommand cmd = _db.CreateCommand($"DELETE FROM {nameof(CrewLocationTimespan)} WHERE {nameof(CrewLocationTimespan.CrewLocationTimespanID)} = @id");
                    _db.AddParameter(cmd, "id", crewLocationTimespan.CrewLocationTimespanID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM {nameof(Attribute)} WHERE {nameof(Attribute.EntityType)} = {(int)EntityTypes.etCrewLocationTimespan} AND {nameof(Attribute.EntityID)} = @id";
                    // The command is reused with new text, so its parameters are cleared and @id
                    // is bound again for each statement.
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", crewLocationTimespan.CrewLocationTimespanID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM {nameof(FileReference)} WHERE {nameof(FileReference.FileReferenceID)} IN (SELECT {nameof(FileReference.FileReferenceID)} FROM {nameof(Document)} WHERE {nameof(Attribute.EntityType)} = {(int)EntityTypes.etCrewLocationTimespan} AND {nameof(Attribute.EntityID)} = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", crewLocationTimespan.CrewLocationTimespanID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = $"DELETE FROM {nameof(Document)} WHERE {nameof(Attribute.EntityType)} = {(int)EntityTypes.etCrewLocationTimespan} AND {nameof(Attribute.EntityID)} = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", crewLocationTimespan.CrewLocationTimespanID);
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
                // Outside the cache database the row stays and is only marked: status deleted,
                // deletion time and user set, and Version written as the object holds it.
                // GetCrewLocationTimespans without includeDeleted and the collision check both
                // skip such rows.
                DateTime now = DateTime.UtcNow;
                DbCommand cmd = _db.CreateCommand($"UPDATE {nameof(CrewLocationTimespan)} SET {nameof(CrewLocationTimespan.DeletedAt)}=@{nameof(CrewLocationTimespan.DeletedAt)},{nameof(CrewLocationTimespan.DeletedBy)}=@{nameof(CrewLocationTimespan.DeletedBy)},{nameof(CrewLocationTimespan.Version)}=@{nameof(CrewLocationTimespan.Version)},{nameof(CrewLocationTimespan.Status)}={(int)StatusValues.svDeleted} WHERE {nameof(CrewLocationTimespan.CrewLocationTimespanID)} = @id");
                _db.AddParameter(cmd, nameof(CrewLocationTimespan.DeletedAt), now);
                _db.AddParameter(cmd, nameof(CrewLocationTimespan.DeletedBy), CurrentUserID);
                _db.AddParameter(cmd, nameof(CrewLocationTimespan.Version), crewLocationTimespan.Version);
                _db.AddParameter(cmd, "id", crewLocationTimespan.CrewLocationTimespanID);

                // On success the deletion time and user are copied to the object; its Status is
                // not changed here.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    crewLocationTimespan.DeletedAt = now;
                    crewLocationTimespan.DeletedBy = CurrentUserID;
                    return true;
                }
                return false;
            }
        }
    }
}
