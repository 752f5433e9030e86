/*
 * Removes stored files together with their database records. Files live under the folder named by
 * the FileStorage app setting, and each FileReference's FullFilePath is resolved relative to it.
 * Deleting a reference first deletes its thumbnails, each thumbnail's file and reference and then
 * the thumbnail rows, then the main file, and finally the reference row through Reader.
 */
using System.IO;
using System.Web.Configuration;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    public class FileService : ServiceBase
    {
        private string _fileStorage;

        public FileService() : base(true, true) { _fileStorage = WebConfigurationManager.AppSettings["FileStorage"]; }

        public FileService(ServiceBase sb) : base(sb) { _fileStorage = WebConfigurationManager.AppSettings["FileStorage"]; }


        /// <summary>
        /// Returns false when no reference exists for the id.
        /// </summary>
        internal bool DeleteFileReferenceIntern(long refID)
        {
            FileReference fr = Reader.GetFileReference(refID, null, null);
            if (fr != null) return DeleteFileReferenceIntern(fr);
            return false;
        }

        internal bool DeleteFileReferenceIntern(FileReference fr)
        {
            DeleteThumbnails(fr.FileReferenceID);
            // A file already missing on disk is skipped, so the reference row is still deleted.
            if (File.Exists(Path.Combine(_fileStorage, fr.FullFilePath)))
                File.Delete(Path.Combine(_fileStorage, fr.FullFilePath));
            return Reader.DeleteFileReference(ref fr, true);
        }

        internal void DeleteThumbnails(long parentFID)
        {
            foreach (Thumbnail t in Reader.GetThumbnails(parentFID))
            {
                FileReference fr = Reader.GetFileReference(t.ThumbFileReferenceID);
                if (fr != null)
                {
                    if (File.Exists(Path.Combine(_fileStorage, fr.FullFilePath)))
                        File.Delete(Path.Combine(_fileStorage, fr.FullFilePath));
                    Reader.DeleteFileReference(ref fr, true);
                }
            }
            Reader.DeleteThumbnails(parentFID);
        }

        /// <summary>
        /// Extensions are lower-case with a leading dot.
        /// </summary>
        public static readonly string[] ThumbnailFileExtensions = new string[] { ".png", ".jpg", ".bmp", ".tif", ".jpeg", ".gif", ".pdf", ".doc", ".docx" };
    }
}
