using System;
using System.Collections.Generic;
using System.IO;

namespace DataExplorer.DAL
{
    /// <summary>Stores information about the contents in a Datxlb file.</summary>
    [Serializable]
    public class XldbInfo
    {
        /// <summary>Version number for serialization of this class.</summary>
        private const int Version = 1;

        /// <summary>Serial number of the instrument in the database.</summary>
        private string serialnumber_;

        /// <summary>Get the serial number of the instrument in the database.</summary>
        public string SN
        {
            get => this.serialnumber_;
            private set => this.serialnumber_ = value;
        }

        /// <summary>First date with valid data.</summary>
        private DateTime? start_;

        /// <summary>Get and set the first date with valid data.</summary>
        public DateTime? StartDate
        {
            get => this.start_;
            private set => this.start_ = value;
        }

        /// <summary>Last date with valid data.</summary>
        private DateTime? end_;

        /// <summary>Get and set the last date with valid data.</summary>
        public DateTime? EndDate
        {
            get => this.end_;
            private set => this.end_ = value;
        }

        /// <summary>Resolution of the stored RTA data.</summary>
        private RtaResolution? resolution_;

        /// <summary>Get and set the resolution of the stored RTA data.</summary>
        public RtaResolution? Resolution
        {
            get => this.resolution_;
            private set => this.resolution_ = value;
        }

        /// <summary>Initializes a new instance of the XldbInfo class.</summary>
        /// <param name="serialnumber">Serial number of the instrument in the database.</param>
        /// <param name="properties_xml">
        /// XML string representing the properties of the instrument.
        /// </param>
        public XldbInfo(string serialnumber, string properties_xml)
        {
            // The first three fields are kept in the binary file only as raw text, so their
            // lengths must match what Deserialize reads.
            this.SN = serialnumber;
            // Throws XmlException if properties_xml is not well-formed; there is no catch here.
            var xml = XmlParser.Deserialize(properties_xml);
            this.StartDate = XmlParser.GetStartDate(xml);
            this.EndDate = XmlParser.GetEndDate(xml);
            this.Resolution = XmlParser.GetResolution(xml);
        }

        /// <summary>Initializes a new instance of the XldbInfo class.</summary>
        /// <param name="serialnumber">Serial number of the instrument in the database.</param>
        /// <param name="start">First date with valid data.</param>
        /// <param name="end">Last date with valid data.</param>
        /// <param name="resolution">Resolution of the stored RTA data.</param>
        public XldbInfo(string serialnumber, DateTime start, DateTime end, RtaResolution resolution)
        {
            this.SN = serialnumber;
            this.StartDate = start;
            this.EndDate = end;
            this.Resolution = resolution;
        }

        #region Serialization

        /// <summary>Serializes this object to a file.</summary>
        /// <param name="filepath">Path of the binary file.</param>
        public void Serialize(string filepath)
        {
            using (var bw = new BinaryWriter(new FileStream(filepath, FileMode.Create, FileAccess.Write, FileShare.None)))
            {
                // The file layout is the version number, then the raw serial-number bytes and two
                // 19-character date strings with no length prefix, then the resolution as an int;
                // Deserialize relies on exactly this order.
                bw.Write(Version);
                // No length is written, so the reader assumes the serial number is exactly 12
                // ASCII characters; any other length shifts every field read after it.
                bw.Write(System.Text.Encoding.ASCII.GetBytes(this.SN));
                // A missing date is written as DateTime.MinValue, so it reads back as 0001-01-01
                // 00:00:00 rather than null; the format always gives 19 characters, for example
                // "2024-03-05 14:07:09".
                bw.Write(System.Text.Encoding.ASCII.GetBytes((this.StartDate ?? DateTime.MinValue).ToString("yyyy-MM-dd HH:mm:ss")));
                bw.Write(System.Text.Encoding.ASCII.GetBytes((this.EndDate ?? DateTime.MinValue).ToString("yyyy-MM-dd HH:mm:ss")));
                // A null resolution is written as the default enum value, which is 0.
                bw.Write((int)this.Resolution.GetValueOrDefault());
            }
        }

        /// <summary>Deserializes a file.</summary>
        /// <param name="filepath">Path of the binary file.</param>
        /// <returns>The deserialized XldbInfo object.</returns>
        public static XldbInfo? Deserialize(string filepath)
        {
            try
            {
                using (var br = new BinaryReader(new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    // Skips the version number, which is written as a signed int and read as a
                    // 4-byte unsigned value; the value is not checked.
                    br.ReadUInt32();

                    // Reads a fixed 12 bytes, matching the serial-number length assumed when
                    // writing.
                    var sn = System.Text.Encoding.ASCII.GetString(br.ReadBytes(12));
                    // DateTime.Parse uses the current culture; the "yyyy-MM-dd HH:mm:ss" form
                    // written by Serialize is read back through it.
                    var start = DateTime.Parse(System.Text.Encoding.ASCII.GetString(br.ReadBytes(19)));
                    var end = DateTime.Parse(System.Text.Encoding.ASCII.GetString(br.ReadBytes(19)));
                    var resolution = (RtaResolution)br.ReadUInt32();
                    return new XldbInfo(sn, start, end, resolution);
                }
            }
            catch (Exception)
            {
                // A missing file, a short read, a bad date or any other failure all end up as
                // null, so callers cannot tell them apart.
                return null;
            }
        }
        #endregion

        #region Object Overrides

        /// <summary>Determine whether the specified object is equal to the current object.</summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// True if the specified is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object? obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((XldbInfo)obj);
        }

        /// <summary>Compare this to another object of the same type.</summary>
        /// <param name="other">The object to compare with this.</param>
        /// <returns>
        /// True if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        protected bool Equals(XldbInfo other)
        {
            // SN is dereferenced without a null check, so an instance with a null serial number
            // throws here.
            if (this.SN.Equals(other!.SN) &&
                this.StartDate.Equals(other.StartDate) &&
                this.EndDate.Equals(other.EndDate))
            {
                return this.Resolution.Equals(other.Resolution);
            }

            return false;
        }

        /// <summary>Serves as a hash function for a particular type.</summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = this.SN.GetHashCode();
                // Multiplying by an odd prime and XOR-ing mixes the fields in order; unchecked
                // lets the product wrap on overflow instead of throwing.
                hashCode = (hashCode * 397) ^ this.StartDate.GetHashCode();
                hashCode = (hashCode * 397) ^ this.EndDate.GetHashCode();
                hashCode = (hashCode * 397) ^ this.Resolution.GetHashCode();
                return hashCode;
            }
        }
        #endregion
    }
}
