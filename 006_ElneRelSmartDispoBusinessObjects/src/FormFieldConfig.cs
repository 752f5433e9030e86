using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// The settings of a form field, stored as XML in FormField.Config: how the field is laid out
	/// and edited, and for fields without a fixed attribute type (anonymous ones) the value format
	/// and referenced entity type to use.
	/// </summary>
	public class FormFieldConfig
	{
		[XmlAttribute]
		public FormFieldConfigContainerType ContainerType { get; set; }

		[XmlAttribute]
		public FormFieldConfigSelectMode SelectMode { get; set; }

		public AttributeValueFormats? ValueFormatOverride { get; set; }

		public EntityTypes? DataEntityTypeOverride { get; set; }

		/// <summary>
		/// Empty or unreadable XML gives the defaults.
		/// </summary>
		public static FormFieldConfig Load(string xml)
		{
			if (!string.IsNullOrWhiteSpace(xml)) {
				try {
					using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
						return (FormFieldConfig)new XmlSerializer(typeof(FormFieldConfig)).Deserialize(ms);
				}
				catch { }
			}
			return new FormFieldConfig();
		}
	}
}
