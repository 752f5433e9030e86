/*
 * Reads, counts, inserts, updates and deletes rows of the Attribute table through the shared _db
 * helper and the _reader field of the partial BOReader class. Each method builds one DbCommand,
 * binds its values as named parameters and runs it. Query methods close _reader before returning,
 * so the next query can reuse that field. When Database.IsCacheDB is true, the caller supplies
 * AttributeID and the extra CryptedAttribute column is read and written. Otherwise the database
 * assigns the ID, and InsertAttribute reads it back through getIdentity.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region Attribute

        /// <summary>
        /// Returns the attributes that point at a file reference. They are matched on
        /// EntityTypeAttribute and EntityIDAttribute, not on the owning EntityID. An unknown
        /// fileRef gives an empty list.
        /// </summary>
        public List<Attribute> GetFileAttributes(Int64 fileRef)
        {
            List<Attribute> ats = new List<Attribute>();

            // CryptedAttribute is appended as the last column only in the cache database.
            // loadAttribute reads each row from column 0 of this select list.
            var cmd = _db.CreateCommand($"SELECT AttributeID,EntityID,EntityType,AttributeTypeID,ModifiedAt,TextAttribute,DoubleAttribute,DateTimeAttribute,IntAttribute,EntityIDAttribute,EntityTypeAttribute{(Database.IsCacheDB ? ",CryptedAttribute" : "")} FROM Attribute WHERE EntityTypeAttribute = {(int)EntityTypes.etFileReference} AND EntityIDAttribute = @id");
            this._db.AddParameter(cmd, "id", fileRef);

            // _reader is a field shared by the whole class, so it is closed below before any other
            // query in this class can assign it again.
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                ats.Add(this.loadAttribute(0));
            }
            _reader.Close();

            return ats;
        }

        /// <summary>
        /// Counts rows of one attribute type by joining them to the table of the type's owning
        /// entity kind. With ignoreDeleted true, rows whose entity has Status 99 are left out of
        /// the count.
        /// </summary>
        public int GetAttributeCount(AttributeType at, Boolean ignoreDeleted)
        {
            // An invalid entity type has no table to join, so the count is 0 and the database is
            // not queried.
            if (at.EntityType == EntityTypes.etInvalid) return 0;

            string id = null;
            string table = null;
            List<string> keys = null;
            // GetEntityData supplies the entity table and its key column for the join. The keys
            // list is not used here.
            GetEntityData(at.EntityType, out table, out id, out keys);

            DbCommand cmd = _db.CreateCommand($@"
SELECT COUNT(*) FROM Attribute at 
JOIN {table} e ON e.{id} = at.EntityID 
WHERE at.AttributeTypeID = @id{(ignoreDeleted ? " AND e.Status <> 99 " : "")}");
            this._db.AddParameter(cmd, "id", at.AttributeTypeID);

            _reader = cmd.ExecuteReader();
            Int32 count = 0;
            // COUNT(*) is read as a decimal and converted to an int. If no row comes back, the
            // count stays 0.
            if (_reader.Read()) count = Convert.ToInt32(_reader.GetDecimal(0));
            _reader.Close();

            return count;
        }

        /// <summary>
        /// Inserts one attribute and returns true if a row was written. attr is passed by ref so
        /// that, outside the cache database, the database-assigned ID reaches the caller.
        /// </summary>
        public bool InsertAttribute(ref Attribute attr)
        {
            DbCommand cmd = _db.CreateCommand();

            cmd.CommandText = "INSERT INTO Attribute ";
            cmd.CommandText += $"({(Database.IsCacheDB ? "AttributeID," : "")}EntityID,EntityType,AttributeTypeID,ModifiedAt,TextAttribute,DoubleAttribute,DateTimeAttribute,IntAttribute,EntityIDAttribute,EntityTypeAttribute{(Database.IsCacheDB ? ",CryptedAttribute" : "")}) ";
            cmd.CommandText += $"VALUES ({(Database.IsCacheDB ? "@AttributeID," : "")}@EntityID,@EntityType,@AttributeTypeID,@ModifiedAt,@TextAttribute,@DoubleAttribute,@DateTimeAttribute,@IntAttribute,@EntityIDAttribute,@EntityTypeAttribute{(Database.IsCacheDB ? ",@CryptedAttribute" : "")})";
            if (Database.IsCacheDB) _db.AddParameter(cmd, "AttributeID", attr.AttributeID);
            _db.AddParameter(cmd, "EntityID", attr.EntityID);
            _db.AddParameter(cmd, "EntityType", (int)attr.EntityType);
            _db.AddParameter(cmd, "AttributeTypeID", attr.AttributeTypeID);

            // Each empty nullable value is bound as DBNull, so the column is stored as SQL NULL
            // rather than as a type default like 0.
            if (attr.ModifiedAt.HasValue)
                _db.AddParameter(cmd, "ModifiedAt", attr.ModifiedAt.Value);
            else _db.AddParameter(cmd, "ModifiedAt", DBNull.Value);

            if (attr.TextAttribute != null)
                _db.AddParameter(cmd, "TextAttribute", attr.TextAttribute);

            else _db.AddParameter(cmd, "TextAttribute", DBNull.Value);

            if (attr.DoubleAttribute.HasValue)

                _db.AddParameter(cmd, "DoubleAttribute", attr.DoubleAttribute.Value);

            else _db.AddParameter(cmd, "DoubleAttribute", DBNull.Value);

            if (attr.DateTimeAttribute.HasValue)

                _db.AddParameter(cmd, "DateTimeAttribute", attr.DateTimeAttribute.Value);

            else _db.AddParameter(cmd, "DateTimeAttribute", DBNull.Value);

            if (attr.IntAttribute.HasValue)

                _db.AddParameter(cmd, "IntAttribute", attr.IntAttribute.Value);

            else _db.AddParameter(cmd, "IntAttribute", DBNull.Value);

            if (attr.EntityIDAttribute.HasValue)

                _db.AddParameter(cmd, "EntityIDAttribute", attr.EntityIDAttribute.Value);

            else _db.AddParameter(cmd, "EntityIDAttribute", DBNull.Value);

            if (attr.EntityTypeAttribute.HasValue)

                _db.AddParameter(cmd, "EntityTypeAttribute", attr.EntityTypeAttribute.Value);

            else _db.AddParameter(cmd, "EntityTypeAttribute", DBNull.Value);

            // A null CryptedAttribute is stored as an empty string, not NULL.
            if (Database.IsCacheDB)
                _db.AddParameter(cmd, "CryptedAttribute", attr.CryptedAttribute == null ? "" : attr.CryptedAttribute);

            if (cmd.ExecuteNonQuery() > 0)
            {
                // The ID is generated by the database only outside the cache database. In the
                // cache it was bound from attr.AttributeID above and is kept.
                if (!Database.IsCacheDB)
                    attr.AttributeID = _db.getIdentity(cmd, "AttributeID", "Attribute");

                return true;
            }
            return false;
        }



        /// <summary>
        /// Rewrites the value columns of an existing attribute, located by AttributeID. EntityID,
        /// EntityType, AttributeTypeID and CryptedAttribute keep their stored values. Returns false
        /// when no row has that ID.
        /// </summary>
        public bool UpdateAttribute(ref Attribute attr)
        {
            DbCommand cmd = _db.CreateCommand("UPDATE Attribute SET ModifiedAt=@ModifiedAt,TextAttribute=@TextAttribute,DoubleAttribute=@DoubleAttribute,DateTimeAttribute=@DateTimeAttribute,IntAttribute=@IntAttribute,EntityIDAttribute=@EntityIDAttribute,EntityTypeAttribute=@EntityTypeAttribute WHERE AttributeID = @id");

            if (attr.ModifiedAt.HasValue)

                _db.AddParameter(cmd, "ModifiedAt", attr.ModifiedAt.Value);

            else _db.AddParameter(cmd, "ModifiedAt", DBNull.Value);

            if (attr.TextAttribute != null)

                _db.AddParameter(cmd, "TextAttribute", attr.TextAttribute);

            else _db.AddParameter(cmd, "TextAttribute", DBNull.Value);

            if (attr.DoubleAttribute.HasValue)

                _db.AddParameter(cmd, "DoubleAttribute", attr.DoubleAttribute.Value);

            else _db.AddParameter(cmd, "DoubleAttribute", DBNull.Value);

            if (attr.DateTimeAttribute.HasValue)

                _db.AddParameter(cmd, "DateTimeAttribute", attr.DateTimeAttribute.Value);

            else _db.AddParameter(cmd, "DateTimeAttribute", DBNull.Value);

            if (attr.IntAttribute.HasValue)

                _db.AddParameter(cmd, "IntAttribute", attr.IntAttribute.Value);

            else _db.AddParameter(cmd, "IntAttribute", DBNull.Value);

            if (attr.EntityIDAttribute.HasValue)

                _db.AddParameter(cmd, "EntityIDAttribute", attr.EntityIDAttribute.Value);

            else _db.AddParameter(cmd, "EntityIDAttribute", DBNull.Value);

            if (attr.EntityTypeAttribute.HasValue)

                _db.AddParameter(cmd, "EntityTypeAttribute", (int)attr.EntityTypeAttribute.Value);

            else _db.AddParameter(cmd, "EntityTypeAttribute", DBNull.Value);

            _db.AddParameter(cmd, "id", attr.AttributeID);

            if (cmd.ExecuteNonQuery() > 0)
                return true;

            return false;

        }

        /// <summary>
        /// Removes the row outright. Returns false if no attribute had that ID.
        /// </summary>
        public bool DeleteAttribute(Int64 attrID)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM Attribute WHERE AttributeID = @id");

            _db.AddParameter(cmd, "id", attrID);

            if (cmd.ExecuteNonQuery() > 0)
                return true;

            return false;
        }
        #endregion Attribute
    }
}
