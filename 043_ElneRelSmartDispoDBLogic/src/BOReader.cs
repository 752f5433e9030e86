/*
 * Stores assets, trackers, users, user groups, locations, categories and tracker types as
 * serialized blobs in per-type cache tables, and reads them back. Every read method builds a
 * command through _db, runs it into the shared _reader field, copies column 0 into a byte array,
 * deserializes it with that type's serializer and closes the reader before returning. Insert
 * methods serialize the object into a memory stream and store the bytes next to its ID, Status and
 * Version columns, which the list readers filter on in SQL; Clear and Delete methods issue plain
 * DELETE statements. Categories also keep an IsExpanded flag in a separate CategoryExtend table,
 * which is joined on read and written after the main row.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Collections.Generic;
using PELLERIX.Trace;

using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {

        /// <summary>
        /// Database wrapper that creates every command and binds its parameters; all methods here
        /// go through it.
        /// </summary>
        private Database _db;
        /// <summary>
        /// Shared by all read methods: each one overwrites it with a new reader and closes it at
        /// the end, so concurrent reads through one instance would replace each other's reader.
        /// </summary>
        private System.Data.Common.DbDataReader _reader;

        private long _currentUserID;

        #region Cache Methods

        #region AssetCache Methods

        /// <summary>
        /// Gets an Asset from the Database
        /// </summary>
        /// <param name="assetID">AssetID of the Asset</param>
        /// <returns>The Asset object</returns>
        public Asset GetAssetCache(long assetID)
        {
            // Only the first returned row is used; further rows with the same AssetID would be
            // ignored.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT Asset FROM AssetCache WHERE AssetID = @assetID");
            _db.AddParameter(cmd, "assetID", assetID);

            _reader = cmd.ExecuteReader();
            Asset asset = null;

            // No row leaves asset null, so a cache miss and a failed deserialization both return
            // null.
            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    // Calling GetBytes with a null buffer returns the field's total length, which
                    // sizes the buffer; the second call then copies the whole blob from offset 0.
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    asset = (Asset)this.assetSerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    // A blob that cannot be deserialized is traced and reported as a miss rather
                    // than thrown to the caller.
                    asset = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            // Closed before returning so the next read method can assign a new reader to the
            // shared field.
            _reader.Close();
            return asset;
        }

        /// <summary>
        /// Gets one or more Assets from the Database
        /// </summary>
        /// <param name="assetID">(optional) AssetID of the Asset</param>
        /// <param name="version">(optional) Version greater than the version of the Cache</param>
        /// <returns>A list of Assets</returns>
        public List<Asset> GetAssetCaches(Nullable<long> assetID, Nullable<long> version, bool includeArchived)
        {
            List<Asset> assets = new List<Asset>();

            // The trailing space lets "WHERE ..." be appended directly to this text.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT Asset FROM AssetCache ");
            // Conditions collect here and are joined with AND; with assetID 5, no version and
            // includeArchived true, the text becomes "SELECT Asset FROM AssetCache WHERE AssetID =
            // @assetID".
            String where = "";
            if (assetID.HasValue)
            {
                where += "AssetID = @assetID";
                _db.AddParameter(cmd, "assetID", assetID.Value);
            }

            // Version > @version returns only rows newer than the given value; a row whose Version
            // equals it is not returned.
            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            // Unless includeArchived is set, rows with Status 4 are excluded, and the value is
            // written into the SQL text rather than bound. Example: version 10, no assetID,
            // includeArchived false gives "WHERE Version > @version AND Status != 4".
            int archived = 4;
            if (!includeArchived)
                where += (where != "" ? " AND " : "") + "Status != " + archived.ToString();

            // With no filters at all, no WHERE is added and every row in the table is returned.
            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            // Each row is deserialized on its own; a failing row is traced and skipped, so the
            // list can hold fewer items than the query returned rows.
            while (_reader.Read())
            {
                MemoryStream ms = null;
                byte[] buffer = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    assets.Add((Asset)this.assetSerializer.Deserialize(ms));
                }
                catch (Exception ex)
                {
                    // The raw blob is decoded as UTF-8 and written to the trace, showing the
                    // content that failed to deserialize.
                    String test = System.Text.Encoding.UTF8.GetString(buffer);

                    Tracer.Error(ex.Message, ex.StackTrace);
                    Tracer.WriteLine(test);
                }
                finally { if (ms != null) ms.Dispose(); }
            }

            _reader.Close();
            return assets;
        }

        /// <summary>
        /// Inserts one Asset in the Database
        /// </summary>
        /// <param name="asset">The Asset to insert</param>
        /// <returns>True if successful</returns>
        public bool InsertAssetCache(Asset asset)
        {
            // Status and Version are stored as plain columns beside the blob so GetAssetCaches can
            // filter on them in SQL without deserializing.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("INSERT INTO AssetCache (AssetID,Status,Version,Asset) VALUES (@AssetID,@Status,@Version,@Asset)");
            _db.AddParameter(cmd, "AssetID", asset.AssetID);
            _db.AddParameter(cmd, "Status", asset.Status);
            _db.AddParameter(cmd, "Version", asset.Version);

            MemoryStream ms = new MemoryStream();
            try
            {
                // The asset is serialized straight into the memory stream, whose bytes become the
                // Asset parameter.
                assetSerializer.Serialize(ms, asset);
                _db.AddParameter(cmd, "Asset", ms.ToArray());

                // True only when the insert affects at least one row; zero rows, or any exception
                // (traced in the catch), ends in the false below.
                if (cmd.ExecuteNonQuery() > 0)
                    return true;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally { ms.Dispose(); }

            return false;
        }

        /// <summary>
        /// Clears the Asset Cache
        /// </summary>
        /// <returns>True</returns>
        public bool ClearAssetsCache()
        {
            // Removes every row; always returns true, and an exception from ExecuteNonQuery is not
            // caught here but reaches the caller.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM AssetCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Deletes the Asset from the Cache
        /// </summary>
        /// <param name="asset">The Key is used for deletion</param>
        /// <returns>True</returns>
        public bool DeleteAssetCache(Asset asset)
        {
            // Only asset.AssetID is used; deleting an ID with no row still returns true.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM AssetCache WHERE AssetID = @id");
            _db.AddParameter(cmd, "id", asset.AssetID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion

        #region TrackerCacheMethods

        /// <summary>
        /// Same flow as GetAssetCache: returns null when no row exists or the blob cannot be
        /// deserialized.
        /// </summary>
        public Tracker GetTrackerCache(Int64 trackerID)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT Tracker FROM TrackerCache WHERE TrackerID = @trackerID");
            _db.AddParameter(cmd, "trackerID", trackerID);

            _reader = cmd.ExecuteReader();
            Tracker tracker = null;

            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    tracker = (Tracker)this.trackerSerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    tracker = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            _reader.Close();
            return tracker;
        }

        public List<Tracker> GetTrackerCaches(Nullable<Int64> trackerID, Nullable<Int64> version)
        {
            List<Tracker> trackers = new List<Tracker>();

            // TrackerID is selected as column 1, but only column 0, the blob, is deserialized.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT Tracker, TrackerID FROM TrackerCache ");
            String where = "";
            if (trackerID != null)
            {
                where += "TrackerID = @trackerID";
                _db.AddParameter(cmd, "trackerID", trackerID.Value);
            }

            // There is no status filter here, unlike GetAssetCaches, so rows of every status are
            // returned.
            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);
                    String test = System.Text.Encoding.UTF8.GetString(buffer);

                    ms = new MemoryStream(buffer);
                    trackers.Add((Tracker)this.trackerSerializer.Deserialize(ms));
                }
                catch (Exception ex)
                {
                    // Failures are reported through Tracer.Fail instead of Tracer.Error, and the
                    // row is skipped.
                    Tracer.Fail(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }

            _reader.Close();
            return trackers;
        }

        public bool InsertTrackerCache(Tracker tracker)
        {
            // Version is kept as a column so GetTrackerCaches can fetch only rows newer than a
            // given version.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("INSERT INTO TrackerCache (TrackerID,Status,Version,Tracker) VALUES (@TrackerID,@Status,@Version,@Tracker)");
            _db.AddParameter(cmd, "TrackerID", tracker.TrackerID);
            _db.AddParameter(cmd, "Status", tracker.Status);
            _db.AddParameter(cmd, "Version", tracker.Version);

            MemoryStream ms = new MemoryStream();
            try
            {
                // Unlike the asset insert, serialization goes through a UTF-8 StreamWriter over
                // the memory stream; ms.ToArray() is then bound as the Tracker blob.
                StreamWriter sw = new StreamWriter(ms, Encoding.UTF8);
                trackerSerializer.Serialize(sw, tracker);
                _db.AddParameter(cmd, "Tracker", ms.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally { ms.Dispose(); }

            return false;
        }

        /// <summary>
        /// Always returns true; exceptions from ExecuteNonQuery propagate to the caller.
        /// </summary>
        public bool ClearTrackersCache()
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM TrackerCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        public bool DeleteTrackerCache(Tracker tracker)
        {
            // Only tracker.TrackerID is used to pick the row; a missing row still returns true.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM TrackerCache WHERE TrackerID = @id");
            _db.AddParameter(cmd, "id", tracker.TrackerID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion

        #region UserCacheMethods

        /// <summary>
        /// Looks up by userID when present, otherwise by username; when both are null it returns
        /// null without executing the command.
        /// </summary>
        public User GetUserCache(Nullable<Int64> userID, string username)
        {
            // The WHERE keyword is already in the text, so one of the branches below must append a
            // condition before the command can run.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT User FROM UserCache WHERE ");
            if (userID != null)
            {
                cmd.CommandText += "UserID = @userID";
                _db.AddParameter(cmd, "userID", userID.Value);
            }
            else if (username != null)
            {
                cmd.CommandText += "Username = @username";
                _db.AddParameter(cmd, "username", username);
            }
            else
            {
                return null;
            }

            _reader = cmd.ExecuteReader();
            User user = null;

            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    user = (User)this.userSerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    user = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            _reader.Close();
            return user;
        }

        public List<User> GetUserCaches(Nullable<Int64> userID, Nullable<Int64> version)
        {
            List<User> users = new List<User>();

            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT User, UserID FROM UserCache ");
            String where = "";
            if (userID != null)
            {
                where += "UserID = @userID";
                _db.AddParameter(cmd, "userID", userID.Value);
            }

            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);
                    // Column 1 is read as Int64 inside the try, so a row whose UserID cannot be
                    // read that way is skipped together with its blob.
                    long test = _reader.GetInt64(1); 

                    ms = new MemoryStream(buffer);
                    users.Add((User)this.userSerializer.Deserialize(ms));
                }
                catch (Exception ex)
                {
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }

            _reader.Close();
            return users;
        }

        public bool InsertUserCache(User user)
        {
            // Username is stored as its own column so GetUserCache can search by name without
            // deserializing any blob.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("INSERT INTO UserCache (UserID,Username,Status,Version,User) VALUES (@UserID,@Username,@Status,@Version,@User)");
            _db.AddParameter(cmd, "UserID", user.UserID);
            _db.AddParameter(cmd, "Username", user.Username);
            _db.AddParameter(cmd, "Status", user.Status);
            _db.AddParameter(cmd, "Version", user.Version);

            MemoryStream ms = new MemoryStream();
            try
            {
                // Serialized through a UTF-8 StreamWriter like trackers; the memory stream's bytes
                // are bound as the User blob.
                StreamWriter sw = new StreamWriter(ms, Encoding.UTF8);
                userSerializer.Serialize(sw, user);
                _db.AddParameter(cmd, "User", ms.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                    return true;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally { ms.Dispose(); }

            return false;
        }

        /// <summary>
        /// Always returns true; exceptions propagate to the caller.
        /// </summary>
        public bool ClearUserCaches()
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM UserCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        public bool DeleteUserCache(User user)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM UserCache WHERE UserID = @id");
            _db.AddParameter(cmd, "id", user.UserID);
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion

        #region UserGroupCacheMethods

        /// <summary>
        /// Returns null both for a missing UserGroupID and for a blob that fails to deserialize.
        /// </summary>
        public UserGroup GetUserGroupCache(long usergroupID)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT UserGroup FROM UserGroupCache WHERE UserGroupID = @id");
            _db.AddParameter(cmd, "id", usergroupID);

            _reader = cmd.ExecuteReader();
            UserGroup usergroup = null;

            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    usergroup = (UserGroup)this.userGroupSerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    usergroup = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            _reader.Close();
            return usergroup;
        }

        public List<UserGroup> GetUserGroupCaches(Nullable<long> usergroupID, Nullable<long> version)
        {
            List<UserGroup> usergroups = new List<UserGroup>();

            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT UserGroup, UserGroupID FROM UserGroupCache ");
            String where = "";
            // The same ID-then-version filter building as the other list readers; with neither
            // value every row is returned.
            if (usergroupID != null)
            {
                where += "UserGroupID = @userGroupID";
                _db.AddParameter(cmd, "userGroupID", usergroupID.Value);
            }

            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);
                    // Read inside the try, so a row whose UserGroupID is not readable as Int64 is
                    // skipped like a bad blob.
                    long test = _reader.GetInt64(1);

                    ms = new MemoryStream(buffer);
                    usergroups.Add((UserGroup)this.userGroupSerializer.Deserialize(ms));
                }
                catch (Exception ex)
                {
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }

            _reader.Close();
            return usergroups;
        }

        public bool InsertUserGroupCache(UserGroup usergroup)
        {
            // Status and Version sit beside the blob so GetUserGroupCaches can filter by Version
            // in SQL.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("INSERT INTO UserGroupCache (UserGroupID,Status,Version,UserGroup) VALUES (@UserGroupID,@Status,@Version,@UserGroup)");
            _db.AddParameter(cmd, "UserGroupID", usergroup.UserGroupID);
            _db.AddParameter(cmd, "Status", usergroup.Status);
            _db.AddParameter(cmd, "Version", usergroup.Version);

            MemoryStream ms = new MemoryStream();
            try
            {
                StreamWriter sw = new StreamWriter(ms, Encoding.UTF8);
                userGroupSerializer.Serialize(sw, usergroup);
                _db.AddParameter(cmd, "UserGroup", ms.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                    return true;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally { ms.Dispose(); }

            return false;
        }

        public bool ClearUserGroupCaches()
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM UserGroupCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Only usergroup.UserGroupID is used; a missing row still returns true.
        /// </summary>
        public bool DeleteUserGroupCache(UserGroup usergroup)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM UserGroupCache WHERE UserGroupID = @id");
            _db.AddParameter(cmd, "id", usergroup.UserGroupID);
            cmd.ExecuteNonQuery();
            return true;
        }
        #endregion

        #region LocationCacheMethods

        /// <summary>
        /// Returns null when no row matches or deserialization fails; the failure is traced.
        /// </summary>
        public Location GetLocationCache(long locationID)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT Location FROM LocationCache WHERE LocationID = @id");
            _db.AddParameter(cmd, "id", locationID);

            _reader = cmd.ExecuteReader();
            Location location = null;

            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    location = (Location)this.locationSerializer.Deserialize(ms);
                }
                catch (Exception ex)
                {
                    location = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            _reader.Close();
            return location;
        }

        /// <summary>
        /// locationID and version are optional and joined with AND; with neither, all cached
        /// locations are returned.
        /// </summary>
        public List<Location> GetLocationCaches(Nullable<long> locationID, Nullable<long> version)
        {
            List<Location> locations = new List<Location>();

            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT Location, LocationID FROM LocationCache ");
            String where = "";
            if (locationID != null)
            {
                where += "LocationID = @locationID";
                _db.AddParameter(cmd, "locationID", locationID.Value);
            }

            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);
                    long test = _reader.GetInt64(1);

                    ms = new MemoryStream(buffer);
                    locations.Add((Location)this.locationSerializer.Deserialize(ms));
                }
                catch (Exception ex)
                {
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }

            _reader.Close();
            return locations;
        }

        public bool InsertLocationCache(Location location)
        {
            // The insert returns false on zero affected rows or any traced exception.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("INSERT INTO LocationCache (LocationID,Status,Version,Location) VALUES (@LocationID,@Status,@Version,@Location)");
            _db.AddParameter(cmd, "LocationID", location.LocationID);
            _db.AddParameter(cmd, "Status", location.Status);
            _db.AddParameter(cmd, "Version", location.Version);

            MemoryStream ms = new MemoryStream();
            try
            {
                StreamWriter sw = new StreamWriter(ms, Encoding.UTF8);
                locationSerializer.Serialize(sw, location);
                _db.AddParameter(cmd, "Location", ms.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                    return true;
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally { ms.Dispose(); }

            return false;
        }

        public bool ClearLocationCaches()
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM LocationCache");
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Deletes by LocationID only; always returns true.
        /// </summary>
        public bool DeleteLocationCache(Location location)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM LocationCache WHERE LocationID = @id");
            _db.AddParameter(cmd, "id", location.LocationID);
            cmd.ExecuteNonQuery();
            return true;
        }
        #endregion

        #region CategoryCache Methods

        public Category GetCategoryCache(Int64 categoryID)
        {
            // The LEFT JOIN keeps categories that have no CategoryExtend row; their IsExpanded
            // column then reads as NULL.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT c.Category,e.IsExpanded FROM CategoryCache c LEFT JOIN CategoryExtend e ON c.CategoryID = e.CategoryID WHERE c.CategoryID = @id");
            _db.AddParameter(cmd, "id", categoryID);

            _reader = cmd.ExecuteReader();
            Category category = null;

            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    category = (Category)this.categorySerializer.Deserialize(ms);
                    // A NULL flag leaves whatever IsExpanded the deserialized object already
                    // carries; a stored 1 gives true and any other integer gives false.
                    if (!_reader.IsDBNull(1))
                        category.IsExpanded = (_reader.GetInt32(1) == 1);
                }
                catch (Exception ex)
                {
                    category = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            _reader.Close();
            return category;
        }

        public List<Category> GetCategoryCaches(Nullable<Int64> categoryID, Nullable<Int64> parentID, bool getRoots, Nullable<Int64> version)
        {
            List<Category> categories = new List<Category>();

            // Columns are blob, ID and flag in that order; the reads below depend on indices 0, 1
            // and 2.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT c.Category, c.CategoryID, e.IsExpanded FROM CategoryCache c ");

            cmd.CommandText += "LEFT JOIN CategoryExtend e ON c.CategoryID = e.CategoryID ";
            String where = "";
            // Filters apply by precedence: categoryID wins over parentID, which wins over
            // getRoots, and version is added with AND. Example: categoryID null, parentID 7,
            // version 3 gives "WHERE c.ParentID = @parentID AND c.Version > @version"; getRoots
            // alone returns only rows with no parent.
            if (categoryID != null)
            {
                where += "c.CategoryID = @categoryID";
                _db.AddParameter(cmd, "categoryID", categoryID.Value);
            }
            else if (parentID != null)
            {
                where += "c.ParentID = @parentID";
                _db.AddParameter(cmd, "parentID", parentID.Value);
            }
            else if (getRoots)
                where += "c.ParentID IS NULL";

            if (version.HasValue)
            {
                where += (where != "" ? " AND " : "") + "c.Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }

            if (where != "")
            {
                cmd.CommandText += "WHERE " + where;
            }

            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);
                    // Read inside the try, so a row whose CategoryID is not readable as Int64 is
                    // skipped with its blob.
                    long test = _reader.GetInt64(1);

                    ms = new MemoryStream(buffer);
                    Category cat = (Category)this.categorySerializer.Deserialize(ms);
                    // The same NULL-keeps-deserialized-value rule as GetCategoryCache, using
                    // column 2 here.
                    if (!_reader.IsDBNull(2))
                        cat.IsExpanded = (_reader.GetInt32(2) == 1);
                    categories.Add(cat);
                }
                catch (Exception ex)
                {
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }

            _reader.Close();
            return categories;
        }

        public bool InsertCategoryCache(Category category)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("INSERT INTO CategoryCache (CategoryID,ParentID,Status,Version,Category) VALUES (@CategoryID,@ParentID,@Status,@Version,@Category)");
            _db.AddParameter(cmd, "CategoryID", category.CategoryID);
            // ParentID is bound as DBNull when absent, which is what the getRoots branch of
            // GetCategoryCaches matches with IS NULL.
            if (category.ParentID.HasValue)
                _db.AddParameter(cmd, "ParentID", category.ParentID);
            else
                _db.AddParameter(cmd, "ParentID", DBNull.Value);
            _db.AddParameter(cmd, "Status", category.Status);
            _db.AddParameter(cmd, "Version", category.Version);

            MemoryStream ms = new MemoryStream();
            try
            {
                StreamWriter sw = new StreamWriter(ms, Encoding.UTF8);
                categorySerializer.Serialize(sw, category);
                _db.AddParameter(cmd, "Category", ms.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                {
                    // The same command is reused for the CategoryExtend row; its parameters are
                    // cleared first because the new text binds only CategoryID and IsExpanded.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "INSERT INTO CategoryExtend (CategoryID,IsExpanded) VALUES (@CategoryID,@IsExpanded)";
                    _db.AddParameter(cmd, "CategoryID", category.CategoryID);
                    // Stored as 1 or 0, matching the == 1 test applied on read.
                    _db.AddParameter(cmd, "IsExpanded", category.IsExpanded == true ? 1 : 0);
                    cmd.ExecuteNonQuery();
                    // True is returned once the second insert runs without throwing; its
                    // affected-row count is not checked.
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally { ms.Dispose(); }

            return false;
        }

        public bool ClearCategoryCaches()
        {
            // Both tables are emptied, because flags are keyed by CategoryID and read back through
            // the join.
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM CategoryCache");
            cmd.ExecuteNonQuery();
            cmd.CommandText = "DELETE FROM CategoryExtend";
            cmd.ExecuteNonQuery();
            return true;
        }

        public bool DeleteCategoryCache(Category category)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("DELETE FROM CategoryCache WHERE CategoryID = @id");
            _db.AddParameter(cmd, "id", category.CategoryID);
            cmd.ExecuteNonQuery();
            // The @id parameter bound above is still on the command, so this second DELETE reuses
            // it for CategoryExtend.
            cmd.CommandText = "DELETE FROM CategoryExtend WHERE CategoryID = @id";
            cmd.ExecuteNonQuery();
            return true;
        }

        #endregion
        
        #region TrackerType Methods      

        /// <summary>
        /// Reads a single tracker type by ID; a missing row or a blob that fails to deserialize
        /// returns null, with the failure traced.
        /// </summary>
        public TrackerType GetTrackerTypeCache(Int64 trackerTypeID)
        {
            System.Data.Common.DbCommand cmd = _db.CreateCommand("SELECT TrackerType FROM TrackerTypeCache WHERE TrackerTypeID = @id");
            _db.AddParameter(cmd, "id", trackerTypeID);

            _reader = cmd.ExecuteReader();
            TrackerType trackertype = null;

            if (_reader.Read())
            {
                MemoryStream ms = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length);

                    ms = new MemoryStream(buffer);
                    trackertype = (TrackerType)this.trackerTypeSerializer.Deserialize(ms);

                }
                catch (Exception ex)
                {
                    trackertype = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally { if (ms != null) ms.Dispose(); }
            }
            _reader.Close();
            return trackertype;
        }

        #endregion

         #endregion

    }
}
