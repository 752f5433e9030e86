/*
 * Reads and inserts Delivery rows. GetDeliveries runs one query that joins the source and
 * destination Address rows onto each delivery. loadDelivery turns each row of the shared _reader
 * into a Delivery by fixed column positions, so that SELECT list and those positions must change
 * together. GetDelivery wraps GetDeliveries for a single ID, AssetOnOpenDelivery counts open
 * deliveries carrying a given item, and InsertDelivery writes the delivery row with audit stamps
 * and, outside the cache database, reads back its new ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        /// <summary>
        /// load delivery for offset index of reader
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        private Delivery loadDelivery(int offset)
        {
            // Columns 0–21 are the delivery's own, in Delivery.Columns order. Columns 22–32 hold
            // the source address and 33–43 the destination address, eleven each, as in the SELECT
            // of GetDeliveries.
            Delivery delivery = new Delivery();
            delivery.DeliveryID = _reader.GetInt64(offset);
            delivery.DeliveryType = (DeliveryType)_reader.GetInt32(offset + 1);
            delivery.DeliveryTime = _reader.GetDateTimeUTC(offset + 2);
            delivery.Name = _reader.GetString(offset + 3);
            if (!_reader.IsDBNull(offset + 4))
            {
                delivery.SourceLocationID = _reader.GetInt64(offset + 4);
            }
            if (!_reader.IsDBNull(offset + 5))
            {
                delivery.DestinationLocationID = _reader.GetInt64(offset + 5);
            }
            // An address is loaded only when its foreign key column (6 or 7) is not NULL. Its
            // joined columns are then read from position 22 or 33 onward.
            if (!_reader.IsDBNull(offset + 6))
            {
                delivery.SourceAddress = loadAddress(offset + 22);
            }
            if (!_reader.IsDBNull(offset + 7))
            {
                delivery.DestinationAddress = loadAddress(offset + 33);
            }
            if (!_reader.IsDBNull(offset + 8))
            {
                delivery.CompletedOn = _reader.GetDateTimeUTC(offset + 8);
            }
            if (!_reader.IsDBNull(offset + 9))
            {
                delivery.CompletedBy = _reader.GetInt64(offset + 9);
            }
            if (!_reader.IsDBNull(offset + 10))
            {
                delivery.ConfirmedOn = _reader.GetDateTimeUTC(offset + 10);
            }
            if (!_reader.IsDBNull(offset + 11))
            {
                delivery.ConfirmedBy = _reader.GetInt64(offset + 11);
            }
            // Name and Comment are read without a NULL check; InsertDelivery writes empty strings
            // in place of null for both.
            delivery.Comment = _reader.GetString(offset + 12);
            // ReadEntityBase starts at column 13, where ImportKey begins the run that ends with
            // ModifiedBy at column 21.
            ReadEntityBase(delivery, offset + 13);
            // DeliveryItems is not read here and stays the empty collection the constructor
            // creates.
            return delivery;
        }

        /// <summary>
        /// Get delivery for delivery id
        /// </summary>
        /// <param name="deliveryID"></param>
        /// <returns></returns>
        public Delivery GetDelivery(long deliveryID)
        {
            // Deleted deliveries are excluded, so a deleted ID returns null, just like an unknown
            // one.
            List<Delivery> list = GetDeliveries(deliveryID, null, null, false);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Get delivery(s)
        /// </summary>
        /// <param name="deliveryID"></param>
        /// <param name="version"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public List<Delivery> GetDeliveries(long? deliveryID, DateTime? startDeliveryTime, long? version, bool includeDeleted,
            List<OrderByItem> orderBy = null, SelectLimit limit = null)
        {
            //execute sql statement
            List<Delivery> list = new List<Delivery>();
            // Every delivery column carries the d. prefix because both joined Address tables also
            // have a Comment column. LEFT JOIN keeps deliveries that have no addresses; their
            // address columns come back NULL.
            var command = _db.CreateCommand(
@"SELECT d.DeliveryID,d.DeliveryType,d.DeliveryTime,d.Name,d.SourceLocationID,d.DestinationLocationID,d.SourceAddressID,d.DestinationAddressID,d.CompletedOn,d.CompletedBy,d.ConfirmedOn,d.ConfirmedBy,d.Comment,d.ImportKey,d.Status,d.Version,d.CreatedAt,d.CreatedBy,d.DeletedAt,d.DeletedBy,d.ModifiedAt,d.ModifiedBy, " +
"a1.AddressID,a1.Company,a1.Title,a1.Salutation,a1.FirstName,a1.LastName,a1.Street,a1.ZIP,a1.City,a1.Country,a1.Comment, " +
"a2.AddressID,a2.Company,a2.Title,a2.Salutation,a2.FirstName,a2.LastName,a2.Street,a2.ZIP,a2.City,a2.Country,a2.Comment " +
"FROM Delivery d " +
"LEFT JOIN Address a1 ON d.SourceAddressID = a1.AddressID LEFT JOIN Address a2 ON d.DestinationAddressID = a2.AddressID ");

            //where condition
            string where = includeDeleted ? "" : $"d.{nameof(EntityBase.Status)} <> {(int)StatusValues.svDeleted} ";
            // Only one of deliveryID, version and startDeliveryTime is used, checked in that
            // order, although startDeliveryTime comes before version in the parameter list. For
            // example, a version together with a start time filters by version alone. The version
            // filter keeps rows whose Version is higher than the one passed.
            if (deliveryID != null)
            {
                where += (where != "" ? " AND " : "") + $"d.{nameof(Delivery.DeliveryID)} = @id"; ;
                _db.AddParameter(command, "id", deliveryID.Value);
            }
            else if (version != null)
            {
                where += (where != "" ? " AND " : "") + $"d.{nameof(EntityBase.Version)} > @version"; ;
                _db.AddParameter(command, "version", version.Value);
            }
            else if (startDeliveryTime != null)
            {
                where += (where != "" ? " AND " : "") + $"d.{nameof(Delivery.DeliveryTime)} >= @DeliveryTime"; ;
                _db.AddParameter(command, "DeliveryTime", startDeliveryTime.Value);
            }
            // With includeDeleted true and no other filter, no WHERE is written and every delivery
            // is returned.
            if (where != "")
            {
                command.CommandText += $"WHERE {where}";
            }
            command.CommandText += BuildOrderBy(orderBy);
            if (limit != null)
            {
                command.CommandText += limit.SQL;
            }
            // loadDelivery reads each row from _reader at offset 0; the reader is closed once all
            // rows are consumed.
            _reader = command.ExecuteReader();

            while (_reader.Read())
            {
                list.Add(loadDelivery(0));
            }

            _reader.Close();

            return list;
        }

        /// <summary>
        /// check if the given asset is on an open delivery
        /// </summary>
        /// <param name="assetID"></param>
        /// <returns></returns>
        public bool AssetOnOpenDelivery(long assetID)
        {
            // Counts items with this ItemID whose delivery has no CompletedOn, ignoring rows where
            // either the item or its delivery is deleted. A delivery that is confirmed but not
            // completed still counts.
            DbCommand cmd = _db.CreateCommand($"SELECT COUNT(*) FROM deliveryitem di JOIN delivery d ON di.DeliveryID = d.DeliveryID WHERE di.{nameof(ItemRef.ItemID)} = @assetID AND d.CompletedON IS NULL AND d.{nameof(EntityBase.Status)} != {(byte)StatusValues.svDeleted} AND di.{nameof(EntityBase.Status)} != {(byte)StatusValues.svDeleted}");
            _db.AddParameter(cmd, "assetID", assetID);
            _reader = cmd.ExecuteReader();

            int result = 0;
            if (_reader.Read())
            {
                // Any count above zero reports the asset as being on an open delivery.
                result = Convert.ToInt32(_reader.GetDecimal(0));
            }
            _reader.Close();
            return result > 0;
        }

        /// <summary>
        /// Insert new delivery
        /// </summary>
        /// <param name="delivery"></param>
        /// <returns></returns>
        public bool InsertDelivery(ref Delivery delivery)
        {
            // Outside the cache database, creation and modification get the same UTC instant and
            // the current user. The cache database keeps the stamps the caller set.
            if (!Database.IsCacheDB)
            {
                delivery.CreatedAt = DateTime.UtcNow;
                delivery.ModifiedAt = delivery.CreatedAt;
                delivery.CreatedBy = CurrentUserID;
                delivery.ModifiedBy = CurrentUserID;
            }

            // The column and value lists are written out here. DeliveryID is included only for the
            // cache database, and DeletedAt and DeletedBy are left out. Each parameter below must
            // match one placeholder in these lists.
            DbCommand command = _db.CreateCommand("INSERT INTO Delivery (" +
              $"{(Database.IsCacheDB ? $"{nameof(Delivery.DeliveryID)}," : "")}" +
              $"{nameof(Delivery.DeliveryType)},{nameof(Delivery.DeliveryTime)},{nameof(Delivery.Name)},{nameof(Delivery.SourceLocationID)},{nameof(Delivery.DestinationLocationID)},SourceAddressID,DestinationAddressID,{nameof(Delivery.CompletedOn)},{nameof(Delivery.CompletedBy)},{nameof(Delivery.ConfirmedOn)},{nameof(Delivery.ConfirmedBy)},{nameof(Delivery.Comment)},{nameof(Delivery.ImportKey)},{nameof(Delivery.Status)},{nameof(Delivery.Version)},{nameof(Delivery.CreatedAt)},{nameof(Delivery.CreatedBy)},{nameof(Delivery.ModifiedAt)},{nameof(Delivery.ModifiedBy)}" +
              $") VALUES (" +
              $"{(Database.IsCacheDB ? $"@{nameof(Delivery.DeliveryID)}," : "")}" +
              $"@{nameof(Delivery.DeliveryType)},@{nameof(Delivery.DeliveryTime)},@{nameof(Delivery.Name)},@{nameof(Delivery.SourceLocationID)},@{nameof(Delivery.DestinationLocationID)},@SourceAddressID,@DestinationAddressID,@{nameof(Delivery.CompletedOn)},@{nameof(Delivery.CompletedBy)},@{nameof(Delivery.ConfirmedOn)},@{nameof(Delivery.ConfirmedBy)},@{nameof(Delivery.Comment)},@{nameof(Delivery.ImportKey)},@{nameof(Delivery.Status)},@{nameof(Delivery.Version)},@{nameof(Delivery.CreatedAt)},@{nameof(Delivery.CreatedBy)},@{nameof(Delivery.ModifiedAt)},@{nameof(Delivery.ModifiedBy)}" +
              $")"
              );

            if (Database.IsCacheDB)
            {
                _db.AddParameter(command, nameof(Delivery.DeliveryID), delivery.DeliveryID);
            }
            _db.AddParameter(command, nameof(Delivery.DeliveryType), (int)delivery.DeliveryType);
            _db.AddParameter(command, nameof(Delivery.DeliveryTime), delivery.DeliveryTime);
            _db.AddParameter(command, nameof(Delivery.Name), delivery.Name == null ? "" : delivery.Name);
            if (delivery.SourceLocationID != null)
            {
                _db.AddParameter(command, nameof(Delivery.SourceLocationID), delivery.SourceLocationID.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(Delivery.SourceLocationID), DBNull.Value);
            }
            if (delivery.DestinationLocationID != null)
            {
                _db.AddParameter(command, nameof(Delivery.DestinationLocationID), delivery.DestinationLocationID.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(Delivery.DestinationLocationID), DBNull.Value);
            }
            // Only each Address's ID is stored; this method does not save the Address objects
            // themselves.
            if (delivery.SourceAddress != null)
            {
                _db.AddParameter(command, "SourceAddressID", delivery.SourceAddress.AddressID);
            }
            else
            {
                _db.AddParameter(command, "SourceAddressID", DBNull.Value);
            }
            if (delivery.DestinationAddress != null)
            {
                _db.AddParameter(command, "DestinationAddressID", delivery.DestinationAddress.AddressID);
            }
            else
            {
                _db.AddParameter(command, "DestinationAddressID", DBNull.Value);
            }
            // Completion and confirmation values map null to DBNull, so a delivery can be written
            // while still open.
            if (delivery.CompletedOn != null)
            {
                _db.AddParameter(command, nameof(Delivery.CompletedOn), delivery.CompletedOn.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(Delivery.CompletedOn), DBNull.Value);
            }
            if (delivery.CompletedBy != null)
            {
                _db.AddParameter(command, nameof(Delivery.CompletedBy), delivery.CompletedBy.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(Delivery.CompletedBy), DBNull.Value);
            }
            if (delivery.ConfirmedOn != null)
            {
                _db.AddParameter(command, nameof(Delivery.ConfirmedOn), delivery.ConfirmedOn.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(Delivery.ConfirmedOn), DBNull.Value);
            }
            if (delivery.ConfirmedBy != null)
            {
                _db.AddParameter(command, nameof(Delivery.ConfirmedBy), delivery.ConfirmedBy.Value);
            }
            else
            {
                _db.AddParameter(command, nameof(Delivery.ConfirmedBy), DBNull.Value);
            }
            // Null Comment, Name and ImportKey become empty strings, which loadDelivery then reads
            // back without a NULL check.
            _db.AddParameter(command, nameof(Delivery.Comment), delivery.Comment == null ? "" : delivery.Comment);
            _db.AddParameter(command, nameof(Delivery.ImportKey), delivery.ImportKey == null ? "" : delivery.ImportKey);
            _db.AddParameter(command, nameof(Delivery.Status), (byte)delivery.Status);
            _db.AddParameter(command, nameof(Delivery.Version), delivery.Version);
            _db.AddParameter(command, nameof(Delivery.CreatedAt), delivery.CreatedAt);
            _db.AddParameter(command, nameof(Delivery.CreatedBy), delivery.CreatedBy);
            _db.AddParameter(command, nameof(Delivery.ModifiedAt), delivery.ModifiedAt);
            _db.AddParameter(command, nameof(Delivery.ModifiedBy), delivery.ModifiedBy);

            // On success, and only outside the cache database, the new identity is copied into
            // DeliveryID. This method writes only the Delivery row, not its DeliveryItems.
            if (command.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    delivery.DeliveryID = _db.getIdentity(command, "DeliveryID", "Delivery");
                }
                return true;
            }
            return false;
        }
    }
}
