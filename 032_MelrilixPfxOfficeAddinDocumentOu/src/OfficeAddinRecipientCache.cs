/*
 * Keeps a per-user cache of recipients' phone numbers, matched by email, in a file under the
 * roaming application data folder. WriteToRecipientCacheFile merges an incoming list into the
 * existing cache list and rewrites the whole file, and GetMfaList reads it back. Both methods
 * build the path from the same folder and file name and share one lazily created serializer. On
 * disk the file holds Base64 text of the JSON list after it has passed through
 * EntityHelper.EncryptAndSerializeForOutlook, so reading undoes the steps in reverse order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Pfx.Document.Services.FileService;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook
{
public class OfficeAddinRecipientCache
{
    #region Field
    private const string APP_FOLDER = "Document";
    private static string _recipientCacheJsonFile = "RecipientCache.json";
    private static OfficeAddinRecipientCache _singletonInstance = null;

    internal static CacheScope Scope = CacheScope.User;
    /// <summary>
    /// Reassigned on every read and write call rather than computed once.
    /// </summary>
    private static string JsonFileLocation;
    /// <summary>
    /// Created by whichever method runs first and reused by both afterwards.
    /// </summary>
    private static DataContractJsonSerializer _recipientCacheSerializer;
    private static bool __requiresEncryption = false;
    private static bool __cacheEncrypted = true;

    #endregion
    public const string DataNotAvailableForDecryption = "50257";
    private OfficeAddinRecipientCache()
    {


    }
    internal static OfficeAddinRecipientCache Instance
    {
        get
        {
            if (_singletonInstance == null)
            {
                _singletonInstance = new OfficeAddinRecipientCache();
            }

            return _singletonInstance;
        }
    }
    /// <summary>
    /// Recipients already in the cache with the same EmailId take the incoming phone number, even
    /// an empty one; unseen recipients are added only if they have a number. Entries left with no
    /// number are then dropped, so clearing a number deletes the entry. Example: cache [a:"123"],
    /// list [a:"", b:"456"] gives a:"" after the loop and [b:"456"] after the removal.
    /// </summary>
    public static void WriteToRecipientCacheFile(BindingList<SFERecipient> list, List<SFERecipient> cacheRecipients)
    {
        // With no existing cache but a non-empty incoming list, merging starts from an empty list.
        if (list != null && list.Count() > 0 && cacheRecipients == null)
        {
            cacheRecipients = new List<SFERecipient>();
        }

        if (cacheRecipients != null)
        {
            foreach (SFERecipient r in list)
            {
                var recipientToBeUpdated = cacheRecipients.Where(c => c.EmailId == r.EmailId);
                if (recipientToBeUpdated != null && recipientToBeUpdated.Count() > 0)
                {
                    recipientToBeUpdated.ForEach(a => a.PhoneNumber = r.PhoneNumber);
                }
                else
                {
                    if (!string.IsNullOrEmpty(r.PhoneNumber))
                    {
                        cacheRecipients.Add(r);
                    }
                }
            }

            cacheRecipients.RemoveAll(c => string.IsNullOrEmpty(c.PhoneNumber));
        }

        // Nothing is written if the folder does not exist; it is not created here.
        if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER)))
        {
            JsonFileLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER), _recipientCacheJsonFile);

            if (_recipientCacheSerializer == null)
            {
                _recipientCacheSerializer = new DataContractJsonSerializer(typeof(List<SFERecipient>));
            }

            // FileMode.Create truncates any existing file, so the file always holds only the
            // merged list.
            using (FileStream f = File.Open(JsonFileLocation, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter sr = new StreamWriter(f))
                {
                    byte[] encryptedContent = null;

                    using (MemoryStream ms = new System.IO.MemoryStream())
                    {
                        // If cacheRecipients is still null at this point, the null value is
                        // serialized.
                        _recipientCacheSerializer.WriteObject(ms, cacheRecipients);
                        encryptedContent = ms.ToArray();
                    }

                    // Despite its name, encryptedContent holds the plain JSON bytes that are
                    // passed to the helper.
                    byte[] serializedBytes = EntityHelper.EncryptAndSerializeForOutlook(encryptedContent);
                    sr.Write(Convert.ToBase64String(serializedBytes));
                }
            }
        }
    }
    /// <summary>
    /// Returns null when the folder or file is missing; otherwise it Base64-decodes the file text,
    /// passes the bytes to DeserializeAndDecryptForOutlook, and reads the JSON list from the
    /// result.
    /// </summary>
    public static List<SFERecipient> GetMfaList()
    {
        List<SFERecipient> cacheRecipients = null;

        if (_recipientCacheSerializer == null)
        {
            _recipientCacheSerializer = new DataContractJsonSerializer(typeof(List<SFERecipient>));
        }

        if (Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER)))
        {

            JsonFileLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER), _recipientCacheJsonFile);

            if (File.Exists(JsonFileLocation))
            {
                using (FileStream f = File.Open(JsonFileLocation, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (StreamReader sr = new StreamReader(f))
                    {
                        using (MemoryStream ms = new MemoryStream(EntityHelper.DeserializeAndDecryptForOutlook(Convert.FromBase64String(sr.ReadToEnd()))))
                        {
                            cacheRecipients = (List<SFERecipient>)_recipientCacheSerializer.ReadObject(ms);
                        }
                    }
                }
            }
        }

        return cacheRecipients;
    }
}
}
