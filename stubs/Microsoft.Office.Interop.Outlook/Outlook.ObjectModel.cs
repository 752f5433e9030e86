// Stand-in for the Outlook primary interop assembly (Microsoft.Office.Interop.Outlook): the application, explorer,
// selection, folder, item, recipient and attachment interfaces with the members that 032 calls, and their events.
// Outlook itself is not here: a host (or a test) hands in objects that implement them.
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    public delegate void ApplicationEvents_11_ItemSendEventHandler(object Item, ref bool Cancel);

    public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler(Microsoft.Office.Core.CommandBar CommandBar, Selection Selection);

    public delegate void ApplicationEvents_11_ContextMenuCloseEventHandler(OlContextMenu ContextMenu);

    public delegate void ItemsEvents_ItemAddEventHandler(object Item);

    public interface Application
    {
        NameSpace Session { get; }
        string Version { get; }
        Explorers Explorers { get; }
        Explorer ActiveExplorer();
        Inspector ActiveInspector();
        NameSpace GetNamespace(string Type);

        event ApplicationEvents_11_ItemSendEventHandler ItemSend;
        event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;
        event ApplicationEvents_11_ContextMenuCloseEventHandler ContextMenuClose;
    }

    public interface NameSpace
    {
        Recipient CurrentUser { get; }
        Folders Folders { get; }
        object GetItemFromID(string EntryIDItem, object EntryIDStore);
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
        AddressEntry GetAddressEntryFromID(string ID);
    }

    /// <summary>
    /// Only enumeration is offered here; Outlook's Explorers also has Count and Item.
    /// </summary>
    public interface Explorers : IEnumerable
    {
    }

    public interface Explorer
    {
        Microsoft.Office.Core.CommandBars CommandBars { get; }
        MAPIFolder CurrentFolder { get; }
        Selection Selection { get; }
    }

    public partial interface Inspector
    {
        object CurrentItem { get; }
        Application Application { get; }
    }

    public interface Selection : IEnumerable
    {
        Application Application { get; }
        int Count { get; }
        object this[object Index] { get; }
    }

    public interface MAPIFolder
    {
        string Name { get; }
        string StoreID { get; }
        OlItemType DefaultItemType { get; }
        Items Items { get; }
        Folders Folders { get; }
    }

    public interface Folder : MAPIFolder
    {
    }

    public interface Folders : IEnumerable
    {
        int Count { get; }
    }

    public interface Items : IEnumerable
    {
        int Count { get; }
        event ItemsEvents_ItemAddEventHandler ItemAdd;
    }

    public interface MailItem
    {
        Application Application { get; }
        object Parent { get; }
        string EntryID { get; }
        string Subject { get; set; }
        string Body { get; set; }
        string HTMLBody { get; set; }
        string To { get; set; }
        string SenderName { get; }
        string SenderEmailAddress { get; }
        string SenderEmailType { get; }
        Recipients Recipients { get; }
        Attachments Attachments { get; }
        UserProperties UserProperties { get; }
        PropertyAccessor PropertyAccessor { get; }
        void Save();
        void SaveAs(string Path, object Type);
        void Send();
        void Delete();
        object Copy();
        object Move(MAPIFolder DestFldr);
    }

    public interface Recipient
    {
        string Name { get; }
        string Address { get; }
        int Type { get; set; }
        AddressEntry AddressEntry { get; }
    }

    public interface Recipients : IEnumerable
    {
        int Count { get; }
        Recipient Item(object Index);
    }

    public interface AddressEntry
    {
        string Name { get; }
        string Address { get; }
        OlAddressEntryUserType AddressEntryUserType { get; }
        AddressEntries Members { get; }
        PropertyAccessor PropertyAccessor { get; }
        ExchangeUser GetExchangeUser();
        ExchangeDistributionList GetExchangeDistributionList();
    }

    public interface AddressEntries : IEnumerable
    {
        int Count { get; }
    }

    public interface ExchangeUser : AddressEntry
    {
        string PrimarySmtpAddress { get; }
    }

    public interface ExchangeDistributionList : AddressEntry
    {
        string PrimarySmtpAddress { get; }
    }

    public interface PropertyAccessor
    {
        object GetProperty(string SchemaName);
        string BinaryToString(object Value);
    }

    public interface UserProperty
    {
        string Name { get; }
        object Value { get; set; }
    }

    public interface UserProperties : IEnumerable
    {
        int Count { get; }
        UserProperty this[object Index] { get; }
        UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields, object DisplayFormat);
        UserProperty Find(string Name, object Custom);
        void Remove(int Index);
    }

    public interface Attachment
    {
        string DisplayName { get; }
        string FileName { get; }
        int Index { get; }
        int Position { get; }
        void SaveAsFile(string Path);
    }

    public interface Attachments : IEnumerable
    {
        int Count { get; }
        Attachment this[object Index] { get; }
        Attachment Add(object Source, object Type, object Position, object DisplayName);
        void Remove(int Index);
    }

    public enum OlAddressEntryUserType
    {
        olExchangeUserAddressEntry = 0, olExchangeDistributionListAddressEntry = 1, olExchangePublicFolderAddressEntry = 2,
        olExchangeAgentAddressEntry = 3, olExchangeOrganizationAddressEntry = 4, olExchangeRemoteUserAddressEntry = 5,
        olOutlookContactAddressEntry = 10, olOutlookDistributionListAddressEntry = 11, olLdapAddressEntry = 20,
        olSmtpAddressEntry = 30, olOtherAddressEntry = 40
    }

    public enum OlAttachmentType { olByValue = 1, olByReference = 4, olEmbeddeditem = 5, olOLE = 6 }

    public enum OlContextMenu { olItemContextMenu = 0, olViewContextMenu = 1, olFolderContextMenu = 2, olAttachmentContextMenu = 3, olStoreContextMenu = 4, olShortcutContextMenu = 5 }

    /// <summary>
    /// Only five folders are listed; Outlook's OlDefaultFolders also has others, such as
    /// olFolderCalendar (9), olFolderContacts (10) and olFolderTasks (13).
    /// </summary>
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderDrafts = 16 }

    /// <summary>
    /// Outlook's OlItemType also has olDistributionListItem (7), which is not here.
    /// </summary>
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3, olJournalItem = 4, olNoteItem = 5, olPostItem = 6 }

    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    /// <summary>
    /// Outlook's OlSaveAsType also has olMHTML (10), which is not here.
    /// </summary>
    public enum OlSaveAsType { olTXT = 0, olRTF = 1, olTemplate = 2, olMSG = 3, olDoc = 4, olHTML = 5, olVCard = 6, olVCal = 7, olICal = 8, olMSGUnicode = 9 }

    /// <summary>
    /// Outlook's OlUserPropertyType also has olDuration, olKeywords, olPercent, olCurrency,
    /// olFormula, olCombination and olInteger, none of which are here.
    /// </summary>
    public enum OlUserPropertyType { olOutlookInternal = 0, olText = 1, olNumber = 3, olDateTime = 5, olYesNo = 6 }
}
