using System;
using System.Collections.Generic;
using System.Threading;
using Melrilix.Pfx.OfficeAddin.Document.Library;
using MELRILIX.Document.UI.Common.UIClasses;

namespace Melrilix.Pfx.OfficeAddin.Document.Word
{
    public partial class DocumentPfxOfficeModule
    {
        /// <summary>
        /// Takes the Word application the add-in host hands over, wires the document library and subscribes the
        /// document events.
        /// </summary>
        public override void OnAddinStartUp()
        {
            _application = (Microsoft.Office.Interop.Word.Application)ApplicationObject;
            _uiService = CreateUiService();
            Library.Main.Intialize(DocumentAuthenticationService.Instance);
            _application.DocumentBeforeClose += Application_DocumentBeforeClose;
            _application.WindowActivate += Application_WindowActivate;
        }

        /// <summary>Once signed in: the user's cache folders and the user as the document service knows them.</summary>
        public override void OnLogonCompleted()
        {
            Library.Main.InitializeCacheManager();
            _currentUser = DocumentHelper.GetUser();
        }

        /// <summary>
        /// Runs the action once Word has closed the document: from the VSTO document's Shutdown event or from a
        /// thread that polls the closing document, whichever comes first. Log-off waits for it (AddRef here,
        /// RemoveRef once it has run).
        /// </summary>
        private void ExcuteAfterDocumentClosed(Action<FileStateInfo> action, FileStateInfo documentInfo, Microsoft.Office.Interop.Word.Document doc)
        {
            var vstoDocument = ((Microsoft.Office.Tools.Word.Factory)AppFactory).GetVstoObject(doc);
            EventHandler shutdown = DocumentOnShutdown;
            lock (_pendingDocumentsToUpload)
            {
                _pendingDocumentsToUpload[vstoDocument] = Tuple.Create(documentInfo, action);
            }

            Main.AuthenticationService.AddRef();
            vstoDocument.Shutdown += shutdown;
            var thread = new Thread(ThreadMethod) { IsBackground = true };
            lock (runningThreads)
            {
                runningThreads.Add(thread);
            }
            thread.Start(Tuple.Create(thread, vstoDocument, shutdown));
        }
    }
}
