/*
 * Lets the add-in treat an Outlook MailItem as a parent file whose attachments are child files.
 * GetChildItems lists the attachments and stores the message's entry and store IDs in the metadata
 * tag, and every later call that needs the message uses those IDs to look it up again. DetachChild
 * saves one attachment to disk, while DeleteChild only flags a child. Uploading then writes a .msg
 * without the flagged attachments, built from a copy so the mailbox message keeps them. Uploaded
 * and ChildUploaded then either delete the mailbox message or add HTML notes to its body recording
 * what was saved.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using Melrilix.Pfx.OfficeAddin.Document.Library.Properties;
using Melrilix.Pfx.OfficeAddin.Document.Outlook.Common;
using Melrilix.Pfx.OfficeAddin.Types;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Document.UI.DocumentCentral.Interface;
using MELRILIX.Document.UI.DocumentCentral.Interface.FileTypeProcessor;
using MELRILIX.Pfx.Document.Services.FileService;
using Microsoft.Office.Interop.Outlook;
using System.Globalization;
using System;
using System.Text;

namespace Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor
{
    class MsgFileTypeProcessor : IFileTypeProcessor
    {
        #region IFileTypeProcessor members
        /// <summary>
        /// Returns null, not an empty list, both when the tag isn't a MailItem and when the message
        /// has no attachments. Each call makes fresh GUIDs, so children from two calls never share
        /// a ChildGuid.
        /// </summary>
        public BindingList<ChildFile> GetChildItems(Metadata metadata, object tag)
        {
            if (tag == null || ((tag is MailItem) == false))
            {
                return null;
            }
            MailItem outlookMessage = tag as MailItem;

            BindingList<ChildFile> componentAttachments = null;

            componentAttachments = new BindingList<ChildFile>();

            // Outlook's Attachments collection is 1-based, so the loop runs from 1 through Count
            // inclusive; a message with three attachments reads indexes 1, 2 and 3.
            int attachmentcount = outlookMessage.Attachments.Count;


            for (int attachmentindex = 1; attachmentindex <= attachmentcount; attachmentindex++)
            {
                // Each attachment is wrapped in ComItem and disposed at the end of the block,
                // after its fields have been copied into the MsgChildFile.
                using (ComItem<Attachment> attachment = new ComItem<Attachment>(outlookMessage.Attachments[attachmentindex]))
                {
                    // Index holds Attachment.Index, which DetachChild and ChildUploading later
                    // pass to Attachments[...] to fetch the same attachment, so the message's
                    // attachment list must not change between these calls.
                    componentAttachments.Add(new MsgChildFile
                                             {
                                                 ChildGuid = Guid.NewGuid(),
                                                 DisplayName = attachment.Value.DisplayName,
                                                 FileName = attachment.Value.FileName,
                                                 Position = attachment.Value.Position,
                                                 Index = attachment.Value.Index,
                                                 Size = -1,
                                             });
                }
            }

            // The tag is set before the empty check, so a message with no attachments still has
            // its IDs recorded for Uploading and Uploaded, even though null is returned.
            metadata.FileTypeProcessorTag = new MsgProperties()
                                                {
                                                    EmailEntryID = outlookMessage.EntryID,
                                                    EmailStoreID = outlookMessage.GetParentStoreID(),
                                                };

            if (componentAttachments.Count == 0)
            {
                return null;
            }
            else
            {
                return componentAttachments;
            }
        }

        /// <summary>
        /// Saves one attachment to a uniquely named file in the given folder and returns metadata
        /// for that file as a detached child. It returns null when the parent tag isn't
        /// MsgProperties, the message can't be found or the attachment is missing. The child must
        /// be a MsgChildFile, or the cast throws InvalidCastException.
        /// </summary>
        public Metadata DetachChild(Metadata metadata, ChildFile child, string folderPathToSaveDetachedFile)
        {
            Metadata detachChildMetadata = null;

            if (metadata.FileTypeProcessorTag == null || ((metadata.FileTypeProcessorTag is MsgProperties) == false))
            {
                return null;
            }

            MsgProperties msgProperties = metadata.FileTypeProcessorTag as MsgProperties;

            using (ComItem<MailItem> outlookMessage = new ComItem<MailItem>(OutlookHelper.FindOutlookMessageByID(msgProperties.EmailEntryID, msgProperties.EmailStoreID)))
            {
                if (outlookMessage.Value == null)
                {
                    return null;
                }

                using (ComItem<Attachment> attachment = new ComItem<Attachment>(outlookMessage.Value.Attachments[((MsgChildFile)child).Index]))
                {
                    if (attachment.Value == null)
                    {
                        return null;
                    }

                    // The new metadata links back to the parent metadata and to the child;
                    // ChildUploading and ChildUploaded follow these links to reach the parent's
                    // MsgProperties and the attachment Index.
                    detachChildMetadata = new Metadata();
                    detachChildMetadata.FileTypeProcessorIsDetached = true;
                    detachChildMetadata.FileTypeProcessorParent = metadata;
                    detachChildMetadata.FileTypeProcessorChild = child;

                    detachChildMetadata.Name = attachment.Value.FileName;
                    // The GUID goes between base name and extension, so detaching the same name
                    // twice doesn't collide: "report.pdf" becomes "report" + a new GUID + ".pdf",
                    // while Name keeps "report.pdf".
                    detachChildMetadata.FileName = Path.GetFileNameWithoutExtension(detachChildMetadata.Name) + Guid.NewGuid().ToString() + Path.GetExtension(detachChildMetadata.Name);
                    detachChildMetadata.LocalSourceFilePath = Path.Combine(folderPathToSaveDetachedFile, detachChildMetadata.FileName);
                    detachChildMetadata.DeleteSourceAfterUpload = true;

                    attachment.Value.SaveAsFile(detachChildMetadata.GetSourceFilePath());
                    // IsDetached is set only after SaveAsFile returns, so a save that throws
                    // leaves the child unflagged and Uploading won't remove that attachment.
                    child.IsDetached = true;
                }
            }

            return detachChildMetadata;
        }

        /// <summary>
        /// Only flags the child. The attachment is removed from the uploaded .msg later by
        /// Uploading, and the mailbox message is not changed here. A null child is ignored.
        /// </summary>
        public void DeleteChild(Metadata metadata, ChildFile child)
        {
            if (child == null)
            {
                return;
            }

            child.IsDeleted = true;
        }

        /// <summary>
        /// Removes deleted or detached children from the email message
        /// Saves the email message to the localSourceFilePath
        /// </summary>
        public void Uploading(Metadata parentMetadata)
        {
            if (parentMetadata.FileTypeProcessorTag == null || ((parentMetadata.FileTypeProcessorTag is MsgProperties) == false))
            {
                return;
            }

            MsgProperties msgProperties = parentMetadata.FileTypeProcessorTag as MsgProperties;

            // Attachments are removed only if at least one child is flagged; otherwise the else
            // branch saves the message unchanged.
            if (parentMetadata.ChildItems != null &&
                parentMetadata.ChildItems.Count > 0 &&
                parentMetadata.ChildItems.Any(c => c.IsDeleted || c.IsDetached))
            {
                // Copy() gives a duplicate MailItem, so removals never touch the mailbox original,
                // whose attachment Index values DetachChild and ChildUploading still rely on.
                using (ComItem<MailItem> outlookMessage = new ComItem<MailItem>((MailItem)OutlookHelper.FindOutlookMessageByID(msgProperties.EmailEntryID, msgProperties.EmailStoreID).Copy()))
                {
                    if (outlookMessage.Value == null)
                    {
                        return;
                    }

                    // Count is read again on every pass because Remove shrinks the collection.
                    for (int attachmentIndex = 1; attachmentIndex <= outlookMessage.Value.Attachments.Count; attachmentIndex++)
                    {
                        using (ComItem<Attachment> attachment = new ComItem<Attachment>(outlookMessage.Value.Attachments[attachmentIndex]))
                        {
                            // Attachments are matched to flagged children by DisplayName, ignoring
                            // case under the current culture, so every attachment that shares a
                            // flagged child's display name is removed.
                            if (parentMetadata.ChildItems.Any(c => (c.IsDeleted || c.IsDetached) && c.DisplayName.Equals(attachment.Value.DisplayName, StringComparison.CurrentCultureIgnoreCase)))
                            {
                                outlookMessage.Value.Attachments.Remove(attachment.Value.Index);
                                // Removing an attachment shifts later ones down one slot, so the
                                // index steps back to check the same slot again. With A, B, C and
                                // A flagged, A goes at 1, the index drops to 0, and the loop's
                                // increment brings it back to 1, which now holds B.
                                attachmentIndex--;
                            }
                        }
                    }

                    // The copy, with the flagged attachments removed, is what gets written to the
                    // source path as a .msg file.
                    outlookMessage.Value.SaveAs(parentMetadata.GetSourceFilePath(), OlSaveAsType.olMSG);

                    // Move returns the item now in Deleted Items. That moved copy is saved with
                    // its subject reassigned and then deleted; deleting an item already in Deleted
                    // Items removes it from the store, so the copy doesn't stay in the mailbox.
                    using (ComItem<MailItem> copyOutlookMessage = new ComItem<MailItem>((MailItem)outlookMessage.Value.Move(DocumentOutlookPfxOfficeModule.Instance.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems))))
                    {
                        copyOutlookMessage.Value.Subject = copyOutlookMessage.Value.Subject;
                        copyOutlookMessage.Value.Save();
                        copyOutlookMessage.Value.Delete();
                    }
                }
            }
            else
            {
                using (ComItem<MailItem> outlookMessage = new ComItem<MailItem>(OutlookHelper.FindOutlookMessageByID(msgProperties.EmailEntryID, msgProperties.EmailStoreID)))
                {
                    if (outlookMessage.Value == null)
                    {
                        return;
                    }

                    // With nothing flagged, the original message is written out as is, with all
                    // its attachments.
                    outlookMessage.Value.SaveAs(parentMetadata.GetSourceFilePath(), OlSaveAsType.olMSG);
                }
            }//end else

            return;
        }

        /// <summary>
        /// Runs on the mailbox message after the parent upload. Depending on how the message
        /// arrived and on configuration, it either moves the message to Deleted Items or puts a
        /// saved-to note at the top of its body. It never touches the .msg file written by
        /// Uploading.
        /// </summary>
        public void Uploaded(Metadata parentMetadata)
        {
            if (parentMetadata.FileTypeProcessorTag == null || ((parentMetadata.FileTypeProcessorTag is MsgProperties) == false))
            {
                return;
            }

            MsgProperties msgProperties = parentMetadata.FileTypeProcessorTag as MsgProperties;

            using (ComItem<MailItem> outlookMessage = new ComItem<MailItem>(OutlookHelper.FindOutlookMessageByID(msgProperties.EmailEntryID, msgProperties.EmailStoreID)))
            {
                if (outlookMessage.Value == null)
                {
                    return;
                }

                bool deleteAfterSaved = false;

                // A missing or empty source-operation property yields Unknown; any other text must
                // name a SourceOperation member, or Enum.Parse throws.
                SourceOperation sourceOperation = String.IsNullOrEmpty(outlookMessage.Value.GetUserProperty(OutlookHelper.SourceOperationProperty)) ?
                                                SourceOperation.Unknown : (SourceOperation)Enum.Parse(typeof(SourceOperation), outlookMessage.Value.GetUserProperty(OutlookHelper.SourceOperationProperty));

                // Inbox follows DeleteReceivedMessage, Send and SendAndSave follow
                // DeleteSentMessage, and every other value, including Unknown, keeps the message.
                switch (sourceOperation)
                {
                    case SourceOperation.Inbox:
                        deleteAfterSaved = ConfigurationCache.DocumentOutlookConfig.DeleteReceivedMessage;
                        break;
                    case SourceOperation.Send:
                    case SourceOperation.SendAndSave:
                        deleteAfterSaved = ConfigurationCache.DocumentOutlookConfig.DeleteSentMessage;
                        break;
                }

                // Removed before the branch, so a message that is kept also loses its
                // source-operation marker.
                outlookMessage.Value.RemoveUserProperty(OutlookHelper.SourceOperationProperty);

                if (deleteAfterSaved)
                {
                    // clean up the user properties
                    outlookMessage.Value.RemoveUserProperty(OutlookHelper.SourceOperationProperty);
                    outlookMessage.Value.RemoveUserProperty(OutlookHelper.HasDocumentAttachmentsProperty);
                    outlookMessage.Value.RemoveUserProperty(OutlookHelper.DocumentMetadataProperty);
                    outlookMessage.Value.RemoveUserProperty(OutlookHelper.EncryptedFilesProperty);
                    outlookMessage.Value.RemoveUserProperty(OutlookHelper.SaveToDocumentProperty);
                    outlookMessage.Value.RemoveUserProperty(OutlookHelper.SourceOperationProperty);

                    // Deleted Items is resolved through the MAPI namespace of the module's Outlook
                    // application.
                    using (ComItem<NameSpace> outlookNameSpace = new ComItem<NameSpace>(DocumentOutlookPfxOfficeModule.Instance.Application.GetNamespace("MAPI")))
                    {
                        using (ComItem<MAPIFolder> deletedFolder = new ComItem<MAPIFolder>(outlookNameSpace.Value.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems)))
                        {
                            outlookMessage.Value.Move(deletedFolder.Value);
                        }
                    }
                }
                else
                {
                    //need to modify the message
                    string activityDetailMessage = String.Format(CultureInfo.CurrentCulture, Resources.AddFiles_Msg_SavedClient_Outlook,
                                                                 OutlookHelper.ContentStyle,
                                                                 parentMetadata.EntityType.ToEntityTypeString(),
                                                                 parentMetadata.EntityName,
                                                                 System.DateTime.Now);
                    // The note goes in front of the existing HTML body and is then saved. It is
                    // formatted from the content style, entity type string, entity name and
                    // current local time.
                    outlookMessage.Value.HTMLBody = activityDetailMessage + outlookMessage.Value.HTMLBody;
                    outlookMessage.Value.Save();
                }
            }
        }
        #endregion

        /// <summary>
        /// For a detached child whose file is no longer at its source path, saves the attachment
        /// there again from the mailbox message. Nothing happens for non-detached metadata, for a
        /// parent tag that isn't MsgProperties, or when the file still exists. The child must be a
        /// MsgChildFile for the cast.
        /// </summary>
        public void ChildUploading(Metadata childMetadata)
        {
            if (!childMetadata.FileTypeProcessorIsDetached)
            {
                return;
            }
            if (childMetadata.FileTypeProcessorParent.FileTypeProcessorTag == null || ((childMetadata.FileTypeProcessorParent.FileTypeProcessorTag is MsgProperties) == false))
            {
                return;
            }

            MsgProperties msgProperties = childMetadata.FileTypeProcessorParent.FileTypeProcessorTag as MsgProperties;
            // The attachment is fetched by the Index captured in GetChildItems, which refers to
            // the mailbox message's attachment list, not to the copy used in Uploading.
            if (!File.Exists(childMetadata.GetSourceFilePath()))
            {
                using (ComItem<MailItem> message = new ComItem<MailItem>(OutlookHelper.FindOutlookMessageByID(msgProperties.EmailEntryID, msgProperties.EmailStoreID)))
                {
                    if (message.Value == null)
                    {
                        return;
                    }
                    using(ComItem<Attachment> attachment = new ComItem<Attachment>(message.Value.Attachments[((MsgChildFile)childMetadata.FileTypeProcessorChild).Index]))
                    {
                        if (attachment.Value == null)
                        {
                            return;
                        }
                        attachment.Value.SaveAsFile(childMetadata.GetSourceFilePath());
                    }//end using attachment
                }//end using message
            }//end if
        }

        /// <summary>
        /// Adds an activity note to the end of the mailbox message's HTML body, whereas Uploaded
        /// puts its note at the start.
        /// </summary>
        public void ChildUploaded(Metadata childMetadata)
        {
            if (!childMetadata.FileTypeProcessorIsDetached)
            {
                return;
            }
            if (childMetadata.FileTypeProcessorParent.FileTypeProcessorTag == null || ((childMetadata.FileTypeProcessorParent.FileTypeProcessorTag is MsgProperties) == false))
            {
                return;
            }

            MsgProperties msgProperties = childMetadata.FileTypeProcessorParent.FileTypeProcessorTag as MsgProperties;
            using (ComItem<MailItem> message = new ComItem<MailItem>(OutlookHelper.FindOutlookMessageByID(msgProperties.EmailEntryID, msgProperties.EmailStoreID)))
            {
                StringBuilder activityDetailStringBuilder = new StringBuilder();
                // IsDetached is checked first, so a child flagged both detached and deleted gets
                // the saved note, which also names the entity the file was saved to.
                if (childMetadata.FileTypeProcessorChild.IsDetached)
                {
                    activityDetailStringBuilder.AppendFormat(CultureInfo.CurrentCulture,
                        Resources.AddFiles_Msg_AttachmentSaved_Outlook,
                        OutlookHelper.ContentStyle,
                        childMetadata.FileTypeProcessorChild.DisplayName,
                        System.DateTime.Now,
                        childMetadata.EntityType.ToEntityTypeString(),
                        childMetadata.EntityName);
                }
                else if (childMetadata.FileTypeProcessorChild.IsDeleted)
                {
                    // The deleted note is formatted without an explicit culture and carries only
                    // the style, display name and time.
                    activityDetailStringBuilder.AppendFormat(Resources.AddFiles_Msg_AttachmentDeleted_Outlook,
                        OutlookHelper.ContentStyle,
                        childMetadata.FileTypeProcessorChild.DisplayName,
                        System.DateTime.Now);
                }
                else
                {
                    // A child that is neither detached nor deleted leaves the body unchanged and
                    // the message unsaved.
                    Logger.Write("The attachement was either deleted nor detached comes to process here");
                    return;
                }

                // The same closing markup is added after whichever note was built.
                activityDetailStringBuilder.Append("</div><br /><br />");
                message.Value.HTMLBody += activityDetailStringBuilder.ToString();
                message.Value.Save();
            }

        }
    }
}
