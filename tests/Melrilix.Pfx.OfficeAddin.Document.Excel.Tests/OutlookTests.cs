/*
 * Tests the Outlook module in four areas: start-up, each Outlook window's ribbon across Outlook
 * versions, the message file-type processor, and the stores for recipients and add-in options.
 * They use the Outlook application, mail item and folder types from OutlookHost, and the SignedIn
 * authentication service. Internal types are reached by reflection through their full names, so
 * renaming them breaks these tests only at run time. The shared "Document modules" collection
 * keeps these tests from running at the same time as others that set the static
 * Main.AuthenticationService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Melrilix.Pfx.OfficeAddin.Document.Outlook;
using Melrilix.Pfx.OfficeAddin.Tests;
using Melrilix.Pfx.OfficeAddin.Types;
using MELRILIX.Pfx.Document.Services.FileService;
using MELRILIX.Document.UI.DocumentCentral.Interface;
using MELRILIX.Document.UI.DocumentCentral.Interface.FileTypeProcessor;
using Xunit;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel.Tests
{
    /// <summary>
    /// The Outlook module (032). Its ribbon's markup is merged here (the AddFiles window that DocumentOutlookRibbon
    /// holds is given a base from OutlookHost.cs); its callbacks and licence refusal are not run: they open WPF views,
    /// and the share-safe send dialog is WPF too.
    /// </summary>
    [Collection("Document modules")]
    public class OutlookTests
    {
        [Fact]
        public void TheOutlookAddInLoadsAndStartsTheDocumentModuleForOutlook2013()
        {
            // Main.AuthenticationService is static, so it is set before the add-in is initialized.
            Main.AuthenticationService = new SignedIn();
            var outlook = new OutlookApplication();
            new AddIn(AppType.Outlook, null, outlook).Initialize();
            // The module's static Instance must hold the very application object handed to AddIn,
            // not a copy or a wrapper.
            Assert.Same(outlook, DocumentOutlookPfxOfficeModule.Instance.ApplicationObject);
        }

        [Fact]
        public void EachOutlookWindowsRibbonComesBackWithTheModulesGroupsInOutlook2007To2013()
        {
            // Stand adds a new resolve handler on each call. It has to run before the ribbon types
            // load.
            Wpf.Stand();
            Main.AuthenticationService = new SignedIn();
            var windows = new[]
            {
                ("Microsoft.Outlook.Appointment", "btnCoreConfiguration"),
                ("Microsoft.Outlook.Appointment", "btnCoreConfigHelp"),
                ("Microsoft.Outlook.Mail.Read", "btnDocumentOutlookSaveToDocument"),
                ("Microsoft.Outlook.Mail.Compose", "btnDocumentOutlookMailComposeAttachFiles"),
                ("Microsoft.Outlook.Explorer", "btnDocumentOutlookSaveToDocumentExplorer"),
                ("Microsoft.Outlook.Explorer", "btnDocumentOutlookMailComposeAttachFilesInline"),
            };
            // A window the module has no markup for gets the suite tab alone; Outlook 2007's explorer has no ribbon;
            // the 2013 explorer adds the inline reply's group.
            foreach (var (version, count) in new[] { ("12.0.6425", 4), ("14.0.4760", 5), ("15.0.4420", 6) })
            {
                // Each version gets a fresh add-in. Take(count) checks a growing prefix of
                // windows. With "12.0.6425", count 4 covers the appointment, read and compose
                // windows. With "14.0.4760", 5 adds the explorer's save button. With "15.0.4420",
                // 6 adds the inline reply's attach button.
                var addIn = new AddIn(AppType.Outlook, null, new OutlookApplication { Version = version });
                addIn.Initialize();
                // Each window's markup comes from the one ribbon object, through GetCustomUI with
                // the window's ribbon id.
                var ribbon = addIn.CreateRibbonExtensibilityObject();
                foreach (var (window, control) in windows.Take(count))
                    Assert.Contains(control, ModuleTests.Ids(ribbon.GetCustomUI(window)));
            }
        }

        [Fact]
        public void TheMsgProcessorRemembersAMessageByItsIdsAndFlagsDeletedChildren()
        {
            // The processor type is internal, so it is created by full name, with nonPublic set so
            // a non-public constructor can be used.
            var processor = (IFileTypeProcessor)Activator.CreateInstance(typeof(DocumentOutlookPfxOfficeModule).Assembly.GetType("Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor.MsgFileTypeProcessor"), true);
            var metadata = new Metadata();
            // Anything that is not a mail item gives no children and leaves the tag unset.
            Assert.Null(processor.GetChildItems(metadata, "not a message"));
            Assert.Null(metadata.FileTypeProcessorTag);
            // A message without attachments has no children, but the message is kept by its entry and store ids.
            Assert.Null(processor.GetChildItems(metadata, new MailItem()));
            var tag = metadata.FileTypeProcessorTag;
            // The tag is internal, so its properties are read by reflection. "entry-1" comes from
            // MailItem.EntryID and "store-1" from the StoreID of the folder that MailItem.Parent
            // returns.
            Assert.Equal("entry-1 store-1", tag.GetType().GetProperty("EmailEntryID").GetValue(tag) + " " + tag.GetType().GetProperty("EmailStoreID").GetValue(tag));
            // With a null child, DetachChild returns null.
            Assert.Null(processor.DetachChild(new Metadata(), null, Path.GetTempPath()));
            // A fresh MsgChildFile is built by reflection; deleting it through the processor only
            // marks it IsDeleted.
            var child = (ChildFile)Activator.CreateInstance(processor.GetType().Assembly.GetType("Melrilix.Pfx.OfficeAddin.Document.Outlook.FileTypeProcessor.MsgChildFile"), true);
            Assert.Equal("OutlookMessage", child.GetLayoutKey());
            processor.DeleteChild(metadata, child);
            Assert.True(child.IsDeleted);
        }

        [Fact]
        public void TheRecipientCacheKeepsOnlyRecipientsWithANumberAndReadsBackWhatItWrote()
        {
            // The cache file is written under ApplicationData\Document, so that folder has to
            // exist first.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Document"));
            var cached = new List<SFERecipient> { new SFERecipient { EmailId = "a@x.com", PhoneNumber = "111" }, new SFERecipient { EmailId = "b@x.com", PhoneNumber = "222" } };
            var sent = new BindingList<SFERecipient>
            {
                new SFERecipient { EmailId = "a@x.com", PhoneNumber = "" },
                new SFERecipient { EmailId = "b@x.com", PhoneNumber = "333" },
                new SFERecipient { EmailId = "c@x.com", PhoneNumber = "444" },
                new SFERecipient { EmailId = "d@x.com" },
            };
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Document", "RecipientCache.json");
            try
            {
                // The cached list has a with 111 and b with 222. The sent list has a with an empty
                // number, b with 333, c with 444 and d with no number. Reading back gives only b
                // with 333 and c with 444: a is dropped despite its cached 111, and d is dropped
                // too.
                OfficeAddinRecipientCache.WriteToRecipientCacheFile(sent, cached);
                var read = OfficeAddinRecipientCache.GetMfaList();
                Assert.Equal(new[] { "b@x.com 333", "c@x.com 444" }, read.Select(r => r.EmailId + " " + r.PhoneNumber));
                // The number 333 does not appear in the file's text, so numbers are not stored as
                // plain text.
                Assert.DoesNotContain("333", File.ReadAllText(file));
            }
            finally
            {
                // The file is deleted even when an assertion fails, so the next run starts without
                // a cache.
                File.Delete(file);
            }
        }

        [Fact]
        public void TheAddInOptionsAreSavedAndReadBackFromTheUsersStore()
        {
            var assembly = typeof(DocumentOutlookPfxOfficeModule).Assembly;
            // ConfigurationCache and ConfigurationData are internal, so they are found by full
            // name. The cache's methods are static and are invoked with a null target.
            var cache = assembly.GetType("Melrilix.Pfx.OfficeAddin.Document.Outlook.ConfigurationCache");
            var data = Activator.CreateInstance(assembly.GetType("Melrilix.Pfx.OfficeAddin.Document.Outlook.ConfigurationData"));
            data.GetType().GetProperty("DeleteSentMessage").SetValue(data, true);
            data.GetType().GetProperty("RemindDragAndDrop").SetValue(data, true);
            cache.GetMethod("UpdateDocumentAddInConfig").Invoke(null, new[] { data });
            var read = cache.GetMethod("GetDocumentAddInConfig").Invoke(null, null);
            // Only DeleteSentMessage and RemindDragAndDrop were set, so reading back gives false,
            // false, true and true in the listed order.
            Assert.Equal(new[] { false, false, true, true }, new[] { "DeleteReceivedMessage", "PromptSaveToDocument", "DeleteSentMessage", "RemindDragAndDrop" }.Select(p => (bool)read.GetType().GetProperty(p).GetValue(read)));
            // The object read back is the same one the DocumentOutlookConfig property holds.
            Assert.Same(read, cache.GetProperty("DocumentOutlookConfig").GetValue(null));
        }
    }
}
