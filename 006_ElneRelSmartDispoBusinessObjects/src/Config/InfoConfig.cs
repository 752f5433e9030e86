/*
 * Holds logo and imprint settings kept as XML in the Value of a Configuration entity, and resolves
 * their file reference IDs to Document objects in that entity's Documents collection. LoadConfig
 * deserializes Configuration.Value and attaches the Configuration as ConfigObject, falling back to
 * a default instance when input is missing or unreadable; StoreConfig writes the XML back into
 * ConfigObject.Value. Setting Logo or Imprint swaps the linked document in the collection and
 * updates the matching ID, whose setter in turn notifies the dependent Document property.
 * ConfigObject, Logo, Imprint and the two Has flags are left out of the XML.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects.Config
{
	public class InfoConfig : NotifyBase
	{
		private bool _Active;
		[XmlElement]
		public bool Active { get { return _Active; } set { _Active = value; OnPropertyChanged("Active"); } }

		private long? _logoFileReferenceID;
		[XmlElement]
		public long? LogoFileReferenceID
		{
			get { return _logoFileReferenceID; }
			set
			{
				_logoFileReferenceID = value;
				this.OnPropertyChanged("LogoFileReferenceID");
				this.OnPropertyChanged("Logo");
			}
		}

		private ImprintMode _imprintMode;
		[XmlElement]
		public ImprintMode ImprintMode
		{
			get { return _imprintMode; }
			set
			{
				_imprintMode = value;
				this.OnPropertyChanged("ImprintMode");
				// The two Has flags are computed from the mode and have no setters, so their
				// notices are raised here.
				this.OnPropertyChanged("HasImprintLink");
				this.OnPropertyChanged("HasImprintFile");
			}
		}

		/// <summary>
		/// UseLink and UseDownload both count as a link, UseFile alone as a file, and UseOBMENO as
		/// neither.
		/// </summary>
		[XmlIgnore]
		public bool HasImprintLink { get { return this.ImprintMode == ImprintMode.UseLink || this.ImprintMode == ImprintMode.UseDownload; } }
		[XmlIgnore]
		public bool HasImprintFile { get { return this.ImprintMode == ImprintMode.UseFile; } }

		private string _ImprintLink;
		[XmlElement]
		public string ImprintLink
		{
			get { return _ImprintLink; }
			set
			{
				_ImprintLink = value;
				this.OnPropertyChanged("ImprintLink");
			}
		}

		private long? _ImprintFileReferenceID;
		[XmlElement]
		public long? ImprintFileReferenceID
		{
			get { return _ImprintFileReferenceID; }
			set
			{
				_ImprintFileReferenceID = value;
				this.OnPropertyChanged("ImprintFileReferenceID");
				this.OnPropertyChanged("Imprint");
			}
		}

		private Configuration _configObject;
		[XmlIgnore]
		public Configuration ConfigObject
		{
			get { return _configObject; }
			set
			{
				_configObject = value;
				this.OnPropertyChanged("ConfigObject");
			}
		}

		[XmlIgnore]
		public Document Logo
		{
			get
			{
				if (!LogoFileReferenceID.HasValue)
					return null;
				Configuration config = ConfigObject;
				if (config == null)
					return null;
				// Returns the first document with a matching FileReferenceID; null when no ID is
				// set, no ConfigObject is attached, or nothing matches.
				return config.Documents.Where(a => a.FileReferenceID == LogoFileReferenceID.Value).FirstOrDefault();
			}
			set
			{
				// The old document is removed before the ID is cleared, since Logo finds it by
				// that ID. Without a ConfigObject the ID is still cleared but the new document is
				// not added, so Logo then reads null.
				if (ConfigObject != null && Logo != null)
					ConfigObject.Documents.Remove(Logo);
				LogoFileReferenceID = null;
				if (value != null && ConfigObject != null)
				{
					ConfigObject.Documents.Add(value);
					LogoFileReferenceID = value.FileReferenceID;
				}
			}
		}

		[XmlIgnore]
		public Document Imprint
		{
			get
			{
				if (!ImprintFileReferenceID.HasValue)
					return null;
				Configuration config = ConfigObject;
				if (config == null)
					return null;
				return config.Documents.Where(a => a.FileReferenceID == ImprintFileReferenceID.Value).FirstOrDefault();
			}
			set
			{
				// Same order as the Logo setter: remove by the current ID, clear it, then add the
				// new document and take its ID only when a ConfigObject exists.
				if (ConfigObject != null && Imprint != null)
					ConfigObject.Documents.Remove(Imprint);
				ImprintFileReferenceID = null;
				if (value != null && ConfigObject != null)
				{
					ConfigObject.Documents.Add(value);
					ImprintFileReferenceID = value.FileReferenceID;
				}
			}
		}

		/// <summary>
		/// A null config, a blank Value, or a failed deserialization all give a new instance still
		/// bound to config, which may itself be null.
		/// </summary>
		public static InfoConfig LoadConfig(Configuration config)
		{
			if (config != null && !string.IsNullOrWhiteSpace(config.Value))
			{
				MemoryStream ms = null;
				try
				{
					XmlSerializer xmls = new XmlSerializer(typeof(InfoConfig));
					byte[] buf = Encoding.UTF8.GetBytes(config.Value);
					ms = new MemoryStream(buf);
					InfoConfig res = xmls.Deserialize(ms) as InfoConfig;
					res.ConfigObject = config;
					return res;
				}
				catch { }
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
			return new InfoConfig() { ConfigObject = config };
		}

		/// <summary>
		/// Does nothing without a ConfigObject and lets serialization errors propagate; it only
		/// sets Value and does not save the Configuration itself.
		/// </summary>
		public void StoreConfig()
		{
			if (ConfigObject != null)
			{
				MemoryStream ms = null;
				try
				{
					XmlSerializer xmls = new XmlSerializer(typeof(InfoConfig));
					ms = new MemoryStream();
					xmls.Serialize(ms, this);
					ConfigObject.Value = Encoding.UTF8.GetString(ms.ToArray());
				}
				finally
				{
					if (ms != null)
						ms.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// UseOBMENO is 0 and so the default mode; both Has flags are false for it.
	/// </summary>
	public enum ImprintMode
	{
		UseOBMENO,
		UseLink,
		UseFile,
		UseDownload,
	}
}
