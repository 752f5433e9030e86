/*
 * Maps one FileReference row from the shared _reader into an object by column position: the file's
 * name, confidentiality level, path parts, length, times and hash fill the ten columns from
 * offset.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Data.Common;
using System.Linq;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region FileReference

        #region Loader

        /// <summary>
        /// Load an FileReference object from the database
        /// </summary>
        /// <returns>the loaded FileReference object</returns>
        FileReference loadFileReference(int offset)
        {
            var o = new FileReference();
            o.FileReferenceID = _reader.GetInt64(offset);
            o.Name = _reader.GetString(offset + 1);
            o.ConfidentialityLevel= _reader.GetInt32(offset + 2);
            o.FullFilePath = _reader.GetString(offset + 3);
            o.FileName = _reader.GetString(offset + 4);
            o.FileExtension = _reader.GetString(offset + 5);
            o.FileLength = _reader.GetInt64(offset + 6);
            o.FileCreationTime = _reader.GetDateTimeUTC(offset + 7);
            o.FileLastWriteTime = _reader.GetDateTimeUTC(offset + 8);
            o.FileHash = _reader.GetString(offset + 9);

            // The common entity fields start right after FileHash, so a new column before them
            // must move this offset.
            ReadEntityBase(o, offset + 10);
            return o;
        }
        #endregion
        #endregion

    }
}
