/*
 * Sealed data contract for an email template: its ID, a type description, the subject, the
 * template text and a list of XPath parameter strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
	[DataContract()]
	public sealed class EmailTemplate
	{
        [DataMember()]
        public int OSDEmailTemplateID { get; set; }

        [DataMember()]
        public String TemplateTypeDescription { get; set; }

        [DataMember()]
        public String Subject { get; set; }
		
        [DataMember()]
		public String Template { get; set; }
		
        [DataMember()]
		public List<String> XPathParams { get; set; }
	}
}
