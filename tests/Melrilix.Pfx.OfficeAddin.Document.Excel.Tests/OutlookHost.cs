// What the tests stand in for: Outlook's mail items as the module reads them (a message in a folder).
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
        public OL.Items Items { get { return null; } }
        public OL.Folders Folders { get { return null; } }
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
}
