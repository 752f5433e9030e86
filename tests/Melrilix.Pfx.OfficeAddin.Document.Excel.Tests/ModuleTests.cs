/*
 * Drives the Excel add-in's Document module through test doubles of Excel, the Office ribbon host,
 * a publish server and a document service. Start signs a user in and brings the add-in up as
 * Office's runtime would. It then puts a recording UiService into the module by reflection, so
 * tests can set message-box answers and read the errors shown. Ribbon reads the module's private
 * ribbon. The tests check merged ribbon XML per Office version, callback answers, licence-based
 * enabling, Save to Document, opening from Document, and check-in or cancel-check-out on close.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Melrilix.Pfx.OfficeAddin.Tests;
using Melrilix.Pfx.OfficeAddin.Types;
using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Pfx.Document.Services.FileService;
using Microsoft.Office.Core;
using Xunit;
using RL = Melrilix.Pfx.OfficeAddin.Document.Library.Properties.Resources;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel.Tests
{
    /// <summary>
    /// The tests set static state (authentication, LoginInfo, the module instance), and xUnit runs
    /// the classes of one named collection one at a time.
    /// </summary>
    [Collection("Document modules")]
    public class ModuleTests
    {
        /// <summary>
        /// Callbacks receive a control id paired with one of these add-in identifiers.
        /// </summary>
        const string ExcelGuid = "{66771074-C02A-41a2-8BD3-6C3042452524}";
        const string WordGuid = "{6648F7C7-814F-45ee-9557-BA45ADE66CB2}";

        internal static string[] Ids(string customUI)
        {
            // Takes the id attribute of every element, in document order, and skips elements that
            // have none.
            return XDocument.Parse(customUI).Descendants().Select(e => (string)e.Attribute("id")).Where(id => id != null).ToArray();
        }

        /// <summary>The Excel add-in started as Office's add-in runtime starts it: it loads the module, then Office asks for the ribbon.</summary>
        static DocumentPfxOfficeModule Start(ExcelApplication excel)
        {
            // Authentication and login are set before the add-in starts, since its start-up may
            // read them.
            Main.AuthenticationService = new SignedIn();
            LoginInfo.Instance = new LoginInfo { UserName = "user", SessionGuid = Guid.NewGuid().ToString() };
            var addIn = new AddIn(AppType.Excel, null, excel);
            addIn.Initialize();
            addIn.CreateRibbonExtensibilityObject();
            var module = DocumentPfxOfficeModule.Instance;
            // Replaces the UI service after start-up, so the test double wins over the one set
            // during initialization.
            typeof(DocumentPfxOfficeModule).GetField("_uiService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(module, new UiService());
            return module;
        }

        static DocumentRibbon Ribbon(DocumentPfxOfficeModule module)
        {
            return (DocumentRibbon)typeof(DocumentPfxOfficeModule).GetField("_ribbon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
        }

        [Fact]
        public void TheModulesRibbonsMergeForEachOfficeVersionAndAnswerTheirCallbacks()
        {
            // Each Office version merges the module's ribbon differently: Office2010 yields the
            // save button and task pane, OfficeBase the open menu, and the Word module under
            // Office2013 its own save button.
            Start(new ExcelApplication());
            var excel = new HostRibbon(OfficeVersion.Office2010, new DocumentPfxOfficeModule().GetRibbon());
            var ids = Ids(((IRibbonExtensibility)excel).GetCustomUI("Microsoft.Excel.Workbook"));
            Assert.Contains("btnDocumentExcelSave", ids);
            Assert.Contains("taskDocumentExcel", ids);
            Assert.Contains("mnuDocumentExcelOpen", Ids(((IRibbonExtensibility)new HostRibbon(OfficeVersion.OfficeBase, new DocumentPfxOfficeModule().GetRibbon())).GetCustomUI("Microsoft.Excel.Workbook")));
            Assert.Contains("btnDocumentWordSave", Ids(((IRibbonExtensibility)new HostRibbon(OfficeVersion.Office2013, new Word.DocumentPfxOfficeModule().GetRibbon())).GetCustomUI("Microsoft.Word.Document")));

            Assert.Equal(RL.Ribbon_Menu_OpenFromDocument, excel.GetLabel(new Control("btnDocumentExcelOpen", ExcelGuid)));
            Assert.Equal(RL.Ribbon_Menu_TrakMyStepsStart, excel.GetLabel(new Control("btnDocumentTrackMySteps", ExcelGuid)));
            Assert.False(excel.GetPressed(new Control("togBtnTrackMySteps", ExcelGuid)));
            Assert.NotNull(excel.GetImage(new Control("togBtnTrackMySteps", ExcelGuid)));
            // A control without an image, such as the group, throws NotSupportedException rather
            // than returning null.
            Assert.Throws<NotSupportedException>(() => excel.GetImage(new Control("rgroupDocumentExcel", ExcelGuid)));
        }

        [Fact]
        public void WithoutADocumentLicenceTheRibbonIsDisabledOnceTheLicenceIsKnown()
        {
            Start(new ExcelApplication());
            var ribbon = new DocumentPfxOfficeModule().GetRibbon();
            var host = new HostRibbon(OfficeVersion.Office2010, ribbon);
            // Enabled while the licence is still unknown.
            Assert.True(host.GetEnabled(new Control("btnDocumentExcelOpen", ExcelGuid)));
            // The licence check the core ribbon makes before any action: nobody holding a Document licence is signed in.
            Assert.False((bool)typeof(PfxOfficeRibbon).GetMethod("HasUserLicenseToProduct", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ribbon, null));
            // Once the check has returned false, the same control reports disabled.
            Assert.False(host.GetEnabled(new Control("btnDocumentExcelOpen", ExcelGuid)));
        }

        [Fact]
        public void SaveToDocumentSavesTheWorkbookInItsFormatPublishesItAndUploadsItOnClose()
        {
            using (var psi = new PsiServer())
            {
                var book = new Workbook("Book1");
                var excel = new ExcelApplication { ActiveWorkbook = book };
                var module = Start(excel);

                // An unsaved "Book1" is saved with SaveAs as xlOpenXMLWorkbook, so it becomes
                // Book1.xlsx on disk before it is published.
                Ribbon(module).OnAction(new Control("btnDocumentExcelSave", ExcelGuid));
                Assert.Empty(((UiService)module.UiService).Errors);
                Assert.Equal(new[] { "SaveAs xlOpenXMLWorkbook" }, book.Calls);
                Assert.EndsWith("Book1.xlsx", book.FullName);
                Assert.True(File.Exists(book.FullName));
                var publish = psi.Requests.Single();
                Assert.Equal("OfficePlugin-SaveToDocument-1", publish.ClientID);
                // The first publish names Guid.Empty, a comma and the local path, while the
                // module's state gets a fresh file GUID and is marked for upload.
                Assert.Equal(Guid.Empty + "," + book.FullName, publish.FileList[0].FileName);
                var saved = module._stateInfo[book];
                Assert.True(saved.MarkedForUpload);
                Assert.NotEqual(Guid.Empty, saved.FileGuid);

                // Closing another workbook than the active one leaves this one alone; closing it uploads it.
                excel.Close(new Workbook("Other.xlsx"));
                Assert.Single(psi.Requests);
                excel.ActiveWorkbook = new Workbook("Other.xlsx");
                // Close returns false, so the close goes ahead. The workbook is saved in place,
                // then uploaded as request 2 under its file GUID.
                Assert.False(excel.Close(book));
                Assert.Equal("Save", book.Calls.Last());
                Assert.Equal("OfficePlugin-SaveToDocument-2", psi.Requests[1].ClientID);
                Assert.Equal(saved.FileGuid.ToString(), psi.Requests[1].FileList[0].FileName);
            }
        }

        [Fact]
        public void SavingToDocumentAgainSavesTheEditsInPlaceBeforeTheUpload()
        {
            using (var psi = new PsiServer())
            {
                var book = new Workbook("Book1");
                var module = Start(new ExcelApplication { ActiveWorkbook = book });
                Ribbon(module).OnAction(new Control("btnDocumentExcelSave", ExcelGuid));
                Ribbon(module).OnAction(new Control("btnDocumentExcelSave", ExcelGuid));
                Assert.Empty(((UiService)module.UiService).Errors);
                // The second save writes in place with Save rather than SaveAs, and each save
                // publishes once.
                Assert.Equal(new[] { "SaveAs xlOpenXMLWorkbook", "Save" }, book.Calls);
                Assert.Equal(2, psi.Requests.Count);
            }
        }

        [Fact]
        public void AFileOpenedFromDocumentIsRecordedAndNotSavedAgain()
        {
            var excel = new ExcelApplication();
            var module = Start(excel);
            string path = Path.Combine(Path.GetTempPath(), "Budget.xlsx");
            var metadata = new Metadata { FileGuid = Guid.NewGuid(), Name = "Budget.xlsx", FileStatus = 'O' };
            // Opening records the metadata and FromDocument for the workbook, and keeps Save to
            // Document disabled, also after activation.
            module.OpenDocument(metadata, path);
            Assert.Equal(path, excel.ActiveWorkbook.FullName);
            Assert.True(module._stateInfo[excel.ActiveWorkbook].FromDocument);
            Assert.Same(metadata, module._stateInfo[excel.ActiveWorkbook].Metadata);
            Assert.False(Ribbon(module).EnableSaveToDocument);
            excel.Activate(excel.ActiveWorkbook);
            Assert.False(Ribbon(module).EnableSaveToDocument);
            // A file that is not checked out to the user closes without a prompt, check-in or upload.
            ((UiService)module.UiService).Answer = MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.Cancel;
            // With status 'O' the close goes ahead without a prompt: a Cancel answer is never
            // asked for, and no error is recorded.
            Assert.False(excel.Close(excel.ActiveWorkbook));
            Assert.Empty(((UiService)module.UiService).Errors);
        }

        [Fact]
        public void ClosingACheckedOutWorkbookChecksItInOnYesCancelsTheCheckOutOnNoAndStaysOpenOnCancel()
        {
            using (var service = new DocumentService())
            {
                var excel = new ExcelApplication();
                var module = Start(excel);
                ((SignedIn)Main.AuthenticationService).LogOn();
                var ui = (UiService)module.UiService;
                var files = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
                var answers = new[] { MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.Yes, MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.No, MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.Cancel };
                for (int i = 0; i < 3; i++)
                {
                    module.OpenDocument(new Metadata { FileGuid = files[i], Name = "Budget.xlsx", FileStatus = 'I' }, Path.Combine(Path.GetTempPath(), "Budget" + i + ".xlsx"));
                    ui.Answer = answers[i];
                    // Yes checks in, No cancels the check-out, and only Cancel stops the close,
                    // returning true.
                    Assert.Equal(i == 2, excel.Close(excel.ActiveWorkbook));
                }
                Assert.Empty(ui.Errors);
                // Sorted because the two service calls can arrive in either order.
                Assert.Equal(new[] { "CancelCheckOut 42 " + files[1], "CheckIn 42 " + files[0] }, service.WaitFor(2).OrderBy(c => c));
            }
        }

        [Fact]
        public void ACheckInOrCancelCheckOutTheServerRefusesIsShownToTheUserOnTheUiThread()
        {
            var excel = new ExcelApplication();
            var module = Start(excel);
            // Signed in while the document service answers; it has stopped when the workbooks close.
            using (new DocumentService())
                ((SignedIn)Main.AuthenticationService).LogOn();
            var ui = (UiService)module.UiService;
            foreach (var answer in new[] { MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.Yes, MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.No })
            {
                module.OpenDocument(new Metadata { FileGuid = Guid.NewGuid(), Name = "Budget.xlsx", FileStatus = 'I' }, Path.Combine(Path.GetTempPath(), "Refused" + answer + ".xlsx"));
                ui.Answer = answer;
                // The close goes ahead; the failure reaches the UI service later.
                Assert.False(excel.Close(excel.ActiveWorkbook));
            }
            var frame = new System.Windows.Threading.DispatcherFrame();
            var watch = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(100) };
            DateTime end = DateTime.Now.AddSeconds(30);
            // Pumps the dispatcher until two errors arrive or 30 seconds pass, since they are
            // reported on the UI thread.
            watch.Tick += (s, e) => frame.Continue = ui.Errors.Count < 2 && DateTime.Now < end;
            watch.Start();
            System.Windows.Threading.Dispatcher.PushFrame(frame);
            watch.Stop();
            Assert.Equal(2, ui.Errors.Count);
            // Each error is a CommunicationException from the stopped service.
            Assert.All(ui.Errors, e => Assert.IsAssignableFrom<System.ServiceModel.CommunicationException>(e));
        }

        [Fact]
        public void SaveIsEnabledOnActivationUnlessTheWorkbookIsADraftOrEditedInPlace()
        {
            var excel = new ExcelApplication();
            var module = Start(excel);
            var ribbon = Ribbon(module);
            var book = new Workbook(Path.Combine(Path.GetTempPath(), "Plain.xlsx"));
            excel.Activate(book);
            Assert.True(ribbon.EnableSaveToDocument);

            // A workbook in the drafts folder disables Save to Document.
            excel.Activate(new Workbook(Path.Combine(LocalCacheManager.DraftsFolderpath, "Draft.xlsx")));
            Assert.False(ribbon.EnableSaveToDocument);

            Directory.CreateDirectory(LocalCacheManager.CacheFolderPath);
            // The direct-edit cache is JSON holding the workbook's short path, with backslashes
            // doubled to escape them in the JSON string.
            File.WriteAllText(DirectEditCache.FilePath, "[{\"FilePath\":\"" + CommonHelper.GetShortPathName(book.FullName).Replace("\\", "\\\\") + "\"}]");
            try
            {
                Assert.True(Library.SaveToDocument.IsFileInDirectEditingList(book.FullName));
                excel.Activate(book);
                // A file in the direct-edit list disables both the ribbon flag and the save
                // button.
                Assert.False(ribbon.EnableSaveToDocument);
                Assert.False(ribbon.GetEnabled(new Control("btnDocumentExcelSave", ExcelGuid)));
            }
            finally
            {
                // Deleted in finally, so later tests do not see the workbook as edited in place.
                File.Delete(DirectEditCache.FilePath);
            }
        }
    }
}
