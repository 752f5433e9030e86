/*
 * Runs one transfer between this program and a panel over TFTP, using either a network client or a
 * dial-up modem, and exposes its progress as bindable, validated properties. StartTransfer is the
 * entry point: it acts only when Status is already Connecting, builds the medium, dials if needed,
 * then hands off to DoDownload, DoUpload or DoClearDCR. Each of those either sets Status to
 * Complete or throws, and StartTransfer turns exceptions into Canceled or Failed and stamps the
 * completion time. Network transfers share a list of sibling transfers and a static lock.
 * Downloads wait until every sibling has confirmed communication, and uploads use the lock to
 * learn whether they finished last. Remote file names are built from User, Password and an
 * extension chosen by the transfer type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;
using Fenrevel.Core.Extensions;
using Fenrevel_Fire_Panel_Firmware_Update;
using Application = System.Windows.Application;
#pragma warning disable 0168
#pragma warning disable 0169
#pragma warning disable 0219

namespace RallaVel
{
    /// <summary>
    /// Fields marked NonSerialized (network links, the in-memory upload buffer, live modem text)
    /// are left out when an instance is serialized. IDataErrorInfo lets WPF bindings validate the
    /// connection fields through the string indexer below.
    /// </summary>
    [Serializable]
    public class PDOTransfer : IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Each extension follows "User_Password." to form the remote file name. Upload and
        /// download share one extension because the direction comes from whether the medium does a
        /// Get or a Put.
        /// </summary>
        private const string TftpUploadExtension = "Fenrevel_cfg";
        private const string TftpDownloadExtension = "Fenrevel_cfg";
        private const string TftpHistoryExtension = "Fenrevel_hist_csv";
        private const string TftpStatusExtension = "Fenrevel_ds_csv";
        private const string TftpClearDCRExtension = "Fenrevel_oem";
        private const string TftpLoginExtension = "Fenrevel_login";
        /// <summary>
        /// Optional prefix on the panel database timestamp found in version info. It is stripped
        /// before the number is parsed.
        /// </summary>
        private const string UnixTimestampPrefix = "UNIX:";
        protected DateTime _DateTimeCompletion;
        private string _ExtendedError;
        private bool _AutoOpen;
        private EnumMedium _TransferMedium;
        private EnumStatus _Status;
        /// <summary>
        /// When non-empty, it replaces the word "Complete" in the status text, for example "No
        /// Update Required". ResetToPending clears it.
        /// </summary>
        [field: NonSerialized] private string AlternateCompleteString { get; set; } = string.Empty;
        /// <summary>
        /// DoDownload compares the first null-separated field of the login reply to this exactly,
        /// while DoClearDCR only checks that the field starts with it.
        /// </summary>
        private const string LoginResultNotEnabled = "Panel Not Enabled.  Use Data Transfer Menu";
        private const string LoginResultSuccess = "Login Successful";

        /// <summary>
        /// Defaults come from the application-wide communication options and saved settings. A
        /// completion time of DateTime.MinValue means "not finished" and makes
        /// DateTimeCompletionString return null.
        /// </summary>
        public PDOTransfer()
        {
            TransferType = EnumTransfer.Upload;
            TransferMedium = (EnumMedium) App.Current.PDOCommunicationOptions.TransferMedium;
            this.User = "Fenrevel";
            this.Password = "Fenrevel";
            this.Filename = string.Empty;
            UseAMB = App.Current.PDOCommunicationOptions.AMB;
            Status = EnumStatus.Pending;
            AutoOpen = Properties.Settings.Default.AutoOpenAfterTransfer;
            _DateTimeCompletion = DateTime.MinValue;
        }

        /// <summary>
        /// For network configuration uploads the received data is kept here rather than written to
        /// a file. Its first 20 bytes are checked for a login failure.
        /// </summary>
        [field: NonSerialized] public byte[] FileUploadByteArray { get; set; }
        /// <summary>
        /// Sibling transfers for the same panel network. Downloads poll them for
        /// CommunicationConfirmed and failures, and uploads test whether all are Complete.
        /// </summary>
        [field: NonSerialized] public List<PDOTransfer> NetworkTransfers { get; set; }
        [field: NonSerialized] public bool LastNetworkUpload { get; set; }
        /// <summary>
        /// A non-null value marks this as an upload-and-add transfer, which hides the file name and
        /// the auto-open option.
        /// </summary>
        [field: NonSerialized] internal FormNetworkSetup FormNetworkSetup { get; set; }
        /// <summary>
        /// Raised only through NotifyPropertyChanged, which queues the call onto the UI dispatcher.
        /// </summary>
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Static, so shared by every instance. It makes "set this upload Complete" and "are all
        /// siblings Complete" one step relative to other network uploads. When both transfers are
        /// in each other's lists, two uploads finishing together cannot each see the other as still
        /// running.
        /// </summary>
        [field: NonSerialized] private static readonly object _lockObjectNetworkUpload = new object();

        /// <summary>
        /// A modem transfer shows the phone number and any other medium shows the URI, so one grid
        /// column can display either.
        /// </summary>
        public string URIorPhone
        {
            get
            {
                if (this.TransferMedium == EnumMedium.Modem)
                {
                    return this.PhoneNumber;
                }

                return this.URI;
            }
        }

        /// <summary>
        /// The two derived status strings depend on Status, so they are re-raised too. The
        /// notifications fire even when the value does not change.
        /// </summary>
        public EnumStatus Status
        {
            get { return _Status; }
            set
            {
                _Status = value;
                this.NotifyPropertyChanged("Status");
                this.NotifyPropertyChanged("StatusWithExtendedError");
                this.NotifyPropertyChanged("StatusWithExtendedErrorWithLineWrap");
            }
        }

        public bool AutoOpen
        {
            get { return _AutoOpen; }
            set
            {
                _AutoOpen = value;
                this.NotifyPropertyChanged("AutoOpen");
            }
        }

        /// <summary>
        /// Hidden for downloads, since nothing is received to open, and whenever the file name
        /// itself is hidden.
        /// </summary>
        public Visibility AutoOpenVisibility
        {
            get
            {
                if (FilenameVisibility != Visibility.Visible || TransferType == EnumTransfer.Download)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Only shown while Status is Failed, as the text after "Failed: ".
        /// </summary>
        public string ExtendedError
        {
            get { return this._ExtendedError; }
            set
            {
                this._ExtendedError = value;
                this.NotifyPropertyChanged("StatusWithExtendedError");
                this.NotifyPropertyChanged("StatusWithExtendedErrorWithLineWrap");
            }
        }

        /// <summary>
        /// While Connecting, shows the live modem or TFTP text, for example "Sending (512 of 2048
        /// bytes)". Complete may be replaced by AlternateCompleteString.
        /// </summary>
        public string StatusWithExtendedError
        {
            get
            {
                string result = string.Empty;

                switch (Status)
                {
                    case EnumStatus.Connecting:
                        result = ModemStatusString;
                        break;

                    case EnumStatus.Complete:
                        if (!string.IsNullOrEmpty(AlternateCompleteString))
                        {
                            result = AlternateCompleteString;
                        }
                        else
                        {
                            result = Status.ToString();
                        }

                        break;

                    case EnumStatus.Failed:
                        result = "Failed: " + ExtendedError;
                        break;

                    default:
                        result = Status.ToString();
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Example: "Failed: File cannot ... incompatible data: A, B." becomes the heading, then "
        /// A" and " B." on their own lines. Every comma in the whole string is replaced, not only
        /// those in the list.
        /// </summary>
        public string StatusWithExtendedErrorWithLineWrap
        {
            get
            {
                string result = this.StatusWithExtendedError;

                if (!string.IsNullOrEmpty(result) && result.Contains("incompatible"))
                {
                    // break the line after the heading, then put each listed item on its own line
                    result = result.Replace("incompatible data:", "incompatible data:" + Environment.NewLine);
                    result = result.Replace(",", Environment.NewLine);
                }

                return result;
            }
        }

        public DateTime DateTimeCompletion
        {
            get { return this._DateTimeCompletion; }
            set
            {
                this._DateTimeCompletion = value;
                this.NotifyPropertyChanged("DateTimeCompletion");
                this.NotifyPropertyChanged("DateTimeCompletionString");
            }
        }

        /// <summary>
        /// Despite the name this is a nullable DateTime. MinValue maps to null so an unfinished
        /// transfer shows a blank cell.
        /// </summary>
        public DateTime? DateTimeCompletionString
        {
            get
            {
                if (this.DateTimeCompletion == DateTime.MinValue)
                {
                    return null;
                }
                else
                {
                    return this.DateTimeCompletion;
                }
            }
        }

        /// <summary>
        /// A non-zero value makes IsNetwork true. DoUpload sets it when a single-panel upload turns
        /// out to be a network file.
        /// </summary>
        [field: NonSerialized] public int NetworkId { get; set; }

        /// <summary>
        /// The key used to pick this panel's bytes out of the network file in DoDownload.
        /// </summary>
        [field: NonSerialized] public Byte PanelId { get; set; }

        /// <summary>
        /// Set once login and all compatibility checks pass. Sibling network downloads wait until
        /// every transfer has it set.
        /// </summary>
        [field: NonSerialized] public bool CommunicationConfirmed { get; set; }

        public EnumTransfer TransferType { get; set; }

        /// <summary>
        /// The setter does more than cast. When the type changes it renames the file to match the
        /// new type. Example: "dir\History abc.fphf" changed to Status loses the "History " prefix,
        /// becomes "Status abc.fphf", then gets ".fpsf", giving "dir\Status abc.fpsf". A name
        /// without the old prefix only has its extension swapped. ClearDCR has no extension, so the
        /// name ends without one.
        /// </summary>
        public int TransferTypeAsInt
        {
            get => (int) this.TransferType;

            set
            {
                EnumTransfer transferType = (EnumTransfer) value;

                if (this.TransferType != transferType)
                {
                    // rename the type prefix of the file name to the new transfer type
                    string lfilename = Path.GetFileName(Filename);
                    // Read before TransferType is reassigned, so this is the old type's prefix.
                    string lexttype = this.TransferTypeString + " ";
                    if (lfilename.StartsWith(lexttype))
                    {
                        lfilename = lfilename.Substring(lexttype.Length);

                        lfilename = this.GetTransferTypeString(transferType) + " " + lfilename;
                    }

                    // Must come before the Path.Combine below so that TransferTypeExtension
                    // already reflects the new type.
                    this.TransferType = transferType;
                    this.Filename = Path.Combine(Path.GetDirectoryName(Filename),
                        Path.GetFileNameWithoutExtension(lfilename) + this.TransferTypeExtension);
                    this.NotifyPropertyChanged("TransferType");
                    this.NotifyPropertyChanged("TransferTypeAsInt");
                    this.NotifyPropertyChanged("AutoOpenVisibility");
                    this.NotifyPropertyChanged("FilenameVisibility");
                }
            }
        }

        /// <summary>
        /// PhoneNumber and URI are re-raised because the indexer's validation of both depends on
        /// the medium, so switching medium refreshes their error state.
        /// </summary>
        public EnumMedium TransferMedium
        {
            get { return this._TransferMedium; }
            set
            {
                if (this._TransferMedium != value)
                {
                    this._TransferMedium = value;
                    this.NotifyPropertyChanged("TransferMedium");
                    this.NotifyPropertyChanged("PhoneNumber");
                    this.NotifyPropertyChanged("URI");
                }
            }
        }

        public String URI { get; set; }

        public String PhoneNumber { get; set; }

        public String User { get; set; }

        public String Password { get; set; }

        /// <summary>
        /// The getter fills an empty name with a fresh timestamped TempFilename, storing it and
        /// raising Filename. Setting an empty string therefore means "generate a new name on next
        /// read".
        /// </summary>
        public String Filename
        {
            get
            {
                if (string.IsNullOrEmpty(_Filename))
                {
                    this.Filename = TempFilename;
                }

                return _Filename;
            }
            set
            {
                this._Filename = value;
                this.NotifyPropertyChanged("Filename");
            }
        }

        protected string _Filename = string.Empty;

        /// <summary>
        /// Hidden for upload-and-add and for ClearDCR, which produces no local file.
        /// </summary>
        public Visibility FilenameVisibility
        {
            get
            {
                if (IsUploadAndAdd || TransferType == EnumTransfer.ClearDCR)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public bool UseAMB { get; set; }

        /// <summary>
        /// Every type except Download reads data from the panel, including History, Status and
        /// ClearDCR.
        /// </summary>
        public bool IsAnUpload
        {
            get { return TransferType != EnumTransfer.Download; }
        }

        /// <summary>
        /// True only while a network setup form is attached.
        /// </summary>
        public bool IsUploadAndAdd
        {
            get { return FormNetworkSetup != null; }
        }

        public bool IsNetwork
        {
            get { return NetworkId != 0; }
        }

        /// <summary>
        /// Only transfers that have not reached a final state can be canceled.
        /// </summary>
        public bool IsCancelable
        {
            get { return Status == EnumStatus.Pending || Status == EnumStatus.Connecting; }
        }

        /// <summary>
        /// Canceled counts as failed, so a canceled sibling also aborts a waiting network download.
        /// </summary>
        public bool IsFailed
        {
            get
            {
                return Status == EnumStatus.Canceled ||
                       Status == EnumStatus.Failed;
            }
        }

        /// <summary>
        /// Upload and Download share the configuration extension. ClearDCR and any other type give
        /// an empty string.
        /// </summary>
        public string TransferTypeExtension
        {
            get
            {
                string result = string.Empty;
                switch (TransferType)
                {
                    case EnumTransfer.Upload:
                    case EnumTransfer.Download:
                        result = ".fpcf";
                        break;
                    case EnumTransfer.History:
                        result = ".fphf";
                        break;
                    case EnumTransfer.Status:
                        result = ".fpsf";
                        break;
                }

                return result;
            }
        }

        public string TransferTypeString
        {
            get
            {
                return GetTransferTypeString(this.TransferType);
            }
        }

        /// <summary>
        /// The file dialog filter follows the same grouping as the extension. ClearDCR gets an
        /// empty filter.
        /// </summary>
        public string TransferTypeFilterString
        {
            get
            {
                string result = string.Empty;

                switch (TransferType)
                {
                    case EnumTransfer.Upload:
                    case EnumTransfer.Download:
                        result = Oem.OemResources.PanelFileFilter;
                        break;
                    case EnumTransfer.History:
                        result = Oem.OemResources.HistoryFileFilter;
                        break;
                    case EnumTransfer.Status:
                        result = Oem.OemResources.StatusFileFilter;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Object-level validation always reports nothing. Only per-property errors come from the
        /// indexer.
        /// </summary>
        public String Error
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Not serialized, so a restored transfer starts with no live status text.
        /// </summary>
        [NonSerialized]
        private string _modemStatusString = string.Empty;

        /// <summary>
        /// Notifies only on a real change. It also raises Status and the derived strings so the
        /// status column redraws with the new progress text.
        /// </summary>
        private string ModemStatusString
        {
            get { return this._modemStatusString; }
            set
            {
                if (this._modemStatusString != value)
                {
                    this._modemStatusString = value;
                    this.NotifyPropertyChanged("ModemStatusString");
                    this.NotifyPropertyChanged("Status");
                    this.NotifyPropertyChanged("StatusWithExtendedError");
                    this.NotifyPropertyChanged("StatusWithExtendedErrorWithLineWrap");
                }
            }
        }

        /// <summary>
        /// Picks the remote file extension used with MakeTFTPFileName. Any type not listed gives an
        /// empty extension.
        /// </summary>
        private string TftpRequestExtension
        {
            get
            {
                string result = string.Empty;
                switch (TransferType)
                {
                    case EnumTransfer.Upload:
                        result = TftpUploadExtension;
                        break;
                    case EnumTransfer.Download:
                        result = TftpDownloadExtension;
                        break;
                    case EnumTransfer.History:
                        result = TftpHistoryExtension;
                        break;
                    case EnumTransfer.Status:
                        result = TftpStatusExtension;
                        break;
                    case EnumTransfer.ClearDCR:
                        result = TftpClearDCRExtension;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns null when the named property is valid. URI is required only for IP transfers and
        /// PhoneNumber only for modem transfers, while User and Password are always required. Other
        /// names are always valid.
        /// </summary>
        public String this[string columnName]
        {
            get
            {
                string result = null;

                if (columnName == "URI")
                {
                    if (this.TransferMedium == EnumMedium.IP && string.IsNullOrEmpty(this.URI))
                    {
                        result = "Enter a valid computer name or IP";
                    }
                }
                else if (columnName == "PhoneNumber")
                {
                    if (this.TransferMedium == EnumMedium.Modem &&
                        string.IsNullOrEmpty(this.PhoneNumber))
                    {
                        result = "Enter a valid phone number";
                    }
                }
                else if (columnName == "User")
                {
                    if (string.IsNullOrEmpty(this.User))
                    {
                        result = "User Name may not be blank";
                    }
                }
                else if (columnName == "Password")
                {
                    if (string.IsNullOrEmpty(this.Password))
                    {
                        result = "Password may not be blank";
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Example: "PENETWORK001023" has length 15, so characters 9 to 11 give "001" and
        /// characters 12 to 14 give "023", producing "Network 1, Panel 23". A null URI or non-digit
        /// text throws inside the try and leaves the tooltip null.
        /// </summary>
        public string UriToolTip
        {
            get
            {
                string result = null;
                try
                {
                    if (this.URI.StartsWith("PENETWORK") && this.URI.Length == 15)
                    {
                        int lnetwork = int.Parse(this.URI.Substring(9, 3));
                        int lpanel = int.Parse(this.URI.Substring(12, 3));
                        result = string.Format("Network {0}, Panel {1}", lnetwork, lpanel);
                    }
                }
                catch (Exception)
                {
                    // do nothing as we want to keep the tooltip empty
                }

                return result;
            }
        }

        /// <summary>
        /// Builds a name in the default folder from the type word, the current time to hundredths
        /// of a second and the type extension. Dashes replace colons so the result is a valid file
        /// name.
        /// </summary>
        private string TempFilename
        {
            get
            {
                string tempFilename = string.Format("{0} {1:yyyy-MM-dd HH-mm-ss-ff}{2}", this.TransferTypeString, DateTime.Now,
                    this.TransferTypeExtension);
                return Path.Combine(Utils.GetDefaultFilePath(), tempFilename);
            }
        }

        /// <summary>
        /// Clears every result so the same transfer can run again. Filename and connection settings
        /// are kept.
        /// </summary>
        public void ResetToPending()
        {
            this.Status = EnumStatus.Pending;
            this.DateTimeCompletion = DateTime.MinValue;
            this.ExtendedError = string.Empty;
            this.CommunicationConfirmed = false;
            this.AlternateCompleteString = string.Empty;
        }

        /// <summary>
        /// Any failure to delete is ignored. Clearing Filename makes the next read produce a new
        /// temporary name.
        /// </summary>
        public void DeleteUploadFile()
        {
            try { File.Delete(this.Filename); }
            catch { }

            this.Filename = string.Empty;
        }

        /// <summary>
        /// The caller must set Status to Connecting first. In any other state nothing is
        /// transferred and only the completion time is stamped. Each Do method reports success by
        /// setting Status to Complete, and any exception ends here.
        /// </summary>
        public void StartTransfer(CancellationToken cancellationToken)
        {
            TftpModem lmodem = null;

            try
            {
                if (this.Status == EnumStatus.Connecting)
                {
                    var transferMedium = CreateTransferMedium();

                    // A modem must dial before any TFTP request. When the dial fails, a
                    // cancellation request reports Canceled, and otherwise the modem's own error
                    // text is used.
                    if (this.TransferMedium == EnumMedium.Modem)
                    {
                        lmodem = (TftpModem) transferMedium;

                        if (!lmodem.Connect(cancellationToken, this.PhoneNumber, App.Current.PDOCommunicationOptions.ModemInitString))
                        {
                            if (cancellationToken.IsCancellationRequested)
                            {
                                throw new OperationCanceledException();
                            }
                            else
                            {
                                throw new Exception(lmodem.ExtendedError);
                            }
                        }
                    }

                    // History and Status read data from the panel like a configuration upload, so
                    // all three share DoUpload.
                    switch (this.TransferType)
                    {
                        case EnumTransfer.Download:
                            DoDownload(transferMedium, cancellationToken);
                            break;

                        case EnumTransfer.Upload:
                        case EnumTransfer.History:
                        case EnumTransfer.Status:
                            DoUpload(transferMedium, cancellationToken);
                            break;

                        case EnumTransfer.ClearDCR:
                            DoClearDCR(transferMedium, cancellationToken);
                            break;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                this.Status = EnumStatus.Canceled;
            }
            catch (Exception ex)
            {
                // A timed-out socket gets a short message in place of the socket exception text.
                // Every other exception shows its own message.
                this.Status = EnumStatus.Failed;

                // normally the socket exception is very useless to the user
                // but for some networks, TimedOut is common
                if (ex is System.Net.Sockets.SocketException &&
                    (ex as System.Net.Sockets.SocketException).SocketErrorCode == SocketError.TimedOut)
                {
                    this.ExtendedError = "Unable to connect";
                }
                else
                {
                    this.ExtendedError = ex.Message;
                }
            }
            finally
            {
                // Runs for every outcome, including when nothing ran because Status was not
                // Connecting. Only a modem is closed and disposed here.
                DateTimeCompletion = DateTime.Now;

                if (lmodem != null)
                {
                    lmodem.Close();
                    lmodem.Dispose();
                }
            }
        }

        /// <summary>
        /// Checks a network file before download. It must hold at least one panel and all panels
        /// must share one network id. The method throws when a check fails and returns nothing
        /// otherwise.
        /// </summary>
        public void NetworkTransferDownloadPreamble()
        {
            if (!this.IsNetwork)
            {
                throw new Exception("Transfer must be for a network");
            }

            NetworkSetupViewModel networkSetupViewModel = new NetworkSetupViewModel();
            networkSetupViewModel.ReadFromFile(Filename);
            var panelNetworkIds = networkSetupViewModel.PanelList
                .Select(n => new {panel = n.Panel, panelID = n.Panel.PDOflash_system_options.it.my_network_id})
                .ToList();

            if (!panelNetworkIds.Any())
            {
                throw new Exception("There are no panels in the file to download.");
            }
            else if (panelNetworkIds.GroupBy(n => n.panelID).Count() != 1)
            {
                throw new Exception("All panels must have the same Network ID");
            }
        }

        /// <summary>
        /// BeginInvoke queues the event onto the UI thread without waiting, so transfer threads
        /// never block on handlers. Handlers therefore read property values as they are when the
        /// queued call runs. Application.Current must exist.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                Application.Current.Dispatcher.BeginInvoke(
                    (Action) (() => PropertyChanged(this, new PropertyChangedEventArgs(info))));
            }
        }

        /// <summary>
        /// Example: User "u", Password "p" and extension "ext" give "u_p.ext". The credentials
        /// travel to the panel inside the requested file name.
        /// </summary>
        private string MakeTFTPFileName(string extension)
        {
            return User + "_" + Password + "." + extension;
        }

        /// <summary>
        /// Same as MakeTransferFileName: the name for this transfer type.
        /// </summary>
        private string MakeTFTPFileName()
        {
            return User + "_" + Password + "." + TftpRequestExtension;
        }

        private string MakeLoginFileName()
        {
            return MakeTFTPFileName(TftpLoginExtension);
        }

        private string MakeTransferFileName()
        {
            return MakeTFTPFileName(this.TftpRequestExtension);
        }

        /// <summary>
        /// Upload and Download both map to "Config", so a received configuration file can be sent
        /// back without renaming. An unlisted type gives an empty string.
        /// </summary>
        private string GetTransferTypeString(EnumTransfer transferType)
        {
            string result = string.Empty;
            switch (transferType)
            {
                case EnumTransfer.Upload:
                case EnumTransfer.Download:
                    result = "Config";
                    break;
                case EnumTransfer.History:
                    result = "History";
                    break;
                case EnumTransfer.Status:
                    result = "Status";
                    break;
                case EnumTransfer.ClearDCR:
                    result = "ClearDCR";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Subscribed in CreateTransferMedium, so modem progress text appears in the status column
        /// while Connecting.
        /// </summary>
        private void modem_OnStatusChange(TftpModem modem, string modemStatus)
        {
            ModemStatusString = modemStatus;
        }

        /// <summary>
        /// Reports progress for IP transfers. Reads from the panel show only the byte count so far,
        /// while sends show the count out of the total.
        /// </summary>
        private void OnTftpProgressUpdate(long position, long totalBytes)
        {
            if (this.IsAnUpload)
            {
                string lstatus = string.Format("Receiving ({0} bytes)", position);
                ModemStatusString = lstatus;
            }
            else
            {
                string lstatus = string.Format("Sending ({0} of {1} bytes)", position, totalBytes);
                ModemStatusString = lstatus;
            }
        }

        /// <summary>
        /// A modem is opened on the configured COM port at a fixed 19200 baud. Its automatic redial
        /// is enabled only when UseAMB is set and the redial delay is positive. IP transfers use a
        /// TFTP client aimed at URI.
        /// </summary>
        private ITftpTransferMedium CreateTransferMedium()
        {
            ITftpTransferMedium itftp = null;

            if (this.TransferMedium == EnumMedium.Modem)
            {
                var commOptions = App.Current.PDOCommunicationOptions;
                TftpModem lmodem = new TftpModem(commOptions.ComPort, 19200);
                lmodem.OnStatusChange += this.modem_OnStatusChange;
                if (UseAMB && commOptions.AMBRedialDelay > 0)
                {
                    lmodem.AMBEnabled = true;
                    lmodem.AMBRedialDelay = commOptions.AMBRedialDelay;
                }

                itftp = lmodem;
            }
            else if (this.TransferMedium == EnumMedium.IP)
            {
                TFTPClient ltftp = new TFTPClient(URI);
                ltftp.OnProgressUpdate += this.OnTftpProgressUpdate;

                itftp = ltftp;
            }

            return itftp;
        }

        /// <summary>
        /// Text longer than the prefix is parsed after the prefix, and anything else is parsed
        /// whole. So "UNIX:12345" gives 12345 and an empty string leaves 0. Both the parsed value
        /// and the file's stored time must pass the helper's validity check and be equal.
        /// </summary>
        private bool IsUnixTimeStampEqual(string unixTimeStampString, PDOPanel panel)
        {
            uint unixTimeStamp = 0;
            if (unixTimeStampString.Length > UnixTimestampPrefix.Length)
            {
                uint.TryParse(unixTimeStampString.Substring(UnixTimestampPrefix.Length), out unixTimeStamp);
            }
            else
            {
                uint.TryParse(unixTimeStampString, out unixTimeStamp);
            }

            bool result =
                UnixTimeHelper.IsUnixTimeSomewhatValid(unixTimeStamp) &&
                UnixTimeHelper.IsUnixTimeSomewhatValid(panel.PDOflash_system_options.db_update_in_unix_time) &&
                unixTimeStamp == panel.PDOflash_system_options.db_update_in_unix_time;

            return result;
        }

        /// <summary>
        /// Sends a configuration file to the panel. The file is loaded and validated first, the
        /// panel is logged into, the panel's model, version and feature support are checked against
        /// the file, and the file is sent last. Returning without an exception always leaves Status
        /// at Complete.
        /// </summary>
        private void DoDownload(ITftpTransferMedium iTransferMedium, CancellationToken cancellationToken)
        {
            byte[] lbytes = null;
            var panel = new PDOPanel();

            // The modem gets a one-second pause before its first request. An IP transfer instead
            // shows "Connecting" because it has no modem status events.
            if (iTransferMedium is TftpModem)
            {
                Thread.Sleep(1000);
            }
            else
            {
                this.ModemStatusString = "Connecting";
            }

            if (this.IsNetwork)
            {
                // For a network file only this panel's slice is loaded. The same bytes are kept in
                // lbytes and sent at the end.
                if (NetworkFileHelper.ParseNetworkFile(this.Filename).PanelIdToByteArray
                    .TryGetValue(this.PanelId, out lbytes) == false)
                {
                    throw new Exception(string.Format("Unable to find panel {0} in file to be downloaded.", PanelId));
                }
                
                using (var stream = new MemoryStream(lbytes))
                {
                    panel.ReadFromStream(stream, "", null);
                }
            }
            else
            {
                panel.ReadFromFile(this.Filename);
            }

            // unix time stamp may be in the version info
            string unixTimeStamp = string.Empty;
            if (this.IsNetwork)
            {
                // The null-separated version reply carries the timestamp as its fourth field. With
                // fewer fields the timestamp stays empty and never matches.
                string result = iTransferMedium.Get("foo.txt", cancellationToken);
                string[] versionLines = result.Split('\0', StringSplitOptions.RemoveEmptyEntries);
                if (versionLines.Length >= 4)
                {
                    unixTimeStamp = versionLines[3];
                }
            }

            string loginFilename = this.MakeLoginFileName();
            string loginResult = iTransferMedium.Get(loginFilename, cancellationToken);
            if (cancellationToken.IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }

            // login result holds the result line and the panel model, separated by nulls:
            // "Login Successful" or "Panel Not Enabled.  Use Data Transfer Menu",
            // followed by the panel model number
            string[] loginLines = loginResult.Split('\0');
            if (loginLines.Length < 2)
            {
                throw new Exception("Unable to login to panel");
            }
            loginResult = loginLines[0];
            string panelModelString = loginLines[1];

            // parse the version string
            PanelVersionInfo panelVersion = new PanelVersionInfo();
            panelVersion.ParseFromString(panelModelString);

            // A panel not enabled for transfer can still count as finished when its database
            // timestamp already matches the file, and it is then marked confirmed so sibling
            // downloads can proceed.
            if (loginResult == LoginResultNotEnabled)
            {
                if (IsUnixTimeStampEqual(unixTimeStamp, panel))
                {
                    CommunicationConfirmed = true;
                    AlternateCompleteString = "No Update Required";
                    Status = EnumStatus.Complete;
                }
                else
                {
                    throw new Exception(loginResult);
                }
            }
            else if (loginResult == LoginResultSuccess)
            {
                // The model parsed from the login reply must equal the file's model exactly.
                if (panel.ModelNumber != panelVersion.Model)
                {
                    throw new Exception(string.Format("Panel model {0} and Download file model {1} do not match", panelModelString, panel.ModelNumber));
                }

                if (this.IsNetwork)
                {
                    if (!NetworkSetupViewModel.AllowedNetworkableModels.Contains(panelVersion.Model))
                    {
                        throw new Exception(string.Format("Panel ID: {0} Model: {1} does not support networking", PanelId, panelVersion.Model));
                    }
                    else
                    {
                        // Each networkable model has a minimum firmware version, looked up by
                        // model.
                        if (panelVersion.Version < NetworkSetupViewModel.AllowedNetworkableModelsMinVersion[panelVersion.Model])
                        {
                            throw new Exception(string.Format(
                                "Panel ID: {0} Model: {1} Version: {2} must be Version: {3} or greater to support networking", PanelId, panelVersion.Model,
                                panelVersion.Version,
                                NetworkSetupViewModel.AllowedNetworkableModelsMinVersion[panelVersion.Model]));
                        }
                    }
                }

                // verify the panel to be downloaded has the correct database version
                // so that this file will not run on a panel that cannot handle it

                int maxLogic = (int) Math.Floor(panelVersion.Version.Value);
                string invalidFieldList = string.Empty;

                if (panel.GetCalculatedMajorVersion(maxLogic, out invalidFieldList) > maxLogic)
                {
                    throw new Exception(string.Format("File cannot be downloaded to a {0} panel because of incompatible data: {1}.", panelModelString, invalidFieldList));
                }

                // Each check returns an empty string when compatible. The first non-empty message
                // aborts the download with that text.
                string validationErrorMessage = panel.CheckAutotestIntervalVersionCompatibility(panelVersion.Version);
                if (!string.IsNullOrEmpty(validationErrorMessage))
                {
                    throw new Exception(validationErrorMessage);
                }

                validationErrorMessage = panel.CheckSPG1000VersionCompatibility(panelVersion.Version);
                if (!string.IsNullOrEmpty(validationErrorMessage))
                {
                    throw new Exception(validationErrorMessage);
                }

                validationErrorMessage = panel.CheckSmokeControlZonesVersionCompatibility(panelVersion.Version);
                if (!string.IsNullOrEmpty(validationErrorMessage))
                {
                    throw new Exception(validationErrorMessage);
                }

                validationErrorMessage = panel.CheckZoneSoakTimeVersionCompatibility(panelVersion.Version);
                if (!string.IsNullOrEmpty(validationErrorMessage))
                {
                    throw new Exception(validationErrorMessage);
                }

                validationErrorMessage = panel.CheckSIALimitedVersionCompatibilityError(panelVersion.Version);
                if (!string.IsNullOrEmpty(validationErrorMessage))
                {
                    throw new Exception(validationErrorMessage);
                }

                validationErrorMessage = panel.CheckReferencePointVersionCompatibilityError(panelVersion.Version);
                if (!string.IsNullOrEmpty(validationErrorMessage))
                {
                    throw new Exception(validationErrorMessage);
                }

                // Set before the timestamp shortcut and before waiting on siblings. If it were set
                // after the wait, every network panel would wait on the others indefinitely.
                this.CommunicationConfirmed = true;

                if (this.IsNetwork)
                {
                    // Unlike IsUnixTimeStampEqual, this check parses only prefixed text, so an
                    // unprefixed value stays 0.
                    uint unixTimeStampValue = 0;
                    if (unixTimeStamp.Length > UnixTimestampPrefix.Length)
                    {
                        uint.TryParse(unixTimeStamp.Substring(UnixTimestampPrefix.Length), out unixTimeStampValue);
                    }

                    if (UnixTimeHelper.IsUnixTimeSomewhatValid(unixTimeStampValue) &&
                        UnixTimeHelper.IsUnixTimeSomewhatValid(panel.PDOflash_system_options.db_update_in_unix_time) &&
                        unixTimeStampValue == panel.PDOflash_system_options.db_update_in_unix_time)
                    {
                        AlternateCompleteString = "No Update Required";
                        Status = EnumStatus.Complete;

                        return;
                    }
                }

                // Polls every 100 ms until all siblings are confirmed, and stops with an error as
                // soon as any sibling fails or is canceled, so a network is never half downloaded.
                if (this.IsNetwork)
                {
                    ModemStatusString = "Verifying network communications";
                    while (NetworkTransfers.Any(t => !t.CommunicationConfirmed))
                    {
                        Thread.Sleep(100);

                        if (NetworkTransfers.Any(t => t.IsFailed))
                        {
                            throw new Exception("Cannot download partial network. Please retry the download when all panels are ready.");
                        }
                    }
                }

                string ldownloadFilename = MakeTFTPFileName();

                if (iTransferMedium is TftpModem)
                {
                    // allow time for modem internal setup
                    Thread.Sleep(1000);
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                // A network download sends this panel's slice from memory and casts the medium to
                // the TFTP client directly. A single-panel download sends the file by path and
                // passes the cancellation token.
                if (this.IsNetwork)
                {
                    using (var lstream = new MemoryStream(lbytes))
                    {
                        ((TFTPClient) iTransferMedium).Put(ldownloadFilename, lstream, null);
                    }
                }
                else
                {
                    iTransferMedium.Put(ldownloadFilename, this.Filename, cancellationToken);
                }

                // Once the data is sent, cancellation is checked only for a modem.
                if (iTransferMedium is TFTPClient == false && cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                Status = EnumStatus.Complete;
            }
            else
            {
                throw new Exception("Login failed");
            }
        }

        /// <summary>
        /// Reads configuration, history or status data from the panel into a file, or into memory
        /// for a network configuration upload. A reply containing "Login Failed" is treated as an
        /// error and its file removed. On success, Status becomes Complete and any temporary file
        /// replaces the target.
        /// </summary>
        private void DoUpload(ITftpTransferMedium iTransferMedium, CancellationToken cancellationToken)
        {
            // Status uploads first read the version file to detect two model strings that are
            // refused. Errors while probing are swallowed, so an unreadable version still lets the
            // upload go ahead, while the refusals are thrown after the try so they are not
            // swallowed.
            if (this.TransferType == EnumTransfer.Status)
            {
                bool loldModel = false;
                bool lnewModel = false;

                try
                {
                    string lfoofilename = "foo.txt";
                    string result = iTransferMedium.Get(lfoofilename, cancellationToken);

                    PanelVersionInfo versionInfo = new PanelVersionInfo();
                    versionInfo.ParseFromString(result);

                    if (versionInfo.Model.Contains("6006"))
                    {
                        // old model
                        loldModel = true;
                    }
                    else if (versionInfo.Model.Contains("4064"))
                    {
                        // new model
                        lnewModel = true;
                    }
                }
                catch (Exception)
                {
                }

                if (loldModel)
                {
                    throw new Exception("Detector Status Upload not supported on PFC-6006");
                }

                if (lnewModel)
                {
                    throw new Exception("Detector Status Upload not supported on PFC-4064");
                }
            }

            // If the target file already exists, data goes to a temporary name and replaces the
            // target only after success, so a failed upload leaves the existing file intact.
            string ltempFilename = TempFilename;
            // A bare file name has an empty directory part, so it is placed in the default folder.
            if (Path.GetDirectoryName(this.Filename).Length < 1)
            {
                // user did not specify full path, so we should auto-save in the default directory
                this.Filename = Path.Combine(Utils.GetDefaultFilePath(), this.Filename);
            }

            // no need to download to temp file - just save to the requested path directly
            if (File.Exists(this.Filename) == false)
            {
                ltempFilename = this.Filename;
            }

            string luploadFilename = MakeTFTPFileName();

            try
            {
                // Only IP transfers set this text, since a modem reports its own progress through
                // events.
                if (iTransferMedium is TFTPClient)
                {
                    this.ModemStatusString = "Connecting";
                    this.NotifyPropertyChanged("StatusWithExtendedError");
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                // For a network configuration upload the data is held in FileUploadByteArray.
                // Network history and status uploads still go to the file.
                if (iTransferMedium is TFTPClient && this.IsNetwork)
                {
                    switch (this.TransferType)
                    {
                        case EnumTransfer.Upload:
                            using (MemoryStream lms = new MemoryStream())
                            {
                                (iTransferMedium as TFTPClient).Get(luploadFilename, lms);
                                lms.Position = 0;
                                this.FileUploadByteArray = lms.ToArray();
                            }
                            break;
                        case EnumTransfer.History:
                        case EnumTransfer.Status:
                            iTransferMedium.Get(luploadFilename, ltempFilename, cancellationToken);
                            break;
                    }
                }
                else
                {
                    iTransferMedium.Get(luploadFilename, ltempFilename, cancellationToken);

                    // A single-panel upload is checked for a network definition. Over IP with
                    // system options present, the id is adopted and the UI thread is asked to
                    // replace this transfer with a network upload, while this transfer is marked
                    // Complete with an explanation. Over a modem it is an error.
                    var networkDef = NetworkFileHelper.GetNetworkDefinition(ltempFilename);
                    if (networkDef != null)
                    {
                        if (this.TransferMedium == EnumMedium.IP)
                        {
                            var systemOptions = NetworkFileHelper.GetSystemOptions(ltempFilename);
                            if (systemOptions != null)
                            {
                                // single panel upload that was really a new network file
                                this.NetworkId = systemOptions.Value.my_network_id;

                                Application.Current.Dispatcher.BeginInvoke((Action) (() =>
                                {
                                    App.Current.PDOTransfers.CreateNetworkUpload(this, networkDef.Value);
                                    App.Current.PDOTransfers.Remove(this);

                                }));

                                AlternateCompleteString = "Retrying as a network upload. Single panel upload not supported for a network panel.";
                                Status = EnumStatus.Complete;
                                return;
                            }
                        }
                        else
                        {
                            throw new Exception("Single panel upload not supported for a network panel.");
                        }
                    }
                }

                if (iTransferMedium is TFTPClient == false && cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }
            }
            catch (Exception ex)
            {
                // delete the temporary file
                try
                {
                    File.Delete(ltempFilename);
                }
                catch
                {
                }

                if (this.Filename == ltempFilename)
                {
                    this.Filename = string.Empty;
                }

                throw ex;
            }

            // A failed login returns text instead of data. The network buffer is checked on its
            // first 20 bytes decoded as ASCII, while file uploads are checked on the whole file.
            if (this.IsNetwork && this.TransferType == EnumTransfer.Upload)
            {
                string loginResult = Encoding.ASCII.GetString(FileUploadByteArray.Take(20).ToArray());
                if (loginResult != null && loginResult.Contains("Login Failed"))
                {
                    throw new Exception("Login Failed");
                }
            }
            else if (!this.IsNetwork ||
                     (this.IsNetwork && (this.TransferType == EnumTransfer.History || this.TransferType == EnumTransfer.Status)))
            {
                if (File.ReadAllText(ltempFilename).Contains("Login Failed"))
                {
                    File.Delete(ltempFilename);
                    if (this.Filename == ltempFilename)
                    {
                        this.Filename = "";
                    }

                    throw new Exception("Login Failed");
                }
            }

            // Under the shared lock, this transfer is marked Complete and LastNetworkUpload
            // records whether every sibling is now Complete.
            if (this.IsNetwork && this.TransferType == EnumTransfer.Upload)
            {
                lock (_lockObjectNetworkUpload)
                {
                    this.Status = EnumStatus.Complete;
                    this.LastNetworkUpload = this.NetworkTransfers.TrueForAll(n => n.Status == EnumStatus.Complete);
                }
            }
            else
            {
                this.Status = EnumStatus.Complete;
            }

            // Network configuration uploads stay in memory, so only other uploads move the
            // temporary file. Full paths are compared, so a relative and an absolute form of the
            // same file are not moved onto themselves.
            if (this.IsNetwork == false || this.TransferType != EnumTransfer.Upload)
            {
                if (Path.GetFullPath(this.Filename) != Path.GetFullPath(ltempFilename))
                {
                    File.Delete(this.Filename);
                    File.Move(ltempFilename, this.Filename);
                }
            }
        }

        /// <summary>
        /// A single Get of the ClearDCR-named file performs the request and returns a
        /// null-separated reply. No other outcome counts as failure, so the transfer completes
        /// unless the reply reports "not enabled" or "Login Failed".
        /// </summary>
        private void DoClearDCR(ITftpTransferMedium iTransferMedium, CancellationToken cancellationToken)
        {
            string lfilename = MakeTFTPFileName();

            var loginResult = string.Empty;

            try
            {
                if (iTransferMedium is TFTPClient)
                {
                    this.ModemStatusString = "Connecting";
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }

                loginResult = iTransferMedium.Get(lfilename, cancellationToken);

                if (iTransferMedium is TFTPClient == false && cancellationToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            // Split always returns at least one element, so index 0 exists even for an empty
            // reply.
            string loginDeviceType = loginResult.Split('\0')[0];

            if (loginDeviceType.StartsWith(LoginResultNotEnabled))
            {
                throw new Exception(loginDeviceType);
            }
            else if (loginResult.Contains("Login Failed"))
            {
                bool loldModel = false;

                try
                {
                    PanelVersionInfo versionInfo = new PanelVersionInfo();
                    versionInfo.ParseFromString(loginResult);

                    if (versionInfo.Model.Contains("IPA"))
                    {
                        loldModel = true;
                    }
                }
                catch (Exception)
                {
                }

                if (loldModel)
                {
                    throw new Exception("Login Failed");
                }
                else
                {
                    throw new Exception("Clear DCR Error is not supported on this panel");
                }
            }

            Status = EnumStatus.Complete;
        }

        public enum EnumMedium
        {
            IP,
            Modem
        }

        /// <summary>
        /// Pending and Connecting are the only states that can be canceled. StartTransfer moves
        /// Connecting to Complete, Canceled or Failed, and ResetToPending returns to Pending.
        /// </summary>
        public enum EnumStatus
        {
            Pending,
            Connecting,
            Complete,
            Canceled,
            Failed
        }

        /// <summary>
        /// Upload reads from the panel with a Get, while Download sends to the panel with a Put.
        /// History and Status are read like Upload, and ClearDCR only issues a request.
        /// </summary>
        public enum EnumTransfer
        {
            Upload,
            Download,
            History,
            Status,
            ClearDCR
        }
    }
}
