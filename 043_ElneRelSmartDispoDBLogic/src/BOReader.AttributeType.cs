/*
 * Maps AttributeType rows from the shared _reader and offers lookups by ID, by Key and by owning
 * entity type. All three lookups delegate to the seven-argument GetAttributeTypes, passing null or
 * false for the filters they do not use. The single-item lookups return the first match or null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data; 
using System.Data.Common; 

using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.Client;


namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    { 
        #region AttributeType

        /// <summary>
        /// Reads fixed positions from offset. DataEntityType, LinkedAttributeTypeID and Key stay
        /// unset or null when their column is NULL. IsReadOnly and ShowInInfo are true only for
        /// byte value 1, so a stored 2 reads as false. Columns from offset + 12 on go to
        /// ReadEntityBase.
        /// </summary>
        private AttributeType loadAttributeType(int offset)
        {
            AttributeType attrType = new AttributeType();
            attrType.AttributeTypeID = _reader.GetInt64(offset);

            attrType.Name = _reader.GetString(offset + 1);
            attrType.DataType = (AttributeDataTypes)_reader.GetInt32(offset + 2);

                
            if (!_reader.IsDBNull(offset + 3)) attrType.DataEntityType = (EntityTypes)_reader.GetInt32(offset + 3);

            attrType.EntityType = (EntityTypes)_reader.GetInt32(offset + 4);

            if (!_reader.IsDBNull(offset + 5)) attrType.LinkedAttributeTypeID = _reader.GetInt64(offset + 5);
            attrType.ValueFormat = (AttributeValueFormats)_reader.GetInt32(offset + 6);

            attrType.Key = null;
            if (!_reader.IsDBNull(offset + 7)) attrType.Key = _reader.GetString(offset + 7);

            attrType.IsAnonym = _reader.GetBoolean(offset + 8);

            attrType.ConfidentialityLevel = _reader.GetInt32(offset + 9);

            attrType.IsReadOnly = _reader.GetByte(offset + 10) == 1;

            attrType.ShowInInfo = _reader.GetByte(offset + 11) == 1;

            this.ReadEntityBase(attrType, offset + 12);

            return attrType;
        } 

        public AttributeType GetAttributeType(Int64 attrID)
        {
            List<AttributeType> attrTypes = this.GetAttributeTypes(attrID, null, null, null, false, null, null);
             
            if (attrTypes.Count > 0) return attrTypes[0];

            return null;
        }

        public AttributeType GetAttributeType(string key)
        {
            // If several types share the key, only the first returned row is used.
            List<AttributeType> attrTypes = this.GetAttributeTypes(null, key, null, null, false, null, null);
             
            if (attrTypes.Count > 0)

                return attrTypes[0];

            return null;
        }

        public List<AttributeType> GetAttributeTypes(EntityTypes entityType, List<OrderByItem> orderBy, SelectLimit limit)
        {
            return this.GetAttributeTypes(null, null, entityType, null, false, orderBy, limit);
        }

        #endregion
    }
}
