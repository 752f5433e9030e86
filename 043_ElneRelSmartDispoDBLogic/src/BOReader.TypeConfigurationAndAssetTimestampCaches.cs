 /*
  * Caches business objects in database tables as serialized blobs: tracker types, asset types,
  * attribute types, configurations, attribute groups, asset timestamps and service types. Each
  * cached kind has one table holding its ID, a Status, a Version and the serialized object. Insert
  * methods serialize an object into bytes and store it with those plain columns. Get methods read
  * the blob back and deserialize it with the serializer field for that kind. Every read assigns
  * the shared _reader field and closes it before returning, so calls on one instance must run one
  * after another.
  */
 using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ElneRel.SmartDispo.BusinessObjects;
using System.Data.Common;
using System.Data;
using PELLERIX.Trace;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region Cache Methods

        /// <summary>
        /// Returns the cached tracker types matching the optional filters; passing null for both
        /// reads the whole table. A row whose blob fails to read or deserialize is logged through
        /// Tracer and skipped, so the list can hold fewer items than the query returned rows.
        /// </summary>
        public List<TrackerType> GetTrackerTypeCaches(long? trackerTypeID, long? version)
        {
            List<TrackerType> trackerTypes = new List<TrackerType>();
            // The trailing space in the base query lets the "WHERE ..." text below be appended
            // straight onto it.
            DbCommand cmd = _db.CreateCommand("SELECT TrackerType, TrackerTypeID FROM TrackerTypeCache ");
            // Collects the filter conditions; it stays empty when both arguments are null, and
            // then no WHERE clause is added.
            string where = "";
            // The ID condition is always the first one, so it needs no leading AND.
            if (trackerTypeID != null)
            {
                where += "TrackerTypeID = @trackerTypeID";
                _db.AddParameter(cmd, "trackerTypeID", (long)trackerTypeID);
            }
            // The version test is strictly greater-than, so a caller passing the newest version it
            // holds gets only newer rows: version 5 matches Version 6 and up. With trackerTypeID 7
            // as well, the clause becomes "TrackerTypeID = @trackerTypeID AND Version > @version".
            if (version != null)
            {
                where += (where == "" ? "" : " AND ") + "Version > @version";
                _db.AddParameter(cmd, "version", (long)version);
            }
            if (where != "")
            {
                cmd.CommandText += "WHERE " + @where;
            }

            // ExecuteReader sits outside the try block, so a failing query throws to the caller
            // instead of returning an empty list.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    // GetBytes with a null buffer returns the field's full length, which sizes the
                    // buffer so the next call copies the whole blob in one read.
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //TrackerType
                    long id = _reader.GetInt64(1);                  //TrackerTypeID

                    stream = new MemoryStream(buffer);
                    trackerTypes.Add((TrackerType)trackerTypeSerializer.Deserialize(stream));
                }
                catch (Exception ex)
                {
                    // Logging and carrying on lets the remaining rows still load.
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            // Closing here frees the shared _reader before the next cache call assigns it again.
            _reader.Close();

            return trackerTypes;
        }
        /// <summary>
        /// Stores one tracker type as a new row. Status and Version are also written as plain
        /// columns, so reads can filter on Version without deserializing. Returns true when the
        /// insert affects at least one row. Returns false, after logging, when serialization or the
        /// insert throws, or when no row is affected. Exceptions raised while the first parameters
        /// are added, before the try block, reach the caller.
        /// </summary>
        public bool InsertTrackerTypeCache(TrackerType trackerType)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO TrackerTypeCache (TrackerTypeID,Status,Version,TrackerType) VALUES (@TrackerTypeID,@Status,@Version,@TrackerType)");
            _db.AddParameter(cmd, "TrackerTypeID", trackerType.TrackerTypeID);
            _db.AddParameter(cmd, "Status", trackerType.Status);
            _db.AddParameter(cmd, "Version", trackerType.Version);

            MemoryStream stream = new MemoryStream();
            try
            {
                // The serializer writes UTF-8 text into the memory stream through this writer, and
                // ToArray then copies the stream's bytes into the blob parameter.
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
                trackerTypeSerializer.Serialize(streamWriter, trackerType);
                _db.AddParameter(cmd, "TrackerType", stream.ToArray());

                // ExecuteNonQuery returns the number of rows written; anything above zero counts
                // as success.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                // The finally block also runs on the early "return true", so the memory stream is
                // disposed on every path.
                stream.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Deletes every cached tracker type. It returns true whatever the number of rows deleted;
        /// a database error is not caught and reaches the caller.
        /// </summary>
        public bool ClearTrackerTypeCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM TrackerTypeCache");
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Only the TrackerTypeID of the argument is used. It returns true even when no row had
        /// that ID.
        /// </summary>
        public bool DeleteTrackerTypeCache(TrackerType trackerType)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM TrackerTypeCache WHERE TrackerTypeID = @id");
            _db.AddParameter(cmd, "id", trackerType.TrackerTypeID);
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Reads one asset type by ID. It returns null both when no row matches and when the blob
        /// cannot be deserialized, which is logged, so a null result does not tell the caller which
        /// case happened. Only the first matching row is read.
        /// </summary>
        public AssetType GetAssetTypeCache(long assetTypeID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT AssetType FROM AssetTypeCache WHERE AssetTypeID = @id");
            _db.AddParameter(cmd, "id", assetTypeID);
            _reader = cmd.ExecuteReader();
            AssetType assetType = null;
            if (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    // Probes the blob length with a null buffer, then copies the blob into an
                    // array of that size.
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AssetType
                    stream = new MemoryStream(buffer);
                    assetType = (AssetType)assetTypeSerializer.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    // Setting null here means a failed read always gives null, even if the cast
                    // had already run.
                    assetType = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if(stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();
            return assetType;
        }
        public List<AssetType> GetAssetTypeCaches(long? assetTypeID, long? version)
        {
            List<AssetType> assetTypes = new List<AssetType>();
            DbCommand cmd = _db.CreateCommand("SELECT AssetType, AssetTypeID FROM AssetTypeCache ");
            string where = "";
            if (assetTypeID != null)
            {
                where += "AssetTypeID = @assetTypeID";
                _db.AddParameter(cmd, "assetTypeID", (long)assetTypeID);
            }
            // Adds AND only when the ID condition is already present; otherwise the version test
            // stands alone.
            if (version != null)
            {
                where += (where == "" ? "" : " AND ") + "Version > @version";
                _db.AddParameter(cmd, "version", (long)version);
            }
            if (where != "")
            {
                cmd.CommandText += "WHERE " + @where;
            }
            
            // A query failure throws to the caller; only per-row read and deserialization errors
            // are caught below.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AssetType
                    long id = _reader.GetInt64(1);                  //AssetTypeID

                    stream = new MemoryStream(buffer);
                    assetTypes.Add((AssetType)assetTypeSerializer.Deserialize(stream));

                }
                catch (Exception ex)
                {
                    // A bad row is logged and dropped, and the loop moves on to the next row.
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if(stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();


            return assetTypes;
        }
        /// <summary>
        /// Inserts one asset type row with its ID, Status and Version columns and the serialized
        /// blob. Returns false when serialization or the insert throws, or when no row is added.
        /// </summary>
        public bool InsertAssetTypeCache(AssetType assetType)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO AssetTypeCache (AssetTypeID,Status,Version,AssetType) VALUES (@AssetTypeID,@Status,@Version,@AssetType)");
            _db.AddParameter(cmd, "AssetTypeID", assetType.AssetTypeID);
            _db.AddParameter(cmd, "Status", assetType.Status);
            _db.AddParameter(cmd, "Version", assetType.Version);

            MemoryStream stream = new MemoryStream();
            try
            {
                // Serializes through a UTF-8 StreamWriter into the memory stream; the blob is the
                // stream's byte copy.
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
                assetTypeSerializer.Serialize(streamWriter, assetType);
                _db.AddParameter(cmd, "AssetType", stream.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                // Disposes the memory stream whether the method returns true, false or logs an
                // exception.
                stream.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Removes all asset type rows and returns true whatever the row count; errors are not
        /// caught.
        /// </summary>
        public bool ClearAssetTypeCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AssetTypeCache");
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Matches on AssetTypeID alone and returns true even when no row was deleted.
        /// </summary>
        public bool DeleteAssetTypeCache(AssetType assetType)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AssetTypeCache WHERE AssetTypeID = @id");
            _db.AddParameter(cmd, "id", assetType.AssetTypeID);
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Single attribute type lookup. A missing row and an undeserializable blob both return
        /// null; the second case is logged.
        /// </summary>
        public AttributeType GetAttributeTypeCache(long attributeTypeID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT AttributeType FROM AttributeTypeCache WHERE AttributeTypeID = @id");
            _db.AddParameter(cmd, "id", attributeTypeID);
            _reader = cmd.ExecuteReader();
            AttributeType attributeType = null;
            if (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    // The first GetBytes call, with a null buffer, only reports the length; the
                    // second fills the array.
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AttributeType
                    stream = new MemoryStream(buffer);
                    attributeType = (AttributeType)attributeTypeSerializer.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    attributeType = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();
            return attributeType;
        }
        /// <summary>
        /// Lists cached attribute types filtered by optional ID and by versions strictly above the
        /// given one. When both are null, every row is read. Rows that fail to deserialize are
        /// logged and left out.
        /// </summary>
        public List<AttributeType> GetAttributeTypeCaches(long? attributeTypeID, long? version)
        {
            List<AttributeType> attributeTypes = new List<AttributeType>();
            DbCommand cmd = _db.CreateCommand("SELECT AttributeType, AttributeTypeID FROM AttributeTypeCache ");
            string where = "";
            if (attributeTypeID != null)
            {
                where += "AttributeTypeID = @attributeTypeID";
                _db.AddParameter(cmd, "attributeTypeID", (long)attributeTypeID);
            }
            if (version != null)
            {
                where += (where == "" ? "" : " AND ") + "Version > @version";
                _db.AddParameter(cmd, "version", (long)version);
            }
            // Adds WHERE only when at least one filter was given.
            if (where != "")
            {
                cmd.CommandText += "WHERE " + @where;
            }

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AttributeType
                    long id = _reader.GetInt64(1);                  //AttributeTypeID

                    stream = new MemoryStream(buffer);
                    attributeTypes.Add((AttributeType)attributeTypeSerializer.Deserialize(stream));

                }
                catch (Exception ex)
                {
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            // Closed after the loop so the shared _reader can be reused by the next call.
            _reader.Close();


            return attributeTypes;
        }
        /// <summary>
        /// Writes one attribute type: ID, Status and Version go to their own columns and the
        /// serialized object to the blob column. Returns true only when the insert reports at least
        /// one row.
        /// </summary>
        public bool InsertAttributeTypeCache(AttributeType attributeType)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO AttributeTypeCache (AttributeTypeID,Status,Version,AttributeType) VALUES (@AttributeTypeID,@Status,@Version,@AttributeType)");
            _db.AddParameter(cmd, "AttributeTypeID", attributeType.AttributeTypeID);
            _db.AddParameter(cmd, "Status", attributeType.Status);
            _db.AddParameter(cmd, "Version", attributeType.Version);

            MemoryStream stream = new MemoryStream();
            try
            {
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
                attributeTypeSerializer.Serialize(streamWriter, attributeType);
                _db.AddParameter(cmd, "AttributeType", stream.ToArray());

                // Zero affected rows falls through to "return false" after the finally block.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                stream.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Deletes all attribute type rows; always returns true, and database errors reach the
        /// caller.
        /// </summary>
        public bool ClearAttributeTypeCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AttributeTypeCache");
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Deletes by AttributeTypeID only; true is returned even if nothing matched.
        /// </summary>
        public bool DeleteAttributeTypeCache(AttributeType attributeType)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AttributeTypeCache WHERE AttributeTypeID = @id");
            _db.AddParameter(cmd, "id", attributeType.AttributeTypeID);
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Reads one configuration by ConfigurationID. Null means either no such row or a blob that
        /// could not be deserialized, which is logged.
        /// </summary>
        public Configuration GetConfigurationCache(long configurationID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT Configuration FROM ConfigurationCache WHERE ConfigurationID = @id");
            _db.AddParameter(cmd, "id", configurationID);
            _reader = cmd.ExecuteReader();
            Configuration configuration = null;
            if (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //Configuration
                    stream = new MemoryStream(buffer);
                    configuration = (Configuration)configurationSerializer.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    configuration = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();
            return configuration;
        }
        /// <summary>
        /// Lists cached configurations. The configuration ID, when given, takes precedence over
        /// user and name. The version filter applies in every case. Rows that fail to deserialize
        /// are logged and skipped.
        /// </summary>
        public List<Configuration> GetConfigurationCaches(long? configurationID, long? userID, string name, long? version)
        {
            List<Configuration> configurations = new List<Configuration>();
            DbCommand cmd = _db.CreateCommand("SELECT Configuration, ConfigurationID FROM ConfigurationCache ");
            string where = "";
            // With an ID given, userID and name are ignored, even when they are not null.
            if (configurationID != null)
            {
                where += "ConfigurationID = @configurationID";
                _db.AddParameter(cmd, "configurationID", (long)configurationID);
            }
            else
            {
                // The user and name filters combine with AND when both are present.
                if (userID != null)
                {
                    where += (where == "" ? "" : " AND ") + "UserID = @userID";
                    _db.AddParameter(cmd, "userID", (long)userID);
                }
                // A null, empty or whitespace-only name adds no name filter. "  " therefore
                // returns configurations of every name.
                if (!string.IsNullOrWhiteSpace(name))
                {
                    where += (where == "" ? "" : " AND ") + "Name = @name";
                    _db.AddParameter(cmd, "name", name);
                }
            }

            // Appended after whichever filters came before. For example, userID 4, name "Main" and
            // version 2 give "UserID = @userID AND Name = @name AND Version > @version".
            if (version != null)
            {
                where += (where == "" ? "" : " AND ") + "Version > @version";
                _db.AddParameter(cmd, "version", (long)version);
            }
            if (where != "")
            {
                cmd.CommandText += "WHERE " + @where;
            }

            // A query error is not caught here and reaches the caller.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //Configuration
                    long id = _reader.GetInt64(1);                  //ConfigurationID

                    stream = new MemoryStream(buffer);
                    configurations.Add((Configuration)configurationSerializer.Deserialize(stream));

                }
                catch (Exception ex)
                {
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            // Releases the shared reader once all rows are read.
            _reader.Close();


            return configurations;
        }
        /// <summary>
        /// Inserts one configuration. UserID, Name, Status and Version are stored as columns next
        /// to the serialized blob, so the list read can filter on them. Returns true when at least
        /// one row is written. Returns false when serialization or the insert throws, which is
        /// logged, or when no row is written.
        /// </summary>
        public bool InsertConfigurationCache(Configuration configuration)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO ConfigurationCache (ConfigurationID,UserID,Name,Status,Version,Configuration) VALUES (@ConfigurationID,@UserID,@Name,@Status,@Version,@Configuration)");
            _db.AddParameter(cmd, "ConfigurationID", configuration.ConfigurationID);
            // The nullable UserID is unwrapped when set. Otherwise DBNull.Value is passed so the
            // column gets SQL NULL.
            if (configuration.UserID != null)
            {
                _db.AddParameter(cmd, "UserID", (long)configuration.UserID);
            }
            else
            {
                _db.AddParameter(cmd, "UserID", DBNull.Value);
            }
            _db.AddParameter(cmd, "Name", configuration.Name);
            _db.AddParameter(cmd, "Status", configuration.Status);
            _db.AddParameter(cmd, "Version", configuration.Version);

            MemoryStream stream = new MemoryStream();
            try
            {
                // The configuration is written as UTF-8 text into the memory stream, whose bytes
                // become the blob parameter.
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
                configurationSerializer.Serialize(streamWriter, configuration);
                _db.AddParameter(cmd, "Configuration", stream.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                stream.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Clears every configuration row and returns true regardless of how many rows existed.
        /// </summary>
        public bool ClearConfigurationCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM ConfigurationCache");
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Deletes the row with the argument's ConfigurationID and returns true even when none
        /// matched.
        /// </summary>
        public bool DeleteConfigurationCache(Configuration configuration)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM ConfigurationCache WHERE ConfigurationID = @id");
            _db.AddParameter(cmd, "id", configuration.ConfigurationID);
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Loads one attribute group by ID. It returns null when no row matches or when the blob
        /// cannot be deserialized, after logging the error.
        /// </summary>
        public AttributeGroup GetAttributeGroupCache(long attributeGroupID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT AttributeGroup FROM AttributeGroupCache WHERE AttributeGroupID = @id");
            _db.AddParameter(cmd, "id", attributeGroupID);
            _reader = cmd.ExecuteReader();
            AttributeGroup attributeGroup = null;
            if (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    // The length probe uses a null buffer; the second GetBytes copies that many
                    // bytes from offset 0.
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AttributeGroup
                    stream = new MemoryStream(buffer);
                    attributeGroup = (AttributeGroup)attributeGroupSerializer.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    attributeGroup = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();
            return attributeGroup;
        }
        public List<AttributeGroup> GetAttributeGroupCaches(long? attributeGroupID, long? version)
        {
            List<AttributeGroup> attributeGroups = new List<AttributeGroup>();
            DbCommand cmd = _db.CreateCommand("SELECT AttributeGroup, AttributeGroupID FROM AttributeGroupCache ");
            string where = "";
            if (attributeGroupID != null)
            {
                where += "AttributeGroupID = @attributeGroupID";
                _db.AddParameter(cmd, "attributeGroupID", (long)attributeGroupID);
            }
            if (version != null)
            {
                where += (where == "" ? "" : " AND ") + "Version > @version";
                _db.AddParameter(cmd, "version", (long)version);
            }
            if (where != "")
            {
                cmd.CommandText += "WHERE " + @where;
            }

            // Failures from the query itself are not caught and reach the caller.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AttributeGroup
                    long id = _reader.GetInt64(1);                  //AttributeGroupID

                    stream = new MemoryStream(buffer);
                    attributeGroups.Add((AttributeGroup)attributeGroupSerializer.Deserialize(stream));

                }
                catch (Exception ex)
                {
                    // A row that cannot be read or deserialized is logged and omitted from the
                    // result.
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();


            return attributeGroups;
        }
        /// <summary>
        /// Inserts one attribute group row. It returns false when serialization or the insert
        /// throws, or when no row is affected.
        /// </summary>
        public bool InsertAttributeGroupCache(AttributeGroup attributeGroup)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO AttributeGroupCache (AttributeGroupID,Status,Version,AttributeGroup) VALUES (@AttributeGroupID,@Status,@Version,@AttributeGroup)");
            _db.AddParameter(cmd, "AttributeGroupID", attributeGroup.AttributeGroupID);
            _db.AddParameter(cmd, "Status", attributeGroup.Status);
            _db.AddParameter(cmd, "Version", attributeGroup.Version);

            MemoryStream stream = new MemoryStream();
            try
            {
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
                attributeGroupSerializer.Serialize(streamWriter, attributeGroup);
                // The blob is taken from the memory stream after serialization through the UTF-8
                // writer.
                _db.AddParameter(cmd, "AttributeGroup", stream.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                stream.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Deletes all attribute group rows; the result is always true.
        /// </summary>
        public bool ClearAttributeGroupCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AttributeGroupCache");
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Keyed on AttributeGroupID only; returns true even if no row was removed.
        /// </summary>
        public bool DeleteAttributeGroupCache(AttributeGroup attributeGroup)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AttributeGroupCache WHERE AttributeGroupID = @id");
            _db.AddParameter(cmd, "id", attributeGroup.AttributeGroupID);
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Reads one asset timestamp by its own ID, not by asset ID. Null covers both a missing row
        /// and a failed deserialization.
        /// </summary>
        public AssetTimestamp GetAssetTimestampCache(long assetTimestampID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT AssetTimestamp FROM AssetTimestampCache WHERE AssetTimestampID = @id");
            _db.AddParameter(cmd, "id", assetTimestampID);
            _reader = cmd.ExecuteReader();
            AssetTimestamp assetTimestamp = null;
            if (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    // Sizes the buffer from the blob length before copying the blob.
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AssetTimestamp
                    stream = new MemoryStream(buffer);
                    assetTimestamp = (AssetTimestamp)assetTimestampSerializer.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    assetTimestamp = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();
            return assetTimestamp;
        }
        /// <summary>
        /// Lists cached asset timestamps. The timestamp ID wins over the asset ID list. A null or
        /// empty list adds no asset filter, so all rows are returned, subject only to the version
        /// filter.
        /// </summary>
        public List<AssetTimestamp> GetAssetTimestampCaches(long? assetTimestampID, List<long> assetIDs, long? version)
        {
            List<AssetTimestamp> assetTimestamps = new List<AssetTimestamp>();
            DbCommand cmd = _db.CreateCommand("SELECT AssetTimestamp, AssetTimestampID FROM AssetTimestampCache ");
            string where = "";
            if (assetTimestampID != null)
            {
                where += "AssetTimestampID = @assetTimestampID";
                _db.AddParameter(cmd, "assetTimestampID", (long)assetTimestampID);
            }
            else if (assetIDs != null && assetIDs.Count > 0)
            {
                // The long IDs are joined as text, not parameters: [3, 8] becomes "3,8" and the
                // condition "AssetID IN (3,8)".
                string inClause = String.Join(",", assetIDs);
                where += "AssetID IN (" + inClause + ")";
            }
            // The version condition follows either the ID or the IN condition. For example, [3, 8]
            // with version 1 gives "AssetID IN (3,8) AND Version > @version".
            if (version != null)
            {
                where += (where == "" ? "" : " AND ") + "Version > @version";
                _db.AddParameter(cmd, "version", (long)version);
            }
            if (where != "")
            {
                cmd.CommandText += "WHERE " + @where;
            }

            // A query error propagates; errors on single rows are handled inside the loop.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //AssetTimestamp
                    long id = _reader.GetInt64(1);                  //AssetTimestampID

                    stream = new MemoryStream(buffer);
                    assetTimestamps.Add((AssetTimestamp)assetTimestampSerializer.Deserialize(stream));

                }
                catch (Exception ex)
                {
                    // The failing row is logged and skipped, and reading continues.
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            _reader.Close();


            return assetTimestamps;
        }
        /// <summary>
        /// Inserts one asset timestamp, storing AssetID as its own column so the list read can
        /// filter by asset. Returns true when at least one row is written, and false on a logged
        /// exception or when no row is written.
        /// </summary>
        public bool InsertAssetTimestampCache(AssetTimestamp assetTimestamp)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO AssetTimestampCache (AssetTimestampID,AssetID,Status,Version,AssetTimestamp) VALUES (@AssetTimestampID,@AssetID,@Status,@Version,@AssetTimestamp)");
            _db.AddParameter(cmd, "AssetTimestampID", assetTimestamp.AssetTimestampID);
            _db.AddParameter(cmd, "AssetID", assetTimestamp.AssetID);
            _db.AddParameter(cmd, "Status", assetTimestamp.Status);
            _db.AddParameter(cmd, "Version", assetTimestamp.Version);

            MemoryStream stream = new MemoryStream();
            try
            {
                // Serializes into the memory stream as UTF-8 through the writer; ToArray yields
                // the blob bytes.
                StreamWriter streamWriter = new StreamWriter(stream, Encoding.UTF8);
                assetTimestampSerializer.Serialize(streamWriter, assetTimestamp);
                _db.AddParameter(cmd, "AssetTimestamp", stream.ToArray());

                if (cmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Tracer.Error(ex.Message, ex.StackTrace);
            }
            finally
            {
                stream.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Empties the asset timestamp table and returns true regardless of the row count.
        /// </summary>
        public bool ClearAssetTimestampCaches()
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AssetTimestampCache");
            cmd.ExecuteNonQuery();
            return true;
        }
        /// <summary>
        /// Deletes by AssetTimestampID, not by AssetID, and returns true even when no row matched.
        /// </summary>
        public bool DeleteAssetTimestampCache(AssetTimestamp assetTimestamp)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM AssetTimestampCache WHERE AssetTimestampID = @id");
            _db.AddParameter(cmd, "id", assetTimestamp.AssetTimestampID);
            cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Reads one service type by ID and deserializes it with serviceTypeSerializer. Returns
        /// null when no row matches or when deserialization fails, which is logged.
        /// </summary>
        public ServiceType GetServiceTypeCache(long serviceTypeID)
        {
            DbCommand cmd = _db.CreateCommand("SELECT ServiceType FROM ServiceTypeCache WHERE ServiceTypeID = @id");
            _db.AddParameter(cmd, "id", serviceTypeID);
            _reader = cmd.ExecuteReader();
            ServiceType serviceType = null;
            if (_reader.Read())
            {
                MemoryStream stream = null;
                try
                {
                    long length = _reader.GetBytes(0, 0, null, 0, 0);
                    byte[] buffer = new byte[length];
                    _reader.GetBytes(0, 0, buffer, 0, (int)length); //ServiceType
                    stream = new MemoryStream(buffer);
                    serviceType = (ServiceType)serviceTypeSerializer.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    serviceType = null;
                    Tracer.Error(ex.Message, ex.StackTrace);
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            // Closing the shared reader before returning leaves it free for the next cache call.
            _reader.Close();
            return serviceType;
        }

        #endregion
    }
}
