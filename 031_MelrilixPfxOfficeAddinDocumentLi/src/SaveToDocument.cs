/*
 * Sends files to the document server through SSOPublish and checks whether a path is in the
 * direct-edit cache. Each publish method builds a one-entry PublishToDocDataContract, serializes
 * it, sends it with the session GUID from LoginInfo, and then calls SetDocumentDown on the same
 * server object. The two publish methods differ in the text they put into the file entry and in
 * their ClientID, and only SaveFileToDocument reads the reply. IsFileInDirectEditingList creates
 * one DirectEditCache when it first needs one, keeps it in the static field, and reuses it on
 * later calls.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Document.UI.Common.UIClasses;
using Melrilix.Pfx.OfficeAddin;
using Melrilix.Pfx.OfficeAddin.Tracker;
using MELRILIX.Pfx.PSI.ComInterop;
using MELRILIX.Pfx.PSI.Foundation.Consumer;

namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    /// <summary>
    /// Helper class to pulbish an attached file to Document.
    /// </summary>
    public class SaveToDocument
    {
    /// <summary>
/// direct edit cache
/// </summary>
    private static DirectEditCache directEditCache = null;

        

     /// <summary>
     /// file the saveto docs.
     /// </summary>
     /// <param name="filepath">file path</param>
     /// <param name="fileGuid">file GUid</param>
     /// <returns>the guid</returns>
     public static Guid SaveFileToDocument(string filepath, Guid fileGuid)
     {
         Guid result = Guid.Empty;
         UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.SaveToDocument.SaveFileToDocument - Start");
         DocumentServerClass docServer = new DocumentServerClass();
         // The GUID text and the path are joined with a comma; for example, path C:\Temp\a.docx
         // gives the GUID text followed by ",C:\Temp\a.docx", and that one string goes into both
         // FileName and FilePath.
         string documentInfo = fileGuid.ToString() + "," + filepath;
         List<DocFileInfoDataContractBase> docFileInfoList = new List<DocFileInfoDataContractBase>();

         DocFileInfoDataContract docFileInfo = new DocFileInfoDataContract
         {
             FileName = documentInfo,
             FilePath = documentInfo
         };
         
         docFileInfoList.Add(docFileInfo);

         PublishToDocDataContract publishToDocDataContract = new PublishToDocDataContract();
         publishToDocDataContract.FileList = docFileInfoList.ToArray();
         // This ClientID ends in -1, while StartUploadDocument sends the same contract shape with
         // -2.
         publishToDocDataContract.ClientID = "OfficePlugin-SaveToDocument-1";

         string serviceParameter = publishToDocDataContract.Serialize();

         int intInterface = 41;
         int intService = 41;

         // The reply is a serialized PublishToDocDataContract string, which is read back below.
         string returnMessage = docServer.SSOPublish(intInterface, intService, serviceParameter, LoginInfo.Instance.SessionGuid);

         PublishToDocDataContract publishToDocDataReturnContract = new PublishToDocDataContract();
         publishToDocDataReturnContract = publishToDocDataReturnContract.Deserialize(returnMessage);
         // The returned GUID is parsed from the ErrorDescription text of the first reply entry; if
         // that text is not in GUID format, the Guid constructor throws, and the end tracking
         // entry and SetDocumentDown are then skipped.
         result = new Guid(publishToDocDataReturnContract.FileList[0].ErrorInfo.ErrorDescription);

         UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.SaveToDocument.SaveFileToDocument - End");

         // This runs only after the reply has been parsed successfully.
         docServer.SetDocumentDown();

         return result;
     }

     /// <summary>
     /// start upload document thread
     /// </summary>
     public static void StartUploadDocument(Guid fileGuid)
     {
         UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.SaveToDocument.StartUploadDocument - Start");
         DocumentServerClass docServer = new DocumentServerClass();
         // Only the GUID goes into the entry here; no path is included, unlike in
         // SaveFileToDocument.
         string documentInfo = fileGuid.ToString();
         List<DocFileInfoDataContractBase> docFileInfoList = new List<DocFileInfoDataContractBase>();

         DocFileInfoDataContract docFileInfo = new DocFileInfoDataContract
         {
             FileName = documentInfo,
             FilePath = documentInfo
         };
         
         docFileInfoList.Add(docFileInfo);

         PublishToDocDataContract publishToDocDataContract = new PublishToDocDataContract();
         publishToDocDataContract.FileList = docFileInfoList.ToArray();
         publishToDocDataContract.ClientID = "OfficePlugin-SaveToDocument-2";

         string serviceParameter = publishToDocDataContract.Serialize();

         int intInterface = 41;
         int intService = 41;

         // The reply string is discarded, so this method reports nothing back to its caller.
         docServer.SSOPublish(intInterface, intService, serviceParameter, LoginInfo.Instance.SessionGuid);

         docServer.SetDocumentDown();

         UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.SaveToDocument.StartUploadDocument - End");
     }

     /// <summary>
     /// checks if the fiel is a direct edit file.
     /// </summary>
     /// <param name="filepath">the filepath</param>
     /// <returns>true if file is a direct edited file.</returns>
     public static bool IsFileInDirectEditingList(string filepath)
     {
         // When no cache exists, the method returns false before creating a cache object, so the
         // static field stays null.
         if (DirectEditCache.Exists() == false)
             return false;

         // The cache object is built once and then shared by all later calls.
         if (directEditCache == null)
             directEditCache = new DirectEditCache();

         // The lookup uses the short-path form that CommonHelper returns, not the path as given.
         string shortPathName = CommonHelper.GetShortPathName(filepath);

         DirectEditCacheItem material = directEditCache.GetItem(shortPathName);

         return material != null;
     }
    }
}
