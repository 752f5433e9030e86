/*
 * Maps inventory items, their links to tracker timestamps, inventory users and inventory tracker
 * types between database rows and business objects. Read methods build a DbCommand, run it into
 * the shared _reader field, turn each row into an object with a load helper that reads columns by
 * position from a given offset, and then close the reader. Because every read goes through that
 * one field, a load helper only sees the result set of the method currently reading. Insert
 * methods send the primary key only when Database.IsCacheDB is set; otherwise they fetch the
 * generated identity after a successful insert and write it back through the ref argument. Items
 * with nested timestamps are built either from one joined, ordered result set or from several
 * DataTables joined in memory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// Reader für BOs.
    /// </summary>
    public partial class BOReader : IDisposable
    {
        //------------------------------------------------------------------------
        /// <summary>
        /// Inventory_Item_Timestamp
        /// </summary>

        private InventoryItem_Timestamp loadInventoryItem_Timestamp(int offset)
        {
            // Reads the current row of _reader by position. It expects the three link columns from
            // offset to offset+2, then Timestamp, CreatedBy, Amount, LocationID and the note text,
            // which is the order the SELECTs in GetInventoryItem_Timestamps and GetInventoryItems
            // produce. The offset parameter lets GetInventoryItems call it with 9, after the nine
            // item columns of the same row.
            InventoryItem_Timestamp bo = new InventoryItem_Timestamp();

            // InventoryItem_Timestamp
            bo.InventoryItem_TimestampID = _reader.GetInt64(offset);
            bo.InventoryItemID = _reader.GetInt64(offset + 1);
            bo.TrackerTimestampID = _reader.GetInt64(offset + 2);

            // TrackerTimstamp
            bo.Timestamp = _reader.GetDateTimeUTC(offset + 3);
            bo.CreatedBy = _reader.GetInt64(offset + 4);
            // A NULL Amount becomes 1 here, while GetInventoryItemsWithTimestamps uses 0 for the
            // same case.
            if (!_reader.IsDBNull(offset + 5))
                bo.Amount = _reader.GetInt32(offset + 5);
            else
                bo.Amount = 1;
            // With a NULL LocationID the property keeps whatever default the object was created
            // with.
            if (!_reader.IsDBNull(offset + 6))
                bo.LocationID = _reader.GetInt64(offset + 6);
            // This column is either the joined note attribute text or the empty literal; it is
            // also NULL when the LEFT JOIN found no note row, and then it becomes an empty string.
            if (!_reader.IsDBNull(offset + 7))
                bo.Comment = _reader.GetString(offset + 7);
            else
                bo.Comment = "";

            return bo;
        }
    
        /// <summary>
        /// Einträge auslesen
        /// </summary>
        public List<InventoryItem_Timestamp> GetInventoryItem_Timestamps(long inventoryItemID)
        {
            // AttributeType für Notiz
            AttributeType typeNote = GetAttributeType(EntityTypes.etTrackerTimestamp, "INVENTORYNOTE");

            // The result of the INVENTORYNOTE lookup above decides the query shape; both branches
            // emit exactly one column at position 7, so loadInventoryItem_Timestamp reads the same
            // layout either way.
            List<InventoryItem_Timestamp> bos = new List<InventoryItem_Timestamp>();

            // The SQL is built by appending to CommandText, so each fragment below carries its own
            // leading or trailing space.
            DbCommand cmd = _db.CreateCommand();
            cmd.CommandText += "SELECT " + CombColumns(InventoryItem_Timestamp.Columns, "it");
            cmd.CommandText += ",tt.Timestamp,tt.CreatedBy,tt.Amount,tt.LocationID";
            // Notiz
            if(typeNote != null)
                cmd.CommandText += ",at1.TextAttribute ";
            else
                cmd.CommandText += ",'' as TextAttribute ";
            
            cmd.CommandText += "FROM " + InventoryItem_Timestamp.TableName + " it ";
            cmd.CommandText += "LEFT JOIN " + TrackerTimestamp.TableName + " tt ON tt.TrackerTimestampID = it.TrackerTimestampID ";
            // The attribute type id is an integer from the looked-up AttributeType and is put into
            // the SQL as a literal; only the inventory item id travels as a parameter.
            if (typeNote != null)
                cmd.CommandText += "LEFT JOIN Attribute at1 ON at1.EntityType = 8 AND " + // 8 = TrackerTimestamp
                    "at1.EntityID = tt.TrackerTimestampID AND AttributeTypeID = " + typeNote.AttributeTypeID.ToString() + " ";
            cmd.CommandText += " WHERE it.InventoryItemID = @id";

            _db.AddParameter(cmd, "id", inventoryItemID);

            // The reader is stored in the shared field because loadInventoryItem_Timestamp reads
            // from _reader and not from a local.
            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                bos.Add(loadInventoryItem_Timestamp(0));
            }
            _reader.Close();

            return bos;
        }

        /// <summary>
        /// Einfügen
        /// </summary>
        public bool InsertInventoryItem_Timestamp(ref InventoryItem_Timestamp f)
        {
            // BuildInsert receives the primary key name, and the parameters added below use the
            // column names, so every name in InventoryItem_Timestamp.Columns that BuildInsert uses
            // must get a parameter here.
            DbCommand cmd = _db.CreateCommand(BuildInsert(InventoryItem_Timestamp.TableName, InventoryItem_Timestamp.PrimaryKey, InventoryItem_Timestamp.Columns));

            // Cache-DB-Reader arbeiten nicht mit Autoincrement
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "InventoryItem_TimestampID", f.InventoryItem_TimestampID);
            
            _db.AddParameter(cmd, "InventoryItemID", f.InventoryItemID);
            _db.AddParameter(cmd, "TrackerTimestampID", f.TrackerTimestampID);
            
            if (cmd.ExecuteNonQuery() > 0)
            {
                // Outside the cache database the key is generated by the database, so it is read
                // back after the insert and stored into the caller's object through the ref
                // parameter.
                if (!Database.IsCacheDB)
                {
                    f.InventoryItem_TimestampID = _db.getIdentity(cmd, InventoryItem_Timestamp.PrimaryKey, InventoryItem_Timestamp.TableName);
                }
                return true;
            }
            return false;
        }    
    
        /// <summary>
        /// Datensatz aktualisieren
        /// </summary>
        public bool UpdateInventoryItem_Timestamp(ref InventoryItem_Timestamp f)
        {
            // The "id" parameter supplies the primary key used by BuildUpdate; the other
            // parameters are the column values.
            DbCommand cmd = _db.CreateCommand(BuildUpdate(InventoryItem_Timestamp.TableName, InventoryItem_Timestamp.PrimaryKey, InventoryItem_Timestamp.Columns));

            _db.AddParameter(cmd, "InventoryItemID", f.InventoryItemID);
            _db.AddParameter(cmd, "TrackerTimestampID", f.TrackerTimestampID);
            // The method returns true only if at least one row matched this key.
            _db.AddParameter(cmd, "id", f.InventoryItem_TimestampID);
            
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Datensatz löschen
        /// </summary>
        public void DeleteInventoryItem_Timestamp(long id)
        {
            // Removes a single link row by key; the number of affected rows is not checked, so a
            // missing id passes silently.
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + InventoryItem_Timestamp.TableName + " WHERE " + InventoryItem_Timestamp.PrimaryKey + " = @id");

            _db.AddParameter(cmd, "id", id);

            cmd.ExecuteNonQuery();
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// Inventory_Item
        /// </summary>

        private InventoryItem loadInventoryItem(int offset)
        {
            // Reads nine item columns from offset to offset+8 in the order of
            // InventoryItem.Columns. The three manual-count fields are nullable and stay unset on
            // NULL, while Comment at offset+8 is read with no NULL check.
            InventoryItem bo = new InventoryItem();
            bo.InventoryItemID = _reader.GetInt64(offset);
            bo.InventoryID = _reader.GetInt64(offset + 1);
            bo.AssetID = _reader.GetInt64(offset + 2);
            bo.ItemState = _reader.GetInt32(offset + 3);
            bo.StartAmount = _reader.GetInt32(offset + 4);
            if (!_reader.IsDBNull(offset + 5))
                bo.ManualCount = _reader.GetInt32(offset + 5);
            if (!_reader.IsDBNull(offset + 6))
                bo.ManualCountBy = _reader.GetInt64(offset + 6);
            if (!_reader.IsDBNull(offset + 7))
                bo.ManualCountAt = _reader.GetDateTimeUTC(offset + 7);
            bo.Comment = _reader.GetString(offset + 8);
            return bo;
        }
    
        /// <summary>
        /// Timestamps auslesen
        /// </summary>
        public List<InventoryItem> GetInventoryItems(long inventoryID)
        {
            // AttributeType für Notiz
            AttributeType typeNote = GetAttributeType(EntityTypes.etTrackerTimestamp, "INVENTORYNOTE");

            // Produces a single row per item and link: nine item columns, three link columns from
            // index 9, then the four tracker timestamp fields and the note column, which is
            // seventeen in total.
            List<InventoryItem> bos = new List<InventoryItem>();

            DbCommand cmd = _db.CreateCommand();
            cmd.CommandText += "SELECT " + CombColumns(InventoryItem.Columns, "i") + "," + CombColumns(InventoryItem_Timestamp.Columns, "it");
            cmd.CommandText += ",tt.Timestamp,tt.CreatedBy,tt.Amount,tt.LocationID";
            // Notiz
            if (typeNote != null)
                cmd.CommandText += ",at1.TextAttribute ";
            else
                cmd.CommandText += ",'' as TextAttribute ";

            cmd.CommandText += "FROM " + InventoryItem.TableName + " i ";
            // The LEFT JOIN keeps items that have no link rows; their link columns from index 9
            // onward come back as NULL.
            cmd.CommandText += "LEFT JOIN " + InventoryItem_Timestamp.TableName + " it ON it.InventoryItemID = i.InventoryItemID ";
            cmd.CommandText += "LEFT JOIN " + TrackerTimestamp.TableName + " tt ON tt.TrackerTimestampID = it.TrackerTimestampID ";
            if (typeNote != null)
                cmd.CommandText += "LEFT JOIN Attribute at1 ON at1.EntityType = 8 AND " + // 8 = TrackerTimestamp
                    "at1.EntityID = tt.TrackerTimestampID AND AttributeTypeID = " + typeNote.AttributeTypeID.ToString() + " ";
            cmd.CommandText += "WHERE i.InventoryID = @id ";
            // The ordering is required by the grouping loop below, which merges only consecutive
            // rows with the same item id; unordered rows could produce several objects for one
            // item.
            cmd.CommandText += "ORDER BY i.InventoryItemID";

            _db.AddParameter(cmd, "id", inventoryID);

            _reader = cmd.ExecuteReader();

            InventoryItem nextBO = null;
            while (_reader.Read())
            {
                // Column 0 is the item id. For rows with ids 5, 5 and 7, the first row creates
                // item 5 and adds its timestamp, the second adds another timestamp to it, and the
                // third stores item 5 and starts item 7.
                long id = _reader.GetInt64(0);
                if (nextBO != null && nextBO.InventoryItemID != id)
                {
                    bos.Add(nextBO);
                    nextBO = null;
                }

                if (nextBO == null)
                {
                    nextBO = loadInventoryItem(0);
                }
                // Column 9 is the link row's primary key; it is NULL only for an item without
                // links, which is then kept with no timestamps added.
                if (!_reader.IsDBNull(9))
                {
                    InventoryItem_Timestamp its = loadInventoryItem_Timestamp(9);
                    nextBO.Timestamps.Add(its);
                }
            }

            // The last item is still held in nextBO when the loop ends and is added here; with no
            // rows at all nothing is added.
            if (nextBO != null)
            {
                bos.Add(nextBO);
            }
            _reader.Close();

            return bos;
        }

        /// <summary>
        /// Anzahl der Einträge auslesen
        /// </summary>
        public int GetInventoryItemCount(long inventoryID)
        {
            // Counts item rows of one inventory without loading them.
            DbCommand cmd = _db.CreateCommand("SELECT COUNT(*) FROM " + InventoryItem.TableName + " WHERE InventoryID = @id");
            _db.AddParameter(cmd, "id", inventoryID);

            _reader = cmd.ExecuteReader();
            int i = 0;
            if (_reader.Read())
            {
                // The count is read as a decimal and converted, so this code relies on the
                // provider returning COUNT(*) as a decimal-compatible value; if no row is read the
                // result stays 0.
                i = Convert.ToInt32(_reader.GetDecimal(0));
            }
            _reader.Close();

            return i;
        }

        /// <summary>
        /// Eintrag auslesen
        /// </summary>
        public InventoryItem GetInventoryItem(long inventoryID, long assetID)
        {
            // Returns null when the inventory has no item for this asset; if several rows match,
            // only the first row read is returned.
            InventoryItem bo = null;
            DbCommand cmd = _db.CreateCommand(BuildSelect(InventoryItem.TableName, InventoryItem.Columns) + " WHERE InventoryID = @id AND AssetID = @assetID");
            _db.AddParameter(cmd, "id", inventoryID);
            _db.AddParameter(cmd, "assetID", assetID);

            _reader = cmd.ExecuteReader();

            if (_reader.Read())
            {
                bo = loadInventoryItem(0);
            }
            _reader.Close();

            return bo;
        }

        /// <summary>
        /// Einträge auslesen
        /// </summary>
        public List<InventoryItem> GetInventoryItemsWithTimestamps(long inventoryID)
        {
            // AttributeType für Notiz
            AttributeType typeNote = GetAttributeType(EntityTypes.etTrackerTimestamp, "INVENTORYNOTE");

            // Loads five separate result sets into DataTables and links them in memory with
            // DataTable.Select instead of one large join. The tables are declared outside the try
            // so the finally block can dispose those that were created.
            List<InventoryItem> bos = new List<InventoryItem>();
            DataTable tabII = null;
            DataTable tabIIT = null;
            DataTable tabTT = null;
            DataTable tabAttr = null;
            DataTable tabDoc = null;
            try
            {
                // InventoryItems auslesen
                tabII = GetTable(InventoryItem.TableName, InventoryItem.Columns, "InventoryID = " + inventoryID.ToString());
                // An empty inventory returns the empty list at once; the finally block still
                // disposes tabII.
                if (tabII.Rows.Count == 0)
                    return bos;

                // InventoryItem_Timestamps auslesen
                tabIIT = GetTable(InventoryItem_Timestamp.TableName, InventoryItem_Timestamp.Columns, "InventoryItemID IN (SELECT InventoryItemID FROM InventoryItem WHERE InventoryID = " + inventoryID.ToString() + ")");

                // TrackerTimestamps auslesen
                string where = "Status <> " + (int)StatusValues.svDeleted +
                    " AND TrackerTimestampID IN (SELECT TrackerTimestampID FROM InventoryItem_Timestamp WHERE InventoryItemID IN (SELECT InventoryItemID FROM InventoryItem WHERE InventoryID = " + inventoryID.ToString() + ")) ";
                // The filter on this table excludes tracker timestamps with status svDeleted, so a
                // link to a deleted timestamp finds no match when the objects are assembled below.
                tabTT = GetTable(TrackerTimestamp.TableName, TrackerTimestamp.Columns, where);

                // Notizen auslesen
                string ids = "";
                // Builds a comma-separated id list from the loaded tracker timestamps, for example
                // "11,12,15", which is used by both the attribute and the document query.
                foreach (DataRow row in tabTT.Rows)
                {
                    ids += (ids != "" ? "," : "") + ((long)row["TrackerTimestampID"]).ToString();
                }
                // When ids is empty the EntityID condition is left off, and only the EntityType =
                // 8 filter applies.
                tabAttr = GetTable(Attribute.TableName, Attribute.Columns, "EntityType = 8" + (ids != "" ? " AND EntityID IN (" + ids + ")" : ""));

                // Dokumente auslesen
                tabDoc = new DataTable();
                // Documents are joined with their file references in SQL, so each row of tabDoc
                // holds the columns of both objects.
                DbCommand cmd = _db.CreateCommand();
                cmd.CommandText = "SELECT " + CombColumns(Document.Columns, "d") + "," + CombColumns(FileReference.Columns, "f") + " FROM " + Document.TableName + " d LEFT JOIN " + FileReference.TableName + " f ON d.FileReferenceID = f.FileReferenceID WHERE d.EntityType = 8";
                if (ids != "")
                    cmd.CommandText += " AND EntityID IN (" + ids + ")";

                _reader = cmd.ExecuteReader();
                // DataTable.Load reads the whole result set, so the reader can be closed right
                // after and no reader from this method stays open during assembly.
                tabDoc.Load(_reader);
                _reader.Close();

                // Daten zusammen
                foreach (DataRow rowII in tabII.Rows)
                {
                    // Each object is filled column by column through SetProperty, which receives
                    // the column name and the raw cell value.
                    InventoryItem oIt = new InventoryItem();
                    foreach (string col in InventoryItem.Columns)
                    {
                        if (rowII[col] != null)
                            SetProperty(oIt, col, rowII[col]);
                    }

                    // Select filters the link rows in memory by the numeric item id, so each item
                    // only gets its own link rows.
                    foreach (DataRow rowIIT in tabIIT.Select("InventoryItemID = " + oIt.InventoryItemID.ToString()))
                    {
                        InventoryItem_Timestamp oTt = new InventoryItem_Timestamp();
                        foreach (string col in InventoryItem_Timestamp.Columns)
                        {
                            if (rowIIT[col] != null)
                                SetProperty(oTt, col, rowIIT[col]);
                        }

                        // The tracker timestamp filter uses its primary key, so at most one row is
                        // expected; none is found when the timestamp was excluded as deleted.
                        foreach (DataRow rowTT in tabTT.Select("TrackerTimestampID = " + oTt.TrackerTimestampID.ToString()))
                        {
                            TrackerTimestamp tsT = new TrackerTimestamp();
                            foreach (string col in TrackerTimestamp.Columns)
                            {
                                if (rowTT[col] != null)
                                    SetProperty(tsT, col, rowTT[col]);
                            }

                            // Dokumente
                            foreach (DataRow rowDoc in tabDoc.Select("EntityID = " + tsT.TrackerTimestampID.ToString()))
                            {
                                // tabDoc only holds rows with EntityType 8, so matching on
                                // EntityID alone is enough to find this timestamp's documents.
                                Document doc = new Document();
                                foreach (string col in Document.Columns)
                                {
                                    if (rowDoc[col] != null)
                                        SetProperty(doc, col, rowDoc[col]);
                                }
                                // The file reference is filled from the same joined row; a
                                // document without a file reference yields a FileReference whose
                                // columns hold the NULL cells of the LEFT JOIN.
                                FileReference oFile = new FileReference();
                                foreach (string col in FileReference.Columns)
                                {
                                    if (rowDoc[col] != null)
                                        SetProperty(oFile, col, rowDoc[col]);
                                }
                                doc.FileReference = oFile;
                                tsT.Documents.Add(doc);
                            }

                            // Attribute
                            foreach (DataRow rowAt in tabAttr.Select("EntityID = " + tsT.TrackerTimestampID.ToString()))
                            {
                                // By this point all result sets are loaded and their readers
                                // closed, so the GetFileReference call below can run its own query
                                // for attributes that point to a file reference.
                                Attribute at = new Attribute();
                                foreach (string col in Attribute.Columns)
                                {
                                    if (rowAt[col] != null)
                                        SetProperty(at, col, rowAt[col]);
                                }
                                // Wenn es eine Datei als attribut ist
                                if (at.EntityTypeAttribute.HasValue)
                                    if (at.EntityTypeAttribute.Value == EntityTypes.etFileReference)
                                        if (at.EntityIDAttribute.HasValue)
                                            at.FileReference = GetFileReference(at.EntityIDAttribute.Value);
                                tsT.Attributes.Add(at);
                            }

                            // Timestamp
                            oTt.TrackerTimestamp = tsT;
                            // Copies the tracker timestamp values onto the link object, mapping a
                            // missing Amount or LocationID to 0.
                            oTt.Amount = tsT.Amount.HasValue ? tsT.Amount.Value : 0;
                            oTt.Timestamp = tsT.Timestamp;
                            oTt.CreatedBy = tsT.CreatedBy;
                            oTt.LocationID = tsT.LocationID.HasValue ? tsT.LocationID.Value : 0;

                            // Notiz
                            if (typeNote != null)
                            {
                                // The note text is taken from the attribute of the INVENTORYNOTE
                                // type; without such an attribute Comment is not assigned here.
                                Attribute attNote = tsT.GetAttributeLow(typeNote.AttributeTypeID);
                                if (attNote != null)
                                {
                                    oTt.Comment = attNote.TextAttribute;
                                }
                            }
                        }
                        // The link object is added even when no tracker timestamp row matched, and
                        // then TrackerTimestamp and the copied fields stay at their defaults.
                        oIt.Timestamps.Add(oTt);
                    }

                    bos.Add(oIt);
                }

            }
            finally
            {
                // Runs on the early return, on exceptions and on normal completion, and disposes
                // only the tables that were created.
                if (tabII != null)
                    tabII.Dispose();
                if (tabIIT != null)
                    tabIIT.Dispose();
                if (tabTT != null)
                    tabTT.Dispose();
                if (tabAttr != null)
                    tabAttr.Dispose();
                if (tabDoc != null)
                    tabDoc.Dispose();
            }
            return bos;
        }

        /// <summary>
        /// Einfügen
        /// </summary>
        public bool InsertInventoryItem(ref InventoryItem f)
        {
            // Same key handling as the other inserts: the key is passed explicitly only for the
            // cache database and read back otherwise.
            DbCommand cmd = _db.CreateCommand(BuildInsert(InventoryItem.TableName, InventoryItem.PrimaryKey, InventoryItem.Columns));

            // Cache-DB-Reader arbeiten nicht mit Autoincrement
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "InventoryItemID", f.InventoryItemID);
            
            _db.AddParameter(cmd, "InventoryID", f.InventoryID);
            _db.AddParameter(cmd, "AssetID", f.AssetID);
            _db.AddParameter(cmd, "ItemState", f.ItemState);
            _db.AddParameter(cmd, "StartAmount", f.StartAmount);

            // The three nullable manual-count values are written as DBNull.Value when unset, so
            // the database stores NULL instead of a default.
            if (f.ManualCount != null)
                _db.AddParameter(cmd, "ManualCount", f.ManualCount);
            else
                _db.AddParameter(cmd, "ManualCount", DBNull.Value);

            if (f.ManualCountBy != null)
                _db.AddParameter(cmd, "ManualCountBy", f.ManualCountBy);
            else
                _db.AddParameter(cmd, "ManualCountBy", DBNull.Value);

            if (f.ManualCountAt != null)
                _db.AddParameter(cmd, "ManualCountAt", f.ManualCountAt);
            else
                _db.AddParameter(cmd, "ManualCountAt", DBNull.Value);

            // A null Comment is stored as an empty string, which matches loadInventoryItem reading
            // Comment without a NULL check.
            _db.AddParameter(cmd, "Comment", f.Comment != null ? f.Comment : "");
         
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    f.InventoryItemID = _db.getIdentity(cmd, InventoryItem.PrimaryKey, InventoryItem.TableName);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Datensatz aktualisieren
        /// </summary>
        public bool UpdateInventoryItem(ref InventoryItem f)
        {
            // Writes the same column values as InventoryItem_Timestamp inserts do, with the same
            // NULL mapping, and the "id" parameter selects the row to update.
            DbCommand cmd = _db.CreateCommand(BuildUpdate(InventoryItem.TableName, InventoryItem.PrimaryKey, InventoryItem.Columns));

            _db.AddParameter(cmd, "InventoryID", f.InventoryID);
            _db.AddParameter(cmd, "AssetID", f.AssetID);
            _db.AddParameter(cmd, "ItemState", f.ItemState);
            _db.AddParameter(cmd, "StartAmount", f.StartAmount);

            if (f.ManualCount != null)
                _db.AddParameter(cmd, "ManualCount", f.ManualCount);
            else
                _db.AddParameter(cmd, "ManualCount", DBNull.Value);

            if (f.ManualCountBy != null)
                _db.AddParameter(cmd, "ManualCountBy", f.ManualCountBy);
            else
                _db.AddParameter(cmd, "ManualCountBy", DBNull.Value);

            if (f.ManualCountAt != null)
                _db.AddParameter(cmd, "ManualCountAt", f.ManualCountAt);
            else
                _db.AddParameter(cmd, "ManualCountAt", DBNull.Value);

            _db.AddParameter(cmd, "Comment", f.Comment != null ? f.Comment : "");

            // The key is added last; the method returns false when no row has this
            // InventoryItemID.
            _db.AddParameter(cmd, "id", f.InventoryItemID);

            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Datensatz löschen
        /// </summary>
        public void DeleteInventoryItem(long id)
        {
            // Deletes only the item row; link rows in InventoryItem_Timestamp that point to it are
            // not touched here.
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + InventoryItem.TableName + " WHERE " + InventoryItem.PrimaryKey + " = @id");

            _db.AddParameter(cmd, "id", id);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Datensätze löschen
        /// </summary>
        public void DeleteInventoryItemByInventoryID(long id)
        {
            // Erst Timestamps löschen
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + InventoryItem_Timestamp.TableName + " WHERE InventoryItemID IN (SELECT InventoryItemID FROM InventoryItem WHERE InventoryID = @id)");

            // The first command removes the link rows of all items in the inventory while those
            // items still exist, because its subquery finds them through InventoryItem.
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();

            // Dann Items löschen
            cmd = _db.CreateCommand("DELETE FROM " + InventoryItem.TableName + " WHERE InventoryID = @id");
            
            // The new command needs the id parameter again, since parameters belong to the command
            // they were added to.
            _db.AddParameter(cmd, "id", id);

            cmd.ExecuteNonQuery();
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// Inventory_Users
        /// </summary>

        private Inventory_Users loadInventory_Users(int offset)
        {
            // Reads the five Inventory_Users columns by position in the order of
            // Inventory_Users.Columns; none of them are checked for NULL.
            return new Inventory_Users
            {
                Inventory_UsersID = _reader.GetInt64(offset),
                InventoryID = _reader.GetInt64(offset + 1),
                Sort = _reader.GetInt32(offset + 2),
                EntityID = _reader.GetInt64(offset + 3),
                EntityType = _reader.GetInt32(offset + 4)
            };
        }
        
        /// <summary>
        /// Benutzer auslesen
        /// </summary>
        public List<Inventory_Users> GetInventory_Users(long inventoryID)
        {
            List<Inventory_Users> bos = new List<Inventory_Users>();

            DbCommand cmd = _db.CreateCommand();
            // The alias argument is null because this query has no join; the rows are ordered by
            // Sort so the list keeps the stored order.
            cmd.CommandText += "SELECT " + CombColumns(Inventory_Users.Columns, null) + " FROM " + Inventory_Users.TableName + " WHERE InventoryID = @id ";
            cmd.CommandText += "ORDER BY Sort";

            _db.AddParameter(cmd, "id", inventoryID);

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                bos.Add(loadInventory_Users(0));
            }
            _reader.Close();

            return bos;
        }

        /// <summary>
        /// Einfügen
        /// </summary>
        public bool InsertInventory_Users(ref Inventory_Users f)
        {
            // The key parameter is added only for the cache database, and otherwise the generated
            // identity is read back after the insert.
            DbCommand cmd = _db.CreateCommand(BuildInsert(Inventory_Users.TableName, Inventory_Users.PrimaryKey, Inventory_Users.Columns));

            // Cache-DB-Reader arbeiten nicht mit Autoincrement
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "Inventory_UsersID", f.Inventory_UsersID);
            _db.AddParameter(cmd, "InventoryID", f.InventoryID);
            _db.AddParameter(cmd, "Sort", f.Sort);
            _db.AddParameter(cmd, "EntityID", f.EntityID);
            _db.AddParameter(cmd, "EntityType", f.EntityType);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                    f.Inventory_UsersID = _db.getIdentity(cmd, Inventory_Users.PrimaryKey, Inventory_Users.TableName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Datensatz aktualisieren
        /// </summary>
        public bool UpdateInventory_Users(ref Inventory_Users f)
        {
            // Updates all four value columns of the row whose key is Inventory_UsersID, and
            // returns true only if a row matched.
            DbCommand cmd = _db.CreateCommand(BuildUpdate(Inventory_Users.TableName, Inventory_Users.PrimaryKey, Inventory_Users.Columns));

            _db.AddParameter(cmd, "InventoryID", f.InventoryID);
            _db.AddParameter(cmd, "Sort", f.Sort);
            _db.AddParameter(cmd, "EntityID", f.EntityID);
            _db.AddParameter(cmd, "EntityType", f.EntityType);
            _db.AddParameter(cmd, "id", f.Inventory_UsersID);

            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Datensatz löschen
        /// </summary>
        public void DeleteInventory_Users(long id)
        {
            // Deletes a single user assignment by key, without checking whether a row existed.
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + Inventory_Users.TableName + " WHERE " + Inventory_Users.PrimaryKey + " = @id");

            _db.AddParameter(cmd, "id", id);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inventory_TrackerType
        /// </summary>
        private InventoryTrackerType loadInventoryTrackerType(int offset)
        {
            // Reads the three InventoryTrackerType columns by position, starting at the given
            // offset.
            return new InventoryTrackerType
            {
                InventoryTrackerTypeID = _reader.GetInt64(offset),
                InventoryID = _reader.GetInt64(offset + 1),
                TrackerTypeID = _reader.GetInt64(offset + 2)
            };
        }

        /// <summary>
        /// Alle TrackerTypes auslesen
        /// </summary>
        public List<InventoryTrackerType> GetInventoryTrackerTypes(long inventoryID)
        {
            List<InventoryTrackerType> bos = new List<InventoryTrackerType>();

            // Returns all tracker type assignments of one inventory in the order the database
            // delivers them, since the query has no ORDER BY.
            DbCommand cmd = _db.CreateCommand(BuildSelect(InventoryTrackerType.TableName, InventoryTrackerType.Columns) + " WHERE InventoryID = @id");
            _db.AddParameter(cmd, "id", inventoryID);

            _reader = cmd.ExecuteReader();

            while (_reader.Read())
            {
                InventoryTrackerType b = loadInventoryTrackerType(0);
                bos.Add(b);
            }
            _reader.Close();

            return bos;
        }

        /// <summary>
        /// Einfügen
        /// </summary>
        public bool InsertInventoryTrackerType(ref InventoryTrackerType f)
        {
            // Follows the same pattern as the other inserts: the explicit key is used only for the
            // cache database, and otherwise the identity is fetched and written back through ref
            // after a successful insert.
            DbCommand cmd = _db.CreateCommand(BuildInsert(InventoryTrackerType.TableName, InventoryTrackerType.PrimaryKey, InventoryTrackerType.Columns));

            // Cache-DB-Reader arbeiten nicht mit Autoincrement
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "InventoryTrackerTypeID", f.InventoryTrackerTypeID);
            _db.AddParameter(cmd, "InventoryID", f.InventoryID);
            _db.AddParameter(cmd, "TrackerTypeID", f.TrackerTypeID);
            
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    f.InventoryTrackerTypeID = _db.getIdentity(cmd, InventoryTrackerType.PrimaryKey, InventoryTrackerType.TableName);
                }
                return true;
            }
            return false;
        }    
    }
}
