// Stand-in for the Outlook primary interop assembly (Microsoft.Office.Interop.Outlook): the application, explorer,
// selection, folder, item, recipient and attachment interfaces with the members that 032 calls, and their events.
// Outlook itself is not here: a host (or a test) hands in objects that implement them.
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    public interface Application
    {
    }

    public interface Explorer
    {
    }

    public interface Selection : IEnumerable
    {
    }

    public interface Folder
    {
    }

    public interface Items : IEnumerable
    {
    }

    public interface MailItem
    {
    }

    public interface Recipient
    {
    }

    public interface Recipients : IEnumerable
    {
    }

    public interface AddressEntry
    {
    }

    public interface Attachment
    {
    }

    public interface Attachments : IEnumerable
    {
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

    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderDrafts = 16 }

    public enum OlItemType { olMailItem = 0 }

    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public enum OlSaveAsType { olTXT = 0, olRTF = 1, olTemplate = 2, olMSG = 3, olDoc = 4, olHTML = 5, olVCard = 6, olVCal = 7, olICal = 8, olMSGUnicode = 9 }

    public enum OlUserPropertyType { olOutlookInternal = 0, olText = 1, olNumber = 3, olDateTime = 5, olYesNo = 6 }
}
