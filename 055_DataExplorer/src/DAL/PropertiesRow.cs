/*
 * Holds the visibility switches, texts and images of a report layout, each exposed as a property
 * that raises a change notification and marks the row as modified. Every tracked setter sets
 * HasChanged, even when the new value equals the current one. HasChanged therefore tells whether
 * any tracked property was written since the row was built or since internal code last reset it.
 * The parameterless constructor applies defaults through the public setters and then clears the
 * flag. The parameterized constructor writes the backing fields directly, so loading stored values
 * neither notifies nor marks the row changed.
 */
using System.Collections.Generic;

namespace DataExplorer.DAL
{
    public class PropertiesRow : ObservableModel
    {
        private bool _hasChanged;

        /// <summary>
        /// Only code in this assembly can set or clear the flag directly; other callers change it
        /// only by writing a tracked property. Setting it raises no notification of its own.
        /// </summary>
        public bool HasChanged
        {
            get { return this._hasChanged; }
            internal set { this._hasChanged = value; }
        }

        private bool _reportTitleVisible;

        public bool ReportTitleVisible
        {
            get { return this._reportTitleVisible; }
            // Same pattern as every tracked setter in this class: store the value, notify with the
            // property name, then mark the row changed. The notification string must match the
            // property name, or bound listeners will not refresh.
            set
            {
                this._reportTitleVisible = value;
                this.OnPropertyChanged("ReportTitleVisible");
                this.HasChanged = true;
            }
        }

        private string _reportTitle;

        public string ReportTitle
        {
            get { return this._reportTitle; }
            set
            {
                this._reportTitle = value;
                this.OnPropertyChanged("ReportTitle");
                this.HasChanged = true;
            }
        }

        private bool _startEndDateVisible;

        public bool StartEndDateVisible
        {
            get { return this._startEndDateVisible; }
            set
            {
                this._startEndDateVisible = value;
                this.OnPropertyChanged("StartEndDateVisible");
                this.HasChanged = true;
            }
        }

        private bool _reportFirstPageCommentVisible;

        public bool ReportFirstPageCommentVisible
        {
            get { return this._reportFirstPageCommentVisible; }
            set
            {
                this._reportFirstPageCommentVisible = value;
                this.OnPropertyChanged("ReportFirstPageCommentVisible");
                this.HasChanged = true;
            }
        }

        private string _reportFirstPageComment;

        public string ReportFirstPageComment
        {
            get { return this._reportFirstPageComment; }
            set
            {
                this._reportFirstPageComment = value;
                this.OnPropertyChanged("ReportFirstPageComment");
                this.HasChanged = true;
            }
        }

        private bool _reportResultsVisible;

        public bool ReportResultsVisible
        {
            get { return this._reportResultsVisible; }
            set
            {
                this._reportResultsVisible = value;
                this.OnPropertyChanged("ReportResultsVisible");
                this.HasChanged = true;
            }
        }

        private bool _reportLastPageCommentVisible;

        public bool ReportLastPageCommentVisible
        {
            get { return this._reportLastPageCommentVisible; }
            set
            {
                this._reportLastPageCommentVisible = value;
                this.OnPropertyChanged("ReportLastPageCommentVisible");
                this.HasChanged = true;
            }
        }

        private string _reportLastPageComment;

        public string ReportLastPageComment
        {
            get { return this._reportLastPageComment; }
            set
            {
                this._reportLastPageComment = value;
                this.OnPropertyChanged("ReportLastPageComment");
                this.HasChanged = true;
            }
        }

        private bool _logoVisible;

        public bool LogoVisible
        {
            get { return this._logoVisible; }
            set
            {
                this._logoVisible = value;
                this.OnPropertyChanged("LogoVisible");
                this.HasChanged = true;
            }
        }

        /// <summary>
        /// Byte arrays are kept by reference, so changing an array's contents after assigning it
        /// alters the row's image without a notification and without setting HasChanged.
        /// </summary>
        private byte[] _logo;

        public byte[] Logo
        {
            get { return this._logo; }
            set
            {
                this._logo = value;
                this.OnPropertyChanged("Logo");
                this.HasChanged = true;
            }
        }

        private bool _configurationVisible;

        public bool ConfigurationVisible
        {
            get { return this._configurationVisible; }
            set
            {
                this._configurationVisible = value;
                this.OnPropertyChanged("ConfigurationVisible");
                this.HasChanged = true;
            }
        }

        private bool _reportBodyCommentVisible;

        public bool ReportBodyCommentVisible
        {
            get { return this._reportBodyCommentVisible; }
            set
            {
                this._reportBodyCommentVisible = value;
                this.OnPropertyChanged("ReportBodyCommentVisible");
                this.HasChanged = true;
            }
        }

        private string _reportBodyComment;

        public string ReportBodyComment
        {
            get { return this._reportBodyComment; }
            set
            {
                this._reportBodyComment = value;
                this.OnPropertyChanged("ReportBodyComment");
                this.HasChanged = true;
            }
        }

        private bool _signatureVisible;

        public bool SignatureVisible
        {
            get { return this._signatureVisible; }
            set
            {
                this._signatureVisible = value;
                // nameof yields the same string "SignatureVisible" that the other setters spell
                // out literally.
                this.OnPropertyChanged(nameof(this.SignatureVisible));
                this.HasChanged = true;
            }
        }
        private byte[] _signature;

        public byte[] Signature
        {
            get { return this._signature; }
            set
            {
                this._signature = value;
                this.OnPropertyChanged("Signature");
                this.HasChanged = true;
            }
        }

        private bool _reportImageVisible;

        public bool ReportImageVisible
        {
            get { return this._reportImageVisible; }
            set
            {
                this._reportImageVisible = value;
                this.OnPropertyChanged("ReportImageVisible");
                this.HasChanged = true;
            }
        }

        private byte[] _reportImage;

        public byte[] ReportImage
        {
            get { return this._reportImage; }
            set
            {
                this._reportImage = value;
                this.OnPropertyChanged("ReportImage");
                this.HasChanged = true;
            }
        }

        /// <summary>
        /// TagPage is a plain property: assigning it raises no notification and leaves HasChanged
        /// untouched. Neither constructor sets it, so it is null until assigned.
        /// </summary>
        private Dictionary<int, int> _tagPage;
        public Dictionary<int, int> TagPage
        {
            get { return this._tagPage; }
            set { this._tagPage = value; }
        }

        /// <summary>
        /// Defaults are the title "Project Report" with most sections visible, and the last-page
        /// and body comments hidden. The comment texts, logo, signature and report image stay null,
        /// and SignatureVisible and ReportImageVisible keep their default false.
        /// </summary>
        internal PropertiesRow()
        {
            this.ReportTitleVisible = true;
            this.ReportTitle = "Project Report";
            this.StartEndDateVisible = true;
            this.ReportFirstPageCommentVisible = true;
            this.ReportResultsVisible = true;
            this.ReportLastPageCommentVisible = false;
            this.LogoVisible = true;
            this.ConfigurationVisible = true;
            this.ReportBodyCommentVisible = false;
            // Each setter call above set HasChanged to true and raised a notification; clearing
            // the flag here makes a freshly built default row count as unchanged.
            HasChanged = false;
        }
        /// <summary>
        /// The argument order is not the order of the properties in the class: the configuration
        /// and body-comment arguments come right after the first-page comment and before the
        /// results flag. Positional callers must follow this signature.
        /// </summary>
        internal PropertiesRow(bool reportTitleVisible, string reportTitle, bool startEndDateVisible, bool reportFirstPageCommentVisible, string reportFirstPageComment, bool configurationVisible, bool reportBodyCommentVisible, string reportBodyComment, bool reportResultsVisible, bool reportLastPageCommentVisible, string reportLastPageComment, bool logoVisible, byte[] logo, bool signatureVisible, byte[] signature, bool reportImageVisible, byte[] reportImage)
        {
            // The fields are written directly, bypassing the setters, so no notifications fire
            // while the values are loaded.
            this._reportTitleVisible = reportTitleVisible;
            this._reportTitle = reportTitle;
            this._startEndDateVisible = startEndDateVisible;
            this._reportFirstPageCommentVisible = reportFirstPageCommentVisible;
            this._reportFirstPageComment = reportFirstPageComment;
            this._reportResultsVisible = reportResultsVisible;
            this._reportLastPageCommentVisible = reportLastPageCommentVisible;
            this._reportLastPageComment = reportLastPageComment;
            this._logoVisible = logoVisible;
            this._logo = logo;
            this._configurationVisible = configurationVisible;
            this._reportBodyCommentVisible = reportBodyCommentVisible;
            this._reportBodyComment = reportBodyComment;
            this._signatureVisible = signatureVisible;
            this._signature = signature;
            this._reportImageVisible = reportImageVisible;
            this._reportImage = reportImage;
            // No setter ran, so the flag is already false; this line states that a loaded row
            // starts unmodified.
            this._hasChanged = false;
        }
    }
}
