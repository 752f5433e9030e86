/*
 * Holds planning-view settings that raise change notices through NotifyBase and round-trip as
 * UTF-8 XML through XmlSerializer. LoadConfig deserializes a string and then runs Init, which
 * either fills in a missing view config with default templates and a window from now to 30 days
 * ahead, or widens a window shorter than one day to 30 days. Blank or unreadable input gives a
 * fresh default instance instead. SaveConfig serializes the current state back into a string. The
 * four scalar settings are written as XML attributes and the two view configs as elements.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects.Config
{
	public class DispoConfig : NotifyBase
	{
		private int _SnapTo = 60;
		/// <summary>
		/// 1 - 60: Snap to Minute
		/// </summary>
		[XmlAttribute]
		public int SnapTo
		{
			get { return _SnapTo; }
			set
			{
				_SnapTo = value;
				this.OnPropertyChanged("SnapTo");
			}
		}

		private int _DefaultLength = 480;
		/// <summary>
		/// 1 - 48000: Length of new timestamps in minutes
		/// </summary>
		[XmlAttribute]
		public int DefaultLength
		{
			get { return _DefaultLength; }
			set
			{
				_DefaultLength = value;
				this.OnPropertyChanged("DefaultLength");
			}
		}

		private bool _ShowMouseCursorLine = true;
		/// <summary>
		/// If true, display small vertical line under mouse cursor
		/// </summary>
		[XmlAttribute]
		public bool ShowMouseCursorLine
		{
			get { return _ShowMouseCursorLine; }
			set
			{
				_ShowMouseCursorLine = value;
				this.OnPropertyChanged("ShowMouseCursorLine");
			}
		}

		private bool _MultilineWithLineNumberOrder;
		/// <summary>
		/// true: Use line number from disposition_config for order
		/// </summary>
		[XmlAttribute]
		public bool MultilineWithLineNumberOrder
		{
			get { return _MultilineWithLineNumberOrder; }
			set
			{
				_MultilineWithLineNumberOrder = value;
				this.OnPropertyChanged("MultilineWithLineNumberOrder");
			}
		}

		private DispoViewConfig _EmployeePlanningConfig;
		public DispoViewConfig EmployeePlanningConfig
		{
			get { return _EmployeePlanningConfig; }
			set
			{
				_EmployeePlanningConfig = value;
				this.OnPropertyChanged("EmployeePlanningConfig");
			}
		}

		private DispoViewConfig _LocationViewConfig;
		public DispoViewConfig LocationViewConfig
		{
			get { return _LocationViewConfig; }
			set
			{
				_LocationViewConfig = value;
				this.OnPropertyChanged("LocationViewConfig");
			}
		}

		/// <summary>
		/// XmlSerializer also builds instances through this constructor, so both view fields start
		/// with defaults and are replaced only by views present in the XML.
		/// </summary>
		public DispoConfig()
		{
			Init();
		}

		private void Init()
		{
			if (_EmployeePlanningConfig == null)
			{
				_EmployeePlanningConfig = new DispoViewConfig()
				{
					TemplateRow1 = "Location.Name_CostCenter",
					TemplateRow2 = "WorkTimeShift.Name",
					TemplateColor = "EmployeeFunction",
					Minimum = DateTime.Now,
					Maximum = DateTime.Now.AddDays(30)
				};
			}
			else if ((_EmployeePlanningConfig.Maximum - _EmployeePlanningConfig.Minimum).TotalDays < 1)
			{
				// Example: Minimum 10:00 and Maximum 20:00 on the same day is about 0.42 days, so
				// Maximum becomes Minimum plus 30 days.
				_EmployeePlanningConfig.Maximum = _EmployeePlanningConfig.Minimum.AddDays(30);
			}
			if (_LocationViewConfig == null)
			{
				_LocationViewConfig = new DispoViewConfig()
				{
					TemplateRow1 = "Employee.Name_CostCenter",
					TemplateRow2 = "WorkTimeShift.Name",
					TemplateColor = "EmployeeFunction",
					Minimum = DateTime.Now,
					Maximum = DateTime.Now.AddDays(30)
				};
			}
			else if ((_LocationViewConfig.Maximum - _LocationViewConfig.Minimum).TotalDays < 1)
			{
				_LocationViewConfig.Maximum = _LocationViewConfig.Minimum.AddDays(30);
			}
		}

		/// <summary>
		/// Null, blank or malformed input, and any exception including a failed cast, all end in a
		/// new default instance, so the result is never null; the stream is disposed either way.
		/// </summary>
		public static DispoConfig LoadConfig(string config)
		{
			if (!string.IsNullOrWhiteSpace(config))
			{
				MemoryStream ms = null;
				try
				{
					XmlSerializer xmls = new XmlSerializer(typeof(DispoConfig));
					byte[] buf = Encoding.UTF8.GetBytes(config);
					ms = new MemoryStream(buf);
					DispoConfig res = xmls.Deserialize(ms) as DispoConfig;
					// Init runs again because the deserialized views may carry a window shorter
					// than one day, which the constructor's pass could not see.
					res.Init();
					return res;
				}
				catch { }
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			return new DispoConfig();
		}

		/// <summary>
		/// Unlike LoadConfig, serialization errors are not caught here and reach the caller; the
		/// stream is still disposed.
		/// </summary>
		public string SaveConfig()
		{
			MemoryStream ms = null;
			try
			{
				XmlSerializer xmls = new XmlSerializer(typeof(DispoConfig));
				ms = new MemoryStream();
				xmls.Serialize(ms, this);
				return Encoding.UTF8.GetString(ms.ToArray());
			}
			finally
			{
				if (ms != null)
					ms.Dispose();
			}
		}
	}
}
