/*
 * Holds a fault message together with the Infragistics data presenter Record it concerns, plus a
 * read-only flag marking whether a fault occurred.
 */
namespace MELRILIX.CommonUIFramework.Controls
{
    using Infragistics.Windows.DataPresenter;

    public class FaultRecords
    {
        private string _faultMessage = string.Empty;
        /// <summary>
        /// Defaults to true, so instances made through the public constructor always report a
        /// fault, and only the internal constructor can set it false.
        /// </summary>
        private bool _Isfaulted = true;
        private Record _faultRecords;

        public FaultRecords(Record faultRecord, string faultMessage)
        {
            this._faultMessage = faultMessage;
            this._faultRecords = faultRecord;
        }

        /// <summary>
        /// Leaves ErrorRecord null until the setter assigns one.
        /// </summary>
        internal FaultRecords(bool isfaulted, string faultMessage)
        {
            this._Isfaulted = isfaulted;
            this._faultMessage = faultMessage;
        }

        public Record ErrorRecord
        {
            get
            {
                return this._faultRecords;
            }
            set
            {
                this._faultRecords = value;
            }
        }

        public string FaultMessage
        {
            get
            {
                return this._faultMessage;
            }
            set
            {
                this._faultMessage = value;
            }
        }

        /// <summary>
        /// Has no setter, so the value is fixed once the object is constructed.
        /// </summary>
        public bool ISFaulted
        {
            get
            {
                return this._Isfaulted;
            }
        }
    }
}
