/*
 * Reads and writes file references, forms and form pages through the command helper _db and the
 * shared _reader field, which each query method opens and closes before it returns. Every insert,
 * update and delete of file references and forms branches on Database.IsCacheDB. In the cache
 * database, caller-supplied IDs and audit values are written as given and deletes remove rows
 * physically. Otherwise, IDs come from the identity column, modified stamps (and, for most
 * inserts, created stamps) take the current UTC time and user, and deletes only mark the row with
 * the deleted status. Deleting a form in the cache first walks its pages and nested fields, so
 * fields, pages, attributes, documents and their file references are removed together.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web.Security;
using System.Text;
using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;
using System.Globalization;

namespace ElneRel.SmartDispo.DBLogic
{
    public partial class BOReader : IDisposable
    {
        #region FileReferences

        /// <summary>
        /// Returns file reference of given identifier
        /// </summary>
        /// <param name="fileReferenceID">fileReference-identifier</param>
        public FileReference GetFileReference(long fileReferenceID)
        {
            // Only the ID filter applies here. The first matching row is returned, or null when no
            // row matches or the row is marked deleted.
            List<FileReference> refs = GetFileReferences(fileReferenceID, null, null, null);
            if (refs.Count > 0)
            {
                return refs[0];
            }
            return null;
        }

        /// <summary>
        /// Returns file reference of given file hash
        /// </summary>
        /// <param name="fileHash">file hash</param>
        public FileReference GetFileReference(string fileHash)
        {
            // A null or empty hash adds no filter in GetFileReferences, so the first non-deleted
            // row of the table is returned.
            List<FileReference> refs = GetFileReferences(null, fileHash, null, null);
            if (refs.Count > 0)
            {
                return refs[0];
            }
            return null;
        }

        /// <summary>
        /// Returns file reference of given identifier, file hash or import key
        /// </summary>
        /// <param name="fileReferenceID">fileReference-identifier</param>
        public FileReference GetFileReference(long? fileReferenceID, string fileHash, string importKey)
        {
            // Only one filter applies. The ID wins when given, then a non-empty hash, then a
            // non-empty import key, following the branch order in GetFileReferences.
            List<FileReference> refs = GetFileReferences(fileReferenceID, fileHash, importKey, null);
            if (refs.Count > 0)
            {
                return refs[0];
            }
            return null;
        }

        /// <summary>
        /// Returns true only when a row with this ID exists and is not marked deleted; a deleted or
        /// missing row gives false.
        /// </summary>
        internal bool CheckFileReference(long id)
        {
            bool res = false;
            // The deleted status is written into the SQL as an integer literal, while the ID is
            // bound as a parameter.
            DbCommand cmd = _db.CreateCommand("SELECT FileReferenceID FROM FileReference WHERE Status <> " + (int)StatusValues.svDeleted + " AND FileReferenceID = @id");
            _db.AddParameter(cmd, "id", id);
            // The reader is kept in the shared _reader field, so it has to be closed before any
            // other query in this class reads through it.
            _reader = cmd.ExecuteReader();
            if (_reader.Read())
            {
                res = _reader.GetInt64(0) == id;
            }
            _reader.Close();
            return res;
        }

        /// <summary>
        /// Buildes and executes query of your data wishes
        /// </summary>
        public List<FileReference> GetFileReferences(long? fileReferenceID, string fileHash, string importKey, long? version)
        {
            List<FileReference> refs = new List<FileReference>();
            // Deleted rows are always excluded. The trailing space lets each filter clause be
            // appended directly with a leading AND.
            DbCommand cmd = _db.CreateCommand("SELECT FileReferenceID,Name,ConfidentialityLevel,FullFilePath,FileName,FileExtension,FileLength,FileCreationTime,FileLastWriteTime,FileHash," +
                                "ImportKey,Status,Version,CreatedAt,CreatedBy,DeletedAt,DeletedBy,ModifiedAt,ModifiedBy FROM FileReference WHERE Status <> " + (int)StatusValues.svDeleted + " ");
            // The filters are exclusive: passing an ID of 5 together with a hash filters on
            // FileReferenceID = 5 only. With every argument null or empty, all non-deleted rows
            // are returned.
            if (fileReferenceID != null)
            {
                cmd.CommandText += "AND FileReferenceID = @id ";
                _db.AddParameter(cmd, "id", fileReferenceID.Value);
            }
            else if (!string.IsNullOrEmpty(fileHash))
            {
                cmd.CommandText += "AND FileHash = @hash ";
                _db.AddParameter(cmd, "hash", fileHash);
            }
            else if (!string.IsNullOrEmpty(importKey))
            {
                cmd.CommandText += "AND ImportKey = @importKey ";
                _db.AddParameter(cmd, "importKey", importKey);
            }
            else if (version != null)
            {
                // Returns rows changed after the given version. For example, a version of 10
                // returns rows whose Version is 11 or higher.
                cmd.CommandText += "AND Version > @version";
                _db.AddParameter(cmd, "version", version.Value);
            }
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                // Each row is handed to loadFileReference starting at column 0, so it reads the
                // columns in the order of the select list above.
                refs.Add(loadFileReference(0));
            }
            _reader.Close();
            return refs;
        }

        /// <summary>
        /// Inserts a new object into the database
        /// </summary>
        public bool InsertFileReference(ref FileReference fileReference)
        {
            // Outside the cache, the audit fields are overwritten here, whatever the caller set.
            // CreatedAt and ModifiedAt receive the same instant.
            if (!Database.IsCacheDB)
            {
                fileReference.CreatedAt = DateTime.UtcNow;
                fileReference.ModifiedAt = fileReference.CreatedAt;
                fileReference.CreatedBy = CurrentUserID;
                fileReference.ModifiedBy = CurrentUserID;
            }

            // In cache mode the ID column appears in both lists, so the caller's FileReferenceID
            // is stored as is. Otherwise the database assigns it. DeletedAt and DeletedBy are
            // never written on insert.
            DbCommand cmd = _db.CreateCommand("INSERT INTO FileReference (" +
                                (Database.IsCacheDB ? "FileReferenceID," : "") +
                                "Name,ConfidentialityLevel,FullFilePath,FileName,FileExtension,FileLength,FileCreationTime,FileLastWriteTime,FileHash," +
                                "ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) " + "VALUES (" +
                                (Database.IsCacheDB ? "@FileReferenceID," : "") + 
                                "@Name,@ConfidentialityLevel,@FullFilePath,@FileName,@FileExtension,@FileLength,@FileCreationTime,@FileLastWriteTime,@FileHash," +
                                "@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

            if (Database.IsCacheDB)
            {
                _db.AddParameter(cmd, "FileReferenceID", fileReference.FileReferenceID);
            }

            _db.AddParameter(cmd, "Name", fileReference.Name);
            _db.AddParameter(cmd, "ConfidentialityLevel", fileReference.ConfidentialityLevel);
            // In cache mode, FullFilePath and FileHash are stored as empty strings, whatever the
            // object holds.
            _db.AddParameter(cmd, "FullFilePath", (Database.IsCacheDB) ? "": fileReference.FullFilePath);
            _db.AddParameter(cmd, "FileName", fileReference.FileName);
            _db.AddParameter(cmd, "FileExtension", fileReference.FileExtension);
            _db.AddParameter(cmd, "FileLength", fileReference.FileLength);
            _db.AddParameter(cmd, "FileCreationTime", fileReference.FileCreationTime);
            _db.AddParameter(cmd, "FileLastWriteTime", fileReference.FileLastWriteTime);
            _db.AddParameter(cmd, "FileHash", (Database.IsCacheDB) ? "" : fileReference.FileHash);
            // A null import key is stored as an empty string, so lookups by import key never see
            // null in this column.
            _db.AddParameter(cmd, "ImportKey", (fileReference.ImportKey == null) ? "" : fileReference.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)fileReference.Status);
            _db.AddParameter(cmd, "Version", fileReference.Version);
            _db.AddParameter(cmd, "CreatedAt", fileReference.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", fileReference.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", fileReference.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", fileReference.ModifiedBy);

            // The new identity is read back only after a row was written, and only outside the
            // cache. The ref parameter carries the assigned ID back to the caller.
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    fileReference.FileReferenceID = _db.getIdentity(cmd, "FileReferenceID", "FileReference");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates an existing file reference
        /// </summary>
        public bool UpdateFileReference(ref FileReference fileReference)
        {
            // The time is captured once, so the stored ModifiedAt and the value copied back into
            // the object are identical.
            DateTime now = DateTime.UtcNow;

            // FullFilePath, CreatedAt, CreatedBy, DeletedAt and DeletedBy are left untouched.
            // FileHash is written as given, including in cache mode.
            DbCommand cmd = _db.CreateCommand("UPDATE FileReference SET Name=@Name,ConfidentialityLevel=@ConfidentialityLevel,FileName=@FileName," +
                            "FileExtension=@FileExtension,FileLength=@FileLength,FileCreationTime=@FileCreationTime,FileLastWriteTime=@FileLastWriteTime,FileHash=@FileHash," +
                            "ImportKey=@ImportKey,Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE FileReferenceID = @id");

            _db.AddParameter(cmd, "Name", fileReference.Name);
            _db.AddParameter(cmd, "ConfidentialityLevel", fileReference.ConfidentialityLevel);
            _db.AddParameter(cmd, "FileName", fileReference.FileName);
            _db.AddParameter(cmd, "FileExtension", fileReference.FileExtension);
            _db.AddParameter(cmd, "FileLength", fileReference.FileLength);
            _db.AddParameter(cmd, "FileCreationTime", fileReference.FileCreationTime);
            _db.AddParameter(cmd, "FileLastWriteTime", fileReference.FileLastWriteTime);
            _db.AddParameter(cmd, "FileHash", fileReference.FileHash);
            _db.AddParameter(cmd, "ImportKey", (fileReference.ImportKey == null) ? "" : fileReference.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)fileReference.Status);
            _db.AddParameter(cmd, "Version", fileReference.Version);
            // The cache keeps the caller's modified stamp; otherwise the current time and user are
            // stored.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? fileReference.ModifiedAt : now);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? fileReference.ModifiedBy : CurrentUserID);
            _db.AddParameter(cmd, "id", fileReference.FileReferenceID);
            // An unknown ID updates zero rows, so the method returns false and the object keeps
            // its old stamps.
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    fileReference.ModifiedAt = now;
                    fileReference.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes an existing file reference
        /// </summary>
        public bool DeleteFileReference(ref FileReference fileReference, bool forceDelete)
        {
            // Rows are removed physically in the cache or when forceDelete is set; otherwise the
            // row is only marked deleted.
            if (Database.IsCacheDB || forceDelete)
            {
                // Attributes that belong to this file reference are removed first, selected by the
                // file-reference entity type and the ID.
                DbCommand cmd = _db.CreateCommand("DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etFileReference + " AND EntityID = @id");
                cmd.Parameters.Clear();
                _db.AddParameter(cmd, "id", fileReference.FileReferenceID);
                cmd.ExecuteNonQuery();

                // The same command is reused with new text, so the earlier id parameter is cleared
                // before it is bound again.
                cmd.Parameters.Clear();
                cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID = @id";
                _db.AddParameter(cmd, "id", fileReference.FileReferenceID);
                // The check uses >= 0, so true is returned whenever the delete runs, even if no
                // row matched the ID.
                if (cmd.ExecuteNonQuery() >= 0)
                {
                    return true;
                }
            }
            else
            {
                DateTime now = DateTime.UtcNow;
                // The soft delete stamps the deletion time and user, stores the object's version,
                // and sets the deleted status so the read queries above skip the row.
                DbCommand cmd = _db.CreateCommand("UPDATE FileReference SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" +
                                (int)StatusValues.svDeleted + " WHERE FileReferenceID = @id");
                _db.AddParameter(cmd, "DeletedAt", now);
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                _db.AddParameter(cmd, "Version", fileReference.Version);
                _db.AddParameter(cmd, "id", fileReference.FileReferenceID);
                // In this branch, success depends on a row matching the ID; the object's deletion
                // stamps are set only then.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    fileReference.DeletedAt = now;
                    fileReference.DeletedBy = CurrentUserID;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Forms
        /// <summary>
        /// Reads columns offset through offset+5 as ID, name, description, entity type (as int),
        /// template flag and config, then passes offset+6 to ReadEntityBase. Any select list used
        /// with it must start with these six columns in this order.
        /// </summary>
        private Form loadForm(int offset)
        {
            Form form = new Form();
            form.FormID = _reader.GetInt64(offset);
            form.Name = _reader.GetString(offset + 1);
            form.Description = _reader.GetString(offset + 2);
            form.FormEntityType = (EntityTypes) _reader.GetInt32(offset + 3);
            form.IsTemplate = _reader.GetBoolean(offset + 4);
            form.Config = _reader.GetString(offset + 5);
            ReadEntityBase(form, offset + 6);
            return form;
        }
        /// <summary>
        /// Returns form
        /// </summary>
        /// <param name="formID">form-identifier</param>
        public Form GetForm(long formID)
        {
            // Deleted forms are excluded, so the ID of a deleted form returns null.
            List<Form> forms = GetForms(formID, null, null, null, false, null, null);
            if (forms.Count > 0)
            {
                return forms[0];
            }
            return null;
        }

        /// <summary>
        /// Builds and executes query of your data wishes
        /// </summary>
        public List<Form> GetForms(long? formID, bool? isTemplate, EntityTypes? formEntityTypes, long? version, bool includeDeleted, List<OrderByItem> orderBy, SelectLimit limit)
        {
            List<Form> forms = new List<Form>();
            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(Form.Columns, null) + " FROM " + Form.TableName + " ");

            // The WHERE text starts with the deleted filter unless includeDeleted is set. Each
            // later clause adds " AND " only when text already exists, so includeDeleted with a
            // form ID gives just "FormID = @id".
            string where = (!includeDeleted) ? "Status <> " + (int)StatusValues.svDeleted + " " : "";
            // The ID takes precedence. The template flag and entity type can be combined with each
            // other. The version filter applies only when none of those three is given.
            if (formID.HasValue)
            {
                where += (((where != "") ? " AND " : "") + "FormID = @id");
                _db.AddParameter(cmd, "id", formID.Value);
            }
            else if (isTemplate != null || formEntityTypes != null)
            {
                if (isTemplate != null)
                {
                    where += (((where != "") ? " AND " : "") + "IsTemplate = @id");
                    // The template flag is bound under the name id. It cannot clash with the form
                    // ID, because that branch excludes this one.
                    _db.AddParameter(cmd, "id", isTemplate.Value);
                }

                if (formEntityTypes != null)
                {
                    where += (((where != "") ? " AND " : "") + "FormEntityType = @formEntityType");
                    _db.AddParameter(cmd, "formEntityType", formEntityTypes.Value);
                }
            }
            else if (version.HasValue)
            {
                where += (((where != "") ? " AND " : "") + "Version > @version");
                _db.AddParameter(cmd, "version", version.Value);
            }

            // For example, with includeDeleted set and no filters, the WHERE text stays empty, no
            // WHERE keyword is added, and every form is read.
            if (where != "")
            {
                cmd.CommandText = cmd.CommandText + "WHERE " + where;
            }

            // The ordering text is appended after the WHERE clause, then the limit's SQL text when
            // a limit is given.
            cmd.CommandText += BuildOrderBy(orderBy, null);
            if (limit != null)
            {
                cmd.CommandText += limit.SQL;
            }
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                forms.Add(loadForm(0));
            }
            _reader.Close();

            return forms;
        }

        /// <summary>
        /// Inserts a new object into the database.
        /// </summary>
        public bool InsertForm(ref Form form, bool overrideCreation)
        {
            // When overrideCreation is true, the caller's CreatedAt and CreatedBy are kept, while
            // the modified stamp is still renewed. In the cache, all four stamps are kept as
            // given.
            if (!Database.IsCacheDB)
            {
                if (!overrideCreation)
                {
                    form.CreatedAt = DateTime.UtcNow;
                    form.CreatedBy = CurrentUserID;
                }
                // UtcNow is read again here, so ModifiedAt can differ slightly from the CreatedAt
                // set just above.
                form.ModifiedAt = DateTime.UtcNow;
                form.ModifiedBy = CurrentUserID;
            }

            // As with file references, the cache inserts the caller's FormID explicitly, and
            // otherwise the identity column supplies it.
            DbCommand cmd = _db.CreateCommand("INSERT INTO " + Form.TableName + " (" + (Database.IsCacheDB ? "FormID," : "") +
                                "Name,Description,FormEntityType,IsTemplate,Config,ImportKey,Status,Version,CreatedAt,CreatedBy,ModifiedAt,ModifiedBy) " +
                                "VALUES (" + (Database.IsCacheDB ? "@FormID," : "") + 
                                "@Name,@Description,@FormEntityType,@IsTemplate,@Config,@ImportKey,@Status,@Version,@CreatedAt,@CreatedBy,@ModifiedAt,@ModifiedBy)");

            if (Database.IsCacheDB)
            {
                _db.AddParameter(cmd, "FormID", form.FormID);
            }

            _db.AddParameter(cmd, "Name", form.Name);
            _db.AddParameter(cmd, "Description", form.Description);
            // The entity type is stored as its integer value, which loadForm reads back with
            // GetInt32.
            _db.AddParameter(cmd, "FormEntityType", (int)form.FormEntityType);
            _db.AddParameter(cmd, "IsTemplate", form.IsTemplate);
            _db.AddParameter(cmd, "Config", form.Config);
            _db.AddParameter(cmd, "ImportKey", (form.ImportKey == null) ? "" : form.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)form.Status);
            _db.AddParameter(cmd, "Version", form.Version);
            _db.AddParameter(cmd, "CreatedAt", form.CreatedAt);
            _db.AddParameter(cmd, "CreatedBy", form.CreatedBy);
            _db.AddParameter(cmd, "ModifiedAt", form.ModifiedAt);
            _db.AddParameter(cmd, "ModifiedBy", form.ModifiedBy);

            // The identity is fetched only outside the cache and only after a row was written,
            // then returned through the ref parameter.
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    form.FormID = _db.getIdentity(cmd, "FormID", "Form");
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates an existing form.
        /// </summary>
        public bool UpdateForm(ref Form form)
        {
            DateTime now = DateTime.UtcNow;
            // CreatedAt, CreatedBy and the deletion stamps are not changed by an update.
            DbCommand cmd = _db.CreateCommand("UPDATE " + Form.TableName + " SET Name=@Name,Description=@Description,FormEntityType=@FormEntityType,IsTemplate=@IsTemplate,Config=@Config,ImportKey=@ImportKey," +
                                "Status=@Status,Version=@Version,ModifiedAt=@ModifiedAt,ModifiedBy=@ModifiedBy WHERE FormID = @id");

            _db.AddParameter(cmd, "Name", form.Name);
            _db.AddParameter(cmd, "Description", form.Description);
            _db.AddParameter(cmd, "FormEntityType", (int)form.FormEntityType);
            _db.AddParameter(cmd, "IsTemplate", form.IsTemplate);
            _db.AddParameter(cmd, "Config", form.Config);
            _db.AddParameter(cmd, "ImportKey", (form.ImportKey == null) ? "" : form.ImportKey);
            _db.AddParameter(cmd, "Status", (byte)form.Status);
            _db.AddParameter(cmd, "Version", form.Version);
            // The cache keeps the caller's stamps; otherwise the shared now value is stored and
            // copied back to the object on success.
            _db.AddParameter(cmd, "ModifiedAt", Database.IsCacheDB ? form.ModifiedAt : now);
            _db.AddParameter(cmd, "ModifiedBy", Database.IsCacheDB ? form.ModifiedBy : CurrentUserID);
            _db.AddParameter(cmd, "id", form.FormID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    form.ModifiedAt = now;
                    form.ModifiedBy = CurrentUserID;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only in the cache database; outside it, nothing is deleted and false is returned.
        /// </summary>
        public bool ClearForms()
        {
            if (Database.IsCacheDB)
            {
                try
                {
                    // Deletion order is fields, pages, forms, form attributes, the file references
                    // of form documents, and finally the documents themselves.
                    _db.CreateCommand("DELETE FROM FormField").ExecuteNonQuery();
                    _db.CreateCommand("DELETE FROM FormPage").ExecuteNonQuery();
                    DbCommand cmd = _db.CreateCommand("DELETE FROM Form");
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etForm;
                    cmd.ExecuteNonQuery();

                    // File references are found through the Document rows, so they must be deleted
                    // before those rows. With the documents gone first, this subquery would match
                    // nothing.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etForm + ")";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etForm;
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    // Any exception returns false, and the statements that already ran are not
                    // undone here.
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the direct child fields of a field (ParentIsField = 1), then recurses into each
        /// child and appends their descendants after the direct children. For example, if field 1
        /// has children 2 and 3, and 2 has child 4, the result is [2, 3, 4]. The parent links must
        /// form a tree for the recursion to end.
        /// </summary>
        private List<long> GetSubFieldIDs(long fieldID)
        {
            List<long> FormFieldIDs = new List<long>();
            DbCommand cmd = _db.CreateCommand("SELECT FormFieldID FROM FormField WHERE ParentID = @id AND ParentIsField = 1");
            _db.AddParameter(cmd, "id", fieldID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                FormFieldIDs.Add(_reader.GetInt64(0));
            }
            // The shared reader is closed before recursing, because each recursive call assigns
            // _reader again.
            _reader.Close();
            List<long> FormFieldSubIDs = new List<long>();
            foreach (long FormFieldID in FormFieldIDs)
            {
                FormFieldSubIDs.AddRange(GetSubFieldIDs(FormFieldID));
            }
            FormFieldIDs.AddRange(FormFieldSubIDs);
            return FormFieldIDs;
        }
        private List<long> GetAllFormFieldIDs(long formID)
        {
            // Top-level fields hang directly off the form's pages (ParentIsField = 0). The loop
            // below then adds every nested field under them.
            DbCommand cmd = _db.CreateCommand("SELECT FormFieldID FROM FormField WHERE ParentID IN (SELECT FormPageID FROM FormPage WHERE FormID = @id) AND ParentIsField = 0");
            _db.AddParameter(cmd, "id", formID);
            List<long> FormFieldIDs = new List<long>();
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                FormFieldIDs.Add(_reader.GetInt64(0));
            }
            _reader.Close();

            List<long> FormFieldSubIDs = new List<long>();
            foreach (long FormFieldID in FormFieldIDs)
            {
                FormFieldSubIDs.AddRange(GetSubFieldIDs(FormFieldID));
            }
            FormFieldIDs.AddRange(FormFieldSubIDs);
            return FormFieldIDs;
        }
        /// <summary>
        /// Builds the ID list from a comma-separated string. Each part is trimmed and parsed as an
        /// invariant-culture integer, and parts that do not parse are dropped. For example, " 12,
        /// abc,7" becomes "12,7", so only digits and commas reach the SQL text.
        /// </summary>
        private List<long> GetAllFormFieldIDs(string formIDs)
        {
            string safeIDs = "";
            foreach (string part in (formIDs ?? "").Split(','))
            {
                long parsedID;
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedID))
                {
                    safeIDs += (safeIDs != "" ? "," : "") + parsedID.ToString(CultureInfo.InvariantCulture);
                }
            }
            DbCommand cmd = _db.CreateCommand("SELECT FormFieldID FROM FormField WHERE ParentID IN (SELECT FormPageID FROM FormPage WHERE FormID IN (" + safeIDs + ")) AND ParentIsField = 0");
            List<long> FormFieldIDs = new List<long>();
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                FormFieldIDs.Add(_reader.GetInt64(0));
            }
            _reader.Close();

            List<long> FormFieldSubIDs = new List<long>();
            foreach (long FormFieldID in FormFieldIDs)
            {
                FormFieldSubIDs.AddRange(GetSubFieldIDs(FormFieldID));
            }
            FormFieldIDs.AddRange(FormFieldSubIDs);
            return FormFieldIDs;
        }

        /// <summary>
        /// Deletes an existing form.
        /// </summary>
        public bool DeleteForm(ref Form form)
        {
            // The cache deletes the form and everything under it physically; otherwise only the
            // Form row is marked deleted.
            if (Database.IsCacheDB)
            {
                try
                {
                    // Every field ID of the form, nested ones included, is joined into a comma
                    // list for the IN clause. The IDs are longs, so the list holds only digits and
                    // commas.
                    List<long> FormFieldIDs = GetAllFormFieldIDs(form.FormID);
                    string formIDs = "";
                    foreach (long FormFieldID in FormFieldIDs)
                    {
                        formIDs += (formIDs != "" ? "," : "") + FormFieldID.ToString();
                    }

                    // Fields are removed before pages, and pages before the form row, walking the
                    // tree from the leaves up.
                    DbCommand cmd = _db.CreateCommand("DELETE FROM FormField WHERE FormFieldID IN (" + formIDs + ")");
                    cmd.ExecuteNonQuery();
                    cmd = _db.CreateCommand("DELETE FROM FormPage WHERE FormID = @id");

                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", form.FormID);
                    cmd.ExecuteNonQuery();

                    cmd = _db.CreateCommand("DELETE FROM Form WHERE FormID = @id");
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", form.FormID);
                    cmd.ExecuteNonQuery();
                
                    // The command is reused with new text for the attributes, document file
                    // references and documents, in the same order as ClearForms but limited to
                    // this form's ID.
                    cmd.CommandText = "DELETE FROM Attribute WHERE EntityType = " + (int)EntityTypes.etForm + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", form.FormID);
                    cmd.ExecuteNonQuery();
                    // File references are removed while the Document rows that point to them still
                    // exist, since this subquery depends on those rows.
                    cmd.CommandText = "DELETE FROM FileReference WHERE FileReferenceID IN (SELECT FileReferenceID FROM Document WHERE EntityType = " + (int)EntityTypes.etForm + " AND EntityID = @id)";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", form.FormID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE FROM Document WHERE EntityType = " + (int)EntityTypes.etForm + " AND EntityID = @id";
                    cmd.Parameters.Clear();
                    _db.AddParameter(cmd, "id", form.FormID);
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

                // The soft delete only marks the Form row; its pages and fields stay in place.
                DbCommand cmd = _db.CreateCommand("UPDATE Form SET DeletedAt=@DeletedAt,DeletedBy=@DeletedBy,Version=@Version,Status=" +
                                (int)StatusValues.svDeleted + " WHERE FormID = @id");
                _db.AddParameter(cmd, "DeletedAt", now);
                _db.AddParameter(cmd, "DeletedBy", CurrentUserID);
                _db.AddParameter(cmd, "Version", form.Version);
                _db.AddParameter(cmd, "id", form.FormID);
                if (cmd.ExecuteNonQuery() > 0)
                {
                    form.DeletedAt = now;
                    form.DeletedBy = CurrentUserID;
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region FormsPages
        /// <summary>
        /// Reads columns offset through offset+4 as page ID, form ID, name, position and config.
        /// Pages carry no status or audit columns.
        /// </summary>
        private FormPage loadFormPage(int offset)
        {
            FormPage formPage = new FormPage();
            formPage.FormPageID = _reader.GetInt64(offset);
            formPage.FormID = _reader.GetInt64(offset + 1);
            formPage.Name = _reader.GetString(offset + 2);
            formPage.Position = _reader.GetInt32(offset + 3);
            formPage.Config = _reader.GetString(offset + 4);
            return formPage;
        }
        public List<FormPage> GetFormPages(long formID)
        {
            List<FormPage> FormPages = new List<FormPage>();
            // Pages come back ordered by Position. There is no status filter, so the pages of a
            // soft-deleted form are still returned.
            DbCommand cmd = _db.CreateCommand("SELECT " + CombColumns(FormPage.Columns, null) + " FROM " + FormPage.TableName + " WHERE FormID = @id ORDER BY Position");
            _db.AddParameter(cmd, "id", formID);
            _reader = cmd.ExecuteReader();
            while (_reader.Read())
            {
                FormPages.Add(loadFormPage(0));
            }
            _reader.Close();

            return FormPages;
        }

        /// <summary>
        /// Pages get no audit stamps. In the cache the caller's FormPageID is inserted; otherwise
        /// the identity is read back into the object.
        /// </summary>
        public bool InsertFormPage(ref FormPage ac)
        {
            DbCommand cmd = _db.CreateCommand("INSERT INTO " + FormPage.TableName + " (" + (Database.IsCacheDB ? "FormPageID," : "") + "FormID, Name, Position, Config) ");
            cmd.CommandText += "VALUES (" + (Database.IsCacheDB ? "@FormPageID," : "") + "@FormID, @Name, @Position, @Config)";


            if (Database.IsCacheDB)
            {
                _db.AddParameter(cmd, "FormPageID", ac.FormPageID);
            }
            _db.AddParameter(cmd, "FormID", ac.FormID);
            _db.AddParameter(cmd, "Name", ac.Name);
            _db.AddParameter(cmd, "Position", ac.Position);
            _db.AddParameter(cmd, "Config", ac.Config);

            if (cmd.ExecuteNonQuery() > 0)
            {
                if (!Database.IsCacheDB)
                {
                    ac.FormPageID = _db.getIdentity(cmd, "FormPageID", FormPage.TableName);
                }
                return true;
            }
            return false;
        }

        public bool UpdateFormPage(ref FormPage ac)
        {
            // FormID is not part of the update, so this method cannot move a page to another form.
            DbCommand cmd = _db.CreateCommand("UPDATE " + FormPage.TableName + " SET Name=@Name, Position=@Position, Config=@Config WHERE FormPageID = @id");
            _db.AddParameter(cmd, "Name", ac.Name);
            _db.AddParameter(cmd, "Position", ac.Position);
            _db.AddParameter(cmd, "Config", ac.Config);
            _db.AddParameter(cmd, "id", ac.FormPageID);
            if (cmd.ExecuteNonQuery() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes only the page row; fields whose ParentID points to this page are not deleted
        /// here.
        /// </summary>
        public void DeleteFormPage(long id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + FormPage.TableName + " WHERE FormPageID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every page of the given form and reports nothing about how many rows were
        /// deleted.
        /// </summary>
        public void DeleteFormPageByFormID(long id)
        {
            DbCommand cmd = _db.CreateCommand("DELETE FROM " + FormPage.TableName + " WHERE FormID = @id");
            _db.AddParameter(cmd, "id", id);
            cmd.ExecuteNonQuery();
        }
        #endregion

    }
}
