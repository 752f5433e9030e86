// What the tests stand in for: Outlook as it hands itself to the add-in, and its mail items as the module reads them
// (a message in a folder), and the base of the Add Files window, which the Outlook ribbon's field names.
using System;
using System.Collections;
using System.Collections.Generic;
using OL = Microsoft.Office.Interop.Outlook;

namespace Melrilix.Pfx.OfficeAddin.Document.Excel.Tests
{
    public class MailFolder : OL.MAPIFolder
    {
        public string Name { get { return "Inbox"; } }
        public string StoreID { get { return "store-1"; } }
        public OL.OlItemType DefaultItemType { get { return OL.OlItemType.olMailItem; } }
        public OL.Items Items { get; } = new Items();
        public OL.Folders Folders { get { return null; } }
    }

    public class Items : List<object>, OL.Items
    {
        public event OL.ItemsEvents_ItemAddEventHandler ItemAdd;
    }

    /// <summary>Outlook (2013 unless a test sets its version) as it hands itself to the add-in, with no explorer open; it is its own session.</summary>
    public class OutlookApplication : OL.Application, OL.NameSpace
    {
        public OL.NameSpace Session { get { return this; } }
        public string Version { get; set; } = "15.0.4420";
        public OL.Explorers Explorers { get { return null; } }
        public OL.Explorer ActiveExplorer() { return null; }
        public OL.Inspector ActiveInspector() { return null; }
        public OL.NameSpace GetNamespace(string type) { return this; }
        public event OL.ApplicationEvents_11_ItemSendEventHandler ItemSend;
        public event OL.ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;
        public event OL.ApplicationEvents_11_ContextMenuCloseEventHandler ContextMenuClose;

        public OL.Recipient CurrentUser { get { return null; } }
        public OL.Folders Folders { get { return null; } }
        public object GetItemFromID(string entryIDItem, object entryIDStore) { return null; }
        public OL.MAPIFolder GetDefaultFolder(OL.OlDefaultFolders folderType) { return new MailFolder(); }
        public OL.AddressEntry GetAddressEntryFromID(string id) { return null; }
    }

    /// <summary>A message without attachments: each attachment Outlook hands over is a COM object that the module releases, which only Outlook can give.</summary>
    public class Attachments : List<OL.Attachment>, OL.Attachments
    {
        public new OL.Attachment this[object index] { get { return base[(int)index - 1]; } }
        public OL.Attachment Add(object source, object type, object position, object displayName) { return null; }
        public void Remove(int index) { RemoveAt(index - 1); }
    }

    public class MailItem : OL.MailItem
    {
        public MailItem() { Attachments = new Attachments(); }
        public OL.Application Application { get { return null; } }
        public object Parent { get { return new MailFolder(); } }
        public string EntryID { get { return "entry-1"; } }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public string To { get; set; }
        public string SenderName { get { return null; } }
        public string SenderEmailAddress { get { return null; } }
        public string SenderEmailType { get { return null; } }
        public OL.Recipients Recipients { get { return null; } }
        public OL.Attachments Attachments { get; private set; }
        public OL.UserProperties UserProperties { get { return null; } }
        public OL.PropertyAccessor PropertyAccessor { get { return null; } }
        public void Save() { }
        public void SaveAs(string path, object type) { }
        public void Send() { }
        public void Delete() { }
        public object Copy() { return this; }
        public object Move(OL.MAPIFolder destination) { return this; }
    }

    /// <summary>Mono has no PresentationFramework: asked for it, the runtime is given this assembly, whose Window is the
    /// Add Files window's base, so that the Outlook ribbon, which keeps that window in a field, loads.</summary>
    public static class Wpf
    {
        public static void Stand()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => e.Name.StartsWith("PresentationFramework,") ? typeof(System.Windows.Window).Assembly : null;
        }
    }
}

namespace System.Windows
{
    public class Window { }
}
