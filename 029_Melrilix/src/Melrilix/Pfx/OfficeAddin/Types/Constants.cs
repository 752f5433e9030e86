namespace Melrilix.Pfx.OfficeAddin.Types
{
    /// <summary>
    /// The application types that the PFX office addin will support
    /// </summary>
    public enum AppType
    {
        Word,
        Excel,
        PowerPoint,
        Outlook
    }

    /// <summary>
    /// The logon types used in authentication
    /// </summary>
    public enum LogonType
    {
        /// <summary>
        /// LogonType travels in AuthenticationEventArgs to say which set of modules a logon or
        /// logoff applies to.
        /// </summary>
        AuthenticatedModules,
        NonAuthenticatedModules,
        Partial
    }

    /// <summary>
    /// The Office versions that the PFX office addin will support
    /// </summary>
    public enum OfficeVersion
    {
        /// <summary>
        /// Ordered from oldest to newest, so integer comparisons follow release order.
        /// </summary>
        Office2003 = -1,
        Office2007 = 0,
        Office2010 = 1,
        Office2013 = 2,

        /// <summary>
        /// Other names the modules give the same versions: the base ribbon (no year in its resource name) is the
        /// Office 2007 one, which the 2007 merger picks by the value 0; version 1 is 2010's, 2 is 2013's.
        /// </summary>
        None = Office2007,
        OfficeBase = Office2007,
        OfficeXp2003 = Office2007,
        OfficeCommonVersion0 = Office2007,
        OfficeCommonVersion1 = Office2010,
        OfficeCommonVersion2 = Office2013
    }

    /// <summary>
    /// The Ribbon types used in the PFX Office implementation
    /// </summary>
    public enum RibbonType
    {
        /// <summary>
        /// Used when no ribbon type is known and for backwards compatibility where no type was specified 
        /// but the ribbons are all merged into one.
        /// </summary>
        [RibbonName(Name = "None")]
        None = 0,

        #region Word Ribbon Types

        /// <summary>
        /// These numeric values may be stored or compared, so existing numbers should stay fixed;
        /// new types need fresh values and a RibbonNameAttribute.
        /// </summary>
        [RibbonName(Name = "Microsoft.Excel.Workbook")]
        Excel = 1,

        /// <summary>
        /// The name string must match the ribbon ID that Office passes to GetCustomUI, or the type
        /// will not be found for that window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Word.Document")]
        Word = 2,

        /// <summary>
        /// Excel, Word and PowerPoint each have one ribbon type, named after their document window;
        /// only Outlook has one per item and window kind.
        /// </summary>
        [RibbonName(Name = "Microsoft.PowerPoint.Presentation")]
        PowerPoint = 3,

        #endregion

        #region Outlook Ribbon Types

        // From http://msdn.microsoft.com/en-us/library/bb736534.aspx#moderns_ribbons_exchange 

        /// <summary>
        /// Microsoft.Outlook.Explorer is the Main Outlook window Ribbon type.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Explorer")]
        OutlookExplorer = 4,

        /// <summary>
        /// Microsoft.Outlook.Mail.Read is the default contextual Ribbon type for the Reading window 
        /// and is only displayed when an MailItem is selected (but not Resend).
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Mail.Read")]
        OutlookMailRead = 5,

        /// <summary>
        /// Microsoft.Outlook.Mail.Compose is the default Contextual Ribbon type for the Composing window 
        /// and is used for MailItem, PostItem and MeetingResponse (but not MeetingRequest).
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Mail.Compose")]
        OutlookMailCompose = 6,

        /// <summary>
        /// Microsoft.Outlook.MeetingRequest.Read is only displayed when a MeetingRequest 
        /// is open in the Reading window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.MeetingRequest.Read")]
        OutlookMeetingRequestRead = 7,

        /// <summary>
        /// Microsoft.Outlook.MeetingRequest.Send is only displayed when a MeetingRequest
        /// is open in the Compose window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.MeetingRequest.Send")]
        OutlookMeetingRequestSend = 8,

        /// <summary>
        /// Microsoft.Outlook.Appointment is only displayed when a AppointmentItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Appointment")]
        OutlookAppointment = 9,

        /// <summary>
        /// Microsoft.Outlook.Contact is only displayed when a ContactItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Contact")]
        OutlookContact = 10,

        /// <summary>
        /// Microsoft.Outlook.Journal is only displayed when a JournalItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Journal")]
        OutlookJournal = 11,

        /// <summary>
        /// Microsoft.Outlook.Task is only displayed when a TaskItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Task")]
        OutlookTask = 12,

        /// <summary>
        /// Microsoft.Outlook.DistributionList is only displayed when a DistributionListItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.DistributionList")]
        OutlookDistributionList = 13,

        /// <summary>
        /// Microsoft.Outlook.Report is only displayed when a ReportItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Report")]
        OutlookReport = 14,

        /// <summary>
        /// Microsoft.Outlook.Resend is only displayed when a Resend MailItem is selected 
        /// (i.e. a MailItem with one or more Recipient's set to RecipientType = olResent).
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Resend")]
        OutlookResend = 15,

        /// <summary>
        /// Microsoft.Outlook.Response.Read is only displayed when a MeetingResponse is 
        /// selected in the Reading window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Response.Read")]
        OutlookResponseRead = 16,

        /// <summary>
        /// Microsoft.Outlook.Response.Compose is only displayed when a MeetingReponse 
        /// is displayed in the Composing window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Response.Compose")]
        OutlookResponseCompose = 17,

        /// <summary>
        /// Microsoft.Outlook.ResponseCounterPropose is only displayed when a CounterProposal
        /// MeetingReponse is  open in the Reading or Composing window. 
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.ResponseCounterPropose")]
        OutlookResponseCounterPropose = 18,

        /// <summary>
        /// Microsoft.Outlook.RSS is only displayed when a PostItem is open in the Reading 
        /// window and the Outlook.RssItem UserProperty is found.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.RSS")]
        OutlookRSS = 19,

        /// <summary>
        /// Microsoft.Outlook.Post.Read is the default contextual Ribbon type 
        /// for the Reading window and only displayed when a PostItem is selected.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Post.Read")]
        OutlookPostRead = 20,

        /// <summary>
        /// Microsoft.Outlook.Post.Compose is the default contextual Ribbon type for the Composing
        /// window and only displayed when a new or draft PostItem is open.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Post.Compose")]
        OutlookPostCompose = 21,

        /// <summary>
        /// Microsoft.Outlook.Sharing.Read is only displayed when a SharingItem is open in the
        /// Reading window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Sharing.Read")]
        OutlookSharingRead = 22,

        /// <summary>
        /// Microsoft.Outlook.Sharing.Compose is only displayed when a new or draft
        /// SharingItem is open in the Composing window.
        /// </summary>
        [RibbonName(Name = "Microsoft.Outlook.Sharing.Compose")]
        OutlookSharingCompose = 23
        #endregion
    }
}
