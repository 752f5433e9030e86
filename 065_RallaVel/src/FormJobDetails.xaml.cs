/*
 * On first load, builds one JobDetailsText per label and shows them as a list. The label's index
 * picks its slot, so the label order sets the byte layout. Each text's getter and setter work
 * directly on the record's body array.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace RallaVel
{
    /// <summary>
    /// The job (site) details of the panel: nine texts, each in its own 41-byte slot of the job details record.
    /// </summary>
    internal partial class FormJobDetails : UserControl
    {
        /// <summary>
        /// Label i owns bytes i*41 to i*41+40, so the nine slots take 369 bytes in all.
        /// </summary>
        static readonly string[] Labels =
        {
            "Job name:", "Address line 1:", "Address line 2:", "Address line 3:", "Address line 4:",
            "Phone number 1:", "Phone number 2:", "E-mail 1:", "E-mail 2:"
        };

        bool _isloaded;

        public FormJobDetails()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_isloaded)
                return;
            _isloaded = true;
            var record = ((PDOPanel)DataContext).PDOflash_job_details;
            // With no record or no body the list stays empty, since every slot accessor indexes
            // into body.
            if (record != null && record.it.body != null)
            {
                itemsJobDetails.ItemsSource = Labels.Select((label, i) => new JobDetailsText(record, i, label)).ToList();
            }
        }

        /// <summary>One text of the record, read from and written to its slot (ASCII, NUL-terminated).</summary>
        internal sealed class JobDetailsText
        {
            const int SlotLength = 41;
            readonly PDOflash_job_details _record;
            readonly int _offset;

            public JobDetailsText(PDOflash_job_details record, int index, string label)
            {
                _record = record;
                // For example, index 2 gives offset 82, so that slot covers bytes 82 to 122.
                _offset = index * SlotLength;
                Label = label;
            }

            public string Label { get; }

            public string Text
            {
                get
                {
                    var body = _record.it.body;
                    // Searches only this slot for the first NUL; -1 means no NUL, and all 41 bytes
                    // are read. With "ABC" then NUL at offset 82, end is 85 and the length is 3.
                    int end = Array.IndexOf(body, (byte)0, _offset, SlotLength);
                    return Encoding.ASCII.GetString(body, _offset, (end < 0 ? _offset + SlotLength : end) - _offset);
                }
                set
                {
                    var body = _record.it.body;
                    // Clears the whole slot first, so bytes of a longer old text cannot remain
                    // after the new one.
                    Array.Clear(body, _offset, SlotLength);
                    var bytes = Encoding.ASCII.GetBytes(value ?? string.Empty);
                    // At most 40 bytes are copied, so the slot's last byte stays zero as
                    // terminator and longer text is cut off. Encoding.ASCII turns characters
                    // outside ASCII into '?'.
                    Array.Copy(bytes, 0, body, _offset, Math.Min(bytes.Length, SlotLength - 1));
                }
            }
        }
    }
}
