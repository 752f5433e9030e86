/*
 * Wraps each add-in request to the document server in one static call: every remote method builds
 * a fresh PSI.ComInterop.DocumentServerClass and calls DocumentGenericAPI with the O_Add_in
 * platform and partner codes, a payload string, an operation name and
 * LoginInfo.Instance.SessionGuid. The operation name string alone selects what the server does.
 * Payloads go out as text: empty, a number or Guid turned to a string, a caller-supplied string,
 * or an object run through CommonHelper.Serialize. Replies come back as text that is deserialized,
 * parsed as a bool, returned raw or discarded. CurrentUser holds the one shared piece of state, a
 * lazily fetched user, and GetEntities and DoIncrementalSync pair a server sync with reads from
 * EntityHelper's cache.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Document.UI.DocumentCentral.Interface.Entities;
using MELRILIX.Pfx.Document.Services.FileService;
using MELRILIX.Pfx.MDS.Service.Client;
using WK.Synelio.Document.Common.Models;
using MELRILIX.Pfx.Document.Services.AdminService;
using EntityType = MELRILIX.Pfx.Document.Services.AdminService.EntityType;
using System.Configuration;
using PSI = MELRILIX.Pfx.PSI;

namespace Melrilix.Pfx.OfficeAddin.Library
{
    public class AddinHelper
    {
        /// <summary>
        /// Guards the first load of _user so that concurrent first reads of CurrentUser make only
        /// one GetUserPSI round trip.
        /// </summary>
        private static readonly object LockObject = new object();
        /// <summary>
        /// Cached result of GetUserPSI; once non-null it is returned for the life of the process
        /// and never refreshed.
        /// </summary>
        private static User _user;
        public static User CurrentUser
        {
            get
            {
                // Double-checked lock: the outer test skips locking once the user is cached, and
                // the inner test stops a thread that waited on the lock from fetching a second
                // time. If GetUserPSI returns null, nothing is cached and the next read asks the
                // server again.
                if (_user == null)
                {
                    lock (LockObject)
                    {
                        if (_user == null)
                        {
                            _user = GetUserPSI();
                        }
                    }
                }
                return _user;
            }
        }

        /// <summary>
        /// Asks the server for the user with an empty payload and deserializes the reply into a
        /// User; it calls the server every time, so use CurrentUser for the cached copy.
        /// </summary>
        public static User GetUserPSI()
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            string results = serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                               (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                               string.Empty, "GetUser", LoginInfo.Instance.SessionGuid);
            return CommonHelper.Deserialize<User>(results);
        }

        /// <summary>
        /// Each call makes a fresh server request with an empty payload, and the reply text is
        /// deserialized as a bool.
        /// </summary>
        public static bool IsDocumentLicensedPSI()
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            string results = serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                               (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                               string.Empty, "IsDocumentLicensed", LoginInfo.Instance.SessionGuid);
            return CommonHelper.Deserialize<bool>(results);
        }

        /// <summary>
        /// Reads the OPInstall app setting locally, with no server call. A missing key gives false,
        /// since Convert.ToBoolean of a null string is false, while text other than true or false
        /// in any case throws FormatException to the caller, unlike PodHelper.IsOpInstalled, which
        /// turns that into false.
        /// </summary>
        public static bool IsOpModelPSI()
        {
            return Convert.ToBoolean(ConfigurationManager.AppSettings["OPInstall"]);
        }

        /// <summary>
        /// Returns the firm's client entities and syncs only when the cached lookup gives null: it
        /// asks the server for a full sync with the serialized param, reloads EntityHelper's cache,
        /// then looks up again. An empty list is returned without a sync, and the second lookup's
        /// result is returned as it is, including null.
        /// </summary>
        public static EntityList GetEntities(GetEntitiesParameter param)
        {
            var entityClientList = EntityHelper.GetEntitiesForOutlook(param.firmIntId, EntityType.Client);

            if (entityClientList == null)
            {
                var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
                // The full-sync reply is ignored; the outcome is judged only by the second lookup.
                serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                  (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                  CommonHelper.Serialize(param), "DoFullSync", LoginInfo.Instance.SessionGuid);

                //We should called this to build cache on client machine.
                EntityHelper.GetAllEntitiesFromCache(param.firmIntId);

                entityClientList = EntityHelper.GetEntitiesForOutlook(param.firmIntId, EntityType.Client);
            }

            return entityClientList;
        }

        /// <summary>
        /// Sends the firm id as its decimal text, for example 42 becomes "42", and asks for an
        /// incremental sync. It then reloads EntityHelper's cache for that firm; both the server
        /// reply and the reload's return value are discarded.
        /// </summary>
        public static void DoIncrementalSync(Int64 firmIntId)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              firmIntId.ToString(), "DoIncrementalSync", LoginInfo.Instance.SessionGuid);

            EntityHelper.GetAllEntitiesFromCache(firmIntId);
        }

        /// <summary>
        /// The Guid is sent in its default hyphenated text form, and the reply is deserialized into
        /// ClientDetails.
        /// </summary>
        public static ClientDetails GetClientDetails(Guid clientGuid)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            string clientDetailResult = serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                                          (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                                          clientGuid.ToString(), "GetClientDetails", LoginInfo.Instance.SessionGuid);

            return CommonHelper.Deserialize<ClientDetails>(clientDetailResult);
        }

        /// <summary>
        /// Returns the server's reply text unchanged, with no parsing.
        /// </summary>
        public static string GetShareSafeUrl()
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            return serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                     (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                     string.Empty, "GetShareSafeUrl", LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// addFileInfo is forwarded as the payload without serializing, so the caller must pass
        /// text already in the server's expected form; the reply is deserialized into
        /// FileUploadResponse.
        /// </summary>
        public static FileUploadResponse UploadFileToShareSafe(string addFileInfo)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            return CommonHelper.Deserialize<FileUploadResponse>(
                serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                addFileInfo, "UploadFileToShareSafe", LoginInfo.Instance.SessionGuid));
        }

        /// <summary>
        /// The reply must be boolean text: bool.Parse accepts true or false in any case, with
        /// surrounding whitespace, and throws on null or anything else. For example "True" gives
        /// true, and "yes" throws FormatException.
        /// </summary>
        public static bool SendShareSafeFileInfo(string sendfile)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            return bool.Parse(serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                sendfile, "SendShareSafeFileInfo", LoginInfo.Instance.SessionGuid));
        }

        /// <summary>
        /// Sends the serialized metadata list; no reply is read.
        /// </summary>
        public static void OpenAddFile(List<Metadata> metadataList)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(metadataList), "OpenAddFile", LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// Wraps the metadata and entity list in one parameter object so both travel in a single
        /// serialized payload. The returned Metadata is deserialized from the reply, a separate
        /// object from the argument.
        /// </summary>
        public static Metadata TransformToLinkedFile(Metadata metadata, EntityList entityList)
        {
            var param = new TransformToLinkedFileParameter { metadata = metadata, entityList = entityList };

            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            string result = serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                              CommonHelper.Serialize(param), "TransformToLinkedFile", LoginInfo.Instance.SessionGuid);
            return CommonHelper.Deserialize<Metadata>(result);
        }

        /// <summary>
        /// This method and the next three share one shape: the StateInfo is serialized and sent,
        /// the reply is ignored, and only the operation name differs, so choosing the method
        /// chooses the server operation.
        /// </summary>
        public static void CheckInFiles(StateInfo currentState)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(currentState), "CheckInFiles", LoginInfo.Instance.SessionGuid);
        }

        public static void CheckInExtendedFileAfterDirectEditingWithHybrid(StateInfo currentState)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(currentState), "CheckInExtendedFileAfterDirectEditingWithHybrid", LoginInfo.Instance.SessionGuid);
        }

        public static void CheckInExtendedFileAfterDirectEditing(StateInfo currentState)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(currentState), "CheckInExtendedFileAfterDirectEditing", LoginInfo.Instance.SessionGuid);
        }

        public static void CancelCheckOutDocuments(StateInfo currentState)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(currentState), "CancelCheckOutDocuments", LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// Fetches the firm contact with an empty payload on each call; unlike CurrentUser, nothing
        /// is cached.
        /// </summary>
        public static FirmContact GetFirmContactPSI()
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            string results = serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                               (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                               string.Empty, "GetFirmContact", LoginInfo.Instance.SessionGuid);
            return CommonHelper.Deserialize<FirmContact>(results);
        }

        public static AddinOpenFromDocumentResponse OpenFromDocument(Melrilix.Pfx.OfficeAddin.Types.AppType appType, bool isSharesafe)
        {
            // Despite its name, response holds the serialized request: the app type is sent as its
            // enum member name through ToString, together with the ShareSafe flag.
            var response = CommonHelper.Serialize(new AddinOpenFromDocumentInputParameter
                                                      {
                                                          Requestor = appType.ToString(), IsShareSafe = isSharesafe
                                                      });

            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            //OfficeOpenFromDocument is the mehthodname
            return CommonHelper.Deserialize<AddinOpenFromDocumentResponse>(
                serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                  (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                  response, "OfficeOpenFromDocument", LoginInfo.Instance.SessionGuid));
        }

        /// <summary>
        /// Packs the five audit values into one WriteSuccessAuditsParameter so they travel as one
        /// serialized payload; the reply is ignored.
        /// </summary>
        public static void WriteSuccessAudits(string transaction, MetadataList metadataList, string generalMessage, string detailMessage, Int64 userIntId)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();

            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(new WriteSuccessAuditsParameter
                                              {
                                                  transaction = transaction,
                                                  metadataList = metadataList,
                                                  generalMessage = generalMessage,
                                                  detailMessage = detailMessage,
                                                  userIntId = userIntId
                                              }), "WriteSuccessAudits", LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// Sends the addresses and the encrypted file list as one EmailEncryptionKeyParameter and
        /// ignores the reply.
        /// </summary>
        public static void EmailEncryptionKey(string from, string to, string cc, string bcc, EncryptedFileDetailList encryptedFiles)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(new EmailEncryptionKeyParameter
                                                                         {
                                                                             from = from,
                                                                             to = to,
                                                                             cc = cc,
                                                                             bcc = bcc,
                                                                             encryptedFiles = encryptedFiles
                                                                         }), "EmailEncryptionKey", LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// Builds the same payload as EmailEncryptionKey; only the operation name sent to the
        /// server differs.
        /// </summary>
        public static void EmailEncryptionKeyHybrid(string from, string to, string cc, string bcc, EncryptedFileDetailList encryptedFiles)
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              CommonHelper.Serialize(new EmailEncryptionKeyParameter
                                                                         {
                                                                             from = from,
                                                                             to = to,
                                                                             cc = cc,
                                                                             bcc = bcc,
                                                                             encryptedFiles = encryptedFiles
                                                                         }), "EmailEncryptionKeyHybrid", LoginInfo.Instance.SessionGuid);
        }

        /// <summary>
        /// Follows the same pattern as IsDocumentLicensedPSI: an empty payload, the reply
        /// deserialized as a bool, and a fresh request on every call.
        /// </summary>
        public static bool IsDocumentDistributedStorageEnabled()
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            string results = serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                                               (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                                               string.Empty, "IsDocumentDistributedStorageEnabled", LoginInfo.Instance.SessionGuid);
            return CommonHelper.Deserialize<bool>(results);
        }

        /// <summary>
        /// Sends an empty request and ignores the reply, so its only effects are the server round
        /// trip and any exception that call raises.
        /// </summary>
        public static void SessionCheck()
        {
            var serviceRuntime = new PSI.ComInterop.DocumentServerClass();
            serviceRuntime.DocumentGenericAPI((int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PlatformType.O_Add_in,
                                              (int)MELRILIX.Pfx.TPI.SDK.ServerSide.Common.PartnerType.O_Add_in,
                                              string.Empty, "SessionCheck", LoginInfo.Instance.SessionGuid);
        }
    }
}
