/*
 * Serializable record of one validation problem: a message, a key and a tag, each exposed as a
 * DataMember property over a private field. The parameterless constructor leaves all three null
 * for the serializer to fill; Utilities fills both key and tag with the same error code.
 */
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.Common.Faults
{
    [DataContract]
    public class ValidationDetail
    {
        private string message;

        private string key;

        private string tag;

        public ValidationDetail() { }

        /// <summary>
        /// Arguments are stored as given, and null is accepted for any of them.
        /// </summary>
        public ValidationDetail(string message, string key,string tag)
        {
            this.message = message;
            this.key = key;
            this.tag = tag;
        }

        [DataMember]
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
            }
        }

        [DataMember]
        public string Key
        {
            get
            {
                return this.key;
            }

            set
            {
                this.key = value;
            }
        }

        [DataMember]
        public string Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
            }
        }
    }
}
