// What the tests stand in for: Excel (application and workbooks, as the add-in host hands them to a module), the
// add-in framework's sign-in and messages, and the PSI document server (HTTP on 127.0.0.1).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Melrilix.Pfx.OfficeAddin.Types;
using MELRILIX.Pfx.PSI.Foundation.Consumer;
using Microsoft.Office.Core;
using XL = Microsoft.Office.Interop.Excel;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel.Tests
{
    /// <summary>
    /// Implements Excel's Workbook for the tests. FullName is its only state, and Name and Path are
    /// derived from it on each read: FullName "/tmp/a/b.xlsx" gives Name "b.xlsx" and Path
    /// "/tmp/a". Save, Close and SaveAs append to Calls so a test can check what the module did to
    /// the workbook, and in what order.
    /// </summary>
    public class Workbook : XL.Workbook
    {
        /// <summary>
        /// Entries are added in call order: "Save", "Close", or "SaveAs " followed by the format
        /// argument as text. A null format gives "SaveAs ".
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        public Workbook(string fullName) { FullName = fullName; }
        public string Name { get { return System.IO.Path.GetFileName(FullName); } }
        public string FullName { get; private set; }
        public string Path { get { return System.IO.Path.GetDirectoryName(FullName); } }
        public void Save() { Calls.Add("Save"); }
        public void Activate() { }
        public void Close(object saveChanges, object filename, object routeWorkbook) { Calls.Add("Close"); }

        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword, object readOnlyRecommended, object createBackup, XL.XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            // The filename argument must be a string, or the cast throws before anything is
            // written. After this line, Name and Path follow the new location.
            FullName = (string)filename;
            // The file is really written, with the text "workbook", so it exists at the new path
            // afterwards. The directory must already exist, or File.WriteAllText throws and no
            // SaveAs call is logged.
            File.WriteAllText(FullName, "workbook");
            Calls.Add("SaveAs " + fileFormat);
        }
    }

    /// <summary>Opening a workbook makes it the active one.</summary>
    public class Workbooks : XL.Workbooks
    {
        readonly ExcelApplication application;
        /// <summary>
        /// The application is kept so that Open can make the workbook it creates the active one.
        /// </summary>
        public Workbooks(ExcelApplication application) { this.application = application; }
        /// <summary>
        /// Enumeration yields nothing, even after Open: code that walks Workbooks finds no open
        /// workbook.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() { yield break; }

        public XL.Workbook Open(string filename, object updateLinks, object readOnly, object format, object password, object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable, object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            // Every call ignores the options and builds a new Workbook, even for a path opened
            // before. The file need not exist. The new workbook becomes ActiveWorkbook and is
            // returned.
            return application.ActiveWorkbook = new Workbook(filename);
        }
    }

    public class ExcelApplication : XL.Application
    {
        /// <summary>
        /// Workbooks is created here with this application, so its Open can set ActiveWorkbook.
        /// Version is always "16.0".
        /// </summary>
        public ExcelApplication() { Workbooks = new Workbooks(this); }
        public XL.Workbook ActiveWorkbook { get; set; }
        public XL.Workbooks Workbooks { get; private set; }
        public string Version { get { return "16.0"; } }
        public event XL.AppEvents_WindowActivateEventHandler WindowActivate;
        public event XL.AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event XL.AppEvents_WorkbookDeactivateEventHandler WorkbookDeactivate;
        public event XL.AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;

        /// <summary>
        /// ActiveWorkbook is set before WindowActivate is raised, so handlers already see the new
        /// workbook. The window argument is null. The event is invoked without a null check, so a
        /// handler must be subscribed before this is called.
        /// </summary>
        public void Activate(XL.Workbook workbook) { ActiveWorkbook = workbook; WindowActivate(workbook, null); }
        /// <summary>
        /// cancel starts false and is passed by reference, so the return value is whatever the
        /// handlers left: true means one of them cancelled the close. Neither ActiveWorkbook nor
        /// Workbooks changes.
        /// </summary>
        public bool Close(XL.Workbook workbook) { bool cancel = false; WorkbookBeforeClose(workbook, ref cancel); return cancel; }
    }

    /// <summary>The framework's sign-in as it stands once the user is signed in; LogOn raises the suite's completed logon.</summary>
    public class SignedIn : IAuthenticationService
    {
        /// <summary>
        /// Raises LogonCompleted synchronously with LogonType.AuthenticatedModules. A handler must
        /// already be subscribed, since the event is invoked without a null check.
        /// </summary>
        public void LogOn() { LogonCompleted(this, new AuthenticationEventArgs { LogonType = LogonType.AuthenticatedModules }); }
        public bool IsAuthenticated { get { return true; } }
        public bool IsNonAuthenticatedModulesInitialized { get { return true; } }
        public bool UserCancelled { get { return false; } }
        public void Authenticate() { }
        public void PsiAuthenticate() { }
        public void LogOff() { }
        public void PsiLogOff() { }
        public bool EnsureApplicationIntialized(bool isSuiteAuthenticationRequired) { return true; }
        public event EventHandler<AuthenticationEventArgs> LogonCompleted;
        /// <summary>
        /// These accessors discard their handlers, so logon-cancelled and log-off handlers are
        /// never called.
        /// </summary>
        public event EventHandler<AuthenticationEventArgs> LogonCancelled { add { } remove { } }
        public event EventHandler<AuthenticationEventArgs> LogOffCompleted { add { } remove { } }
        public void AddRef() { }
        public void RemoveRef() { }
    }

    /// <summary>The framework's messages: answers prompts with Answer and keeps the errors it is handed.</summary>
    public class UiService : IUiService
    {
        /// <summary>
        /// Returned unchanged by both prompt methods. It is Yes unless a test sets it first.
        /// </summary>
        public MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult Answer = MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult.Yes;
        /// <summary>
        /// Filled only by the two Handle overloads; the Display methods drop their messages.
        /// LibraryTests asserts on this list.
        /// </summary>
        public readonly List<Exception> Errors = new List<Exception>();
        public void DisplayErrorMessage(string messageTitle, string errorMessage) { }
        public void DisplayWarningMessage(string messageTitle, string errorMessage) { }
        public void DisplayInformationMessage(string messageTitle, string message) { }
        public MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult DisplayYesNoCancelMessage(string messageTitle, string message) { return Answer; }
        public MELRILIX.CommonUIFramework.Controls.PFXMessageBoxResult DisplayYesNoMessage(string messageTitle, string message) { return Answer; }
        public void Handle(Exception exception, string title) { Errors.Add(exception); }
        public void Handle(Exception exception) { Errors.Add(exception); }
    }

    /// <summary>The PSI document server's publish call: each file gets a new Document Guid.</summary>
    public sealed class PsiServer : IDisposable
    {
        /// <summary>
        /// Answer's callbacks run on thread-pool threads, apart from the test's thread.
        /// </summary>
        readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Locked on each add, because Answer runs off the test thread. A test reading it while
        /// publishes are still arriving should take the same lock.
        /// </summary>
        public readonly List<PublishToDocDataContract> Requests = new List<PublishToDocDataContract>();

        /// <summary>
        /// Binds a fixed prefix, so only one PsiServer can be listening at a time; a second one
        /// fails at Start. The first accept is begun here, and each accept begins the next.
        /// </summary>
        public PsiServer()
        {
            listener.Prefixes.Add("http://127.0.0.1:48611/psi/");
            listener.Start();
            listener.BeginGetContext(Answer, null);
        }

        void Answer(IAsyncResult result)
        {
            HttpListenerContext context;
            // Once Dispose has closed the listener, the pending callback's EndGetContext throws.
            // Returning here ends the accept loop.
            try { context = listener.EndGetContext(result); } catch (Exception) { return; }
            // The next accept is begun before this request is handled, so a further publish can be
            // taken while this one is answered.
            listener.BeginGetContext(Answer, null);
            var request = new PublishToDocDataContract().Deserialize(new StreamReader(context.Request.InputStream).ReadToEnd());
            lock (Requests) Requests.Add(request);
            // Each file in the request gets an ErrorInfo whose ErrorDescription is a new Guid
            // string. The reply is otherwise the request as it came.
            foreach (var file in request.FileList) file.ErrorInfo = new ErrorInfoDataContract { ErrorDescription = Guid.NewGuid().ToString() };
            // The reply is the modified request serialized as UTF-8, written without setting a
            // status or content type, so the listener's defaults apply. Closing the response sends
            // it.
            byte[] body = System.Text.Encoding.UTF8.GetBytes(request.Serialize());
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Closing the listener makes the pending callback return at EndGetContext.
        /// </summary>
        public void Dispose() { listener.Close(); }
    }

    /// <summary>The core ribbon the add-in host builds over its modules' ribbons, for one Office version.</summary>
    public class HostRibbon : CorePfxOfficeRibbon
    {
        readonly OfficeVersion version;

        /// <summary>
        /// The module ribbons go to the base unchanged; only the Office version is held here.
        /// </summary>
        public HostRibbon(OfficeVersion version, params PfxOfficeRibbon[] modules) : base(modules) { this.version = version; }

        /// <summary>
        /// Reports the version given at construction, so a test chooses which Office version the
        /// core ribbon builds for.
        /// </summary>
        protected override OfficeVersion GetSupportedMainRibbonVersion() { return version; }
    }

    /// <summary>What Office hands to a callback: the control's id and tag from the markup.</summary>
    public class Control : IRibbonControl
    {
        /// <summary>
        /// Id and Tag are fixed at construction; Context is always null.
        /// </summary>
        public Control(string id, string tag) { Id = id; Tag = tag; }
        public string Id { get; private set; }
        public object Context { get { return null; } }
        public string Tag { get; private set; }
    }
}
