/*
 * Plain settable record for one log file: file name, serial number, optional start and end dates,
 * and resolution, log interval and mids kept as text. No member checks or converts its value.
 */
using DataExplorer.Properties;
using System;

namespace DataExplorer.DAL
{
    public class SlmInfo
    {
        private string filename;
        private string serialNumber;
        /// <summary>
        /// Nullable, so a date can be left unset; null is the default.
        /// </summary>
        private DateTime? startDate;
        private DateTime? endDate;
        /// <summary>
        /// Kept as text, not as the Resolution type the exporter uses.
        /// </summary>
        private string resolution;
        private string logInterval;
        private string mids;

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }


        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public DateTime? StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime? EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public string Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public string LogInterval
        {
            get { return logInterval; }
            set { logInterval = value; }
        }

        public string Mids
        {
            get { return mids; }
            set { mids = value; }
        }


    }
}
