using System;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects.Config
{
	/// <summary>
	/// Settings of one planning view: the templates of its two row lines and of the item colour,
	/// and the time range shown.
	/// </summary>
	public class DispoViewConfig : NotifyBase
	{
		private string _TemplateRow1;
		[XmlAttribute]
		public string TemplateRow1 { get { return _TemplateRow1; } set { _TemplateRow1 = value; OnPropertyChanged("TemplateRow1"); } }

		private string _TemplateRow2;
		[XmlAttribute]
		public string TemplateRow2 { get { return _TemplateRow2; } set { _TemplateRow2 = value; OnPropertyChanged("TemplateRow2"); } }

		private string _TemplateColor;
		[XmlAttribute]
		public string TemplateColor { get { return _TemplateColor; } set { _TemplateColor = value; OnPropertyChanged("TemplateColor"); } }

		private DateTime _Minimum;
		[XmlAttribute]
		public DateTime Minimum { get { return _Minimum; } set { _Minimum = value; OnPropertyChanged("Minimum"); } }

		private DateTime _Maximum;
		[XmlAttribute]
		public DateTime Maximum { get { return _Maximum; } set { _Maximum = value; OnPropertyChanged("Maximum"); } }
	}
}
