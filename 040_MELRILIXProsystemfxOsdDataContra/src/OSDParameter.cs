/*
 * Sealed data contract holding one name and value pair, both stored as strings.
 */
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
	[DataContract()]
	public sealed class OSDParameter
	{
        [DataMember()]
        public string ParamName { get; set; }

        [DataMember()]
		public string ParamValue { get; set; }
	}
}
