/*
 * Holds the modem and link settings and stores them in the registry as one binary value named Com,
 * serialized with DataContractSerializer. ReadFromRegistry returns a new object with default
 * values when the key or value is missing or cannot be read. WriteToRegistry serializes the
 * current object and writes it back when the key is available.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;

namespace RallaVel
{
	[Serializable]
	class PDOCommunicationOptions
	{
		/// <summary>
		/// Defaults used when nothing has been saved: a redial delay of 5 and port COM1.
		/// </summary>
		public PDOCommunicationOptions()
		{
			this.AMBRedialDelay = 5;
            this.ComPort = "COM1";
		}

        public enum EnumMedium
        {
            IP,
            Modem
        }

		/// <summary>
		/// Kept as a plain int; by EnumMedium's order, 0 is IP and 1 is Modem.
		/// </summary>
		public int TransferMedium { get; set; }
		public string ComPort { get; set; }
		public string ModemInitString { get; set; }
        public bool AMB { get; set; }
        public int AMBRedialDelay { get; set; }

		static public PDOCommunicationOptions ReadFromRegistry()
		{
			PDOCommunicationOptions pcoptions = null;
			try
			{
				RegistryKey rk = Utils.GetRegistryKey();
				if (rk != null)
				{
					byte[] a = rk.GetValue("Com") as byte[];
					if (a != null)
					{
						var stream = new MemoryStream(a, false);
						var formatter = new DataContractSerializer(typeof(PDOCommunicationOptions));
						pcoptions = formatter.ReadObject(stream) as PDOCommunicationOptions;
					}
				}
			}
			catch (Exception)
			{
			}

			if (pcoptions == null)
			{
				pcoptions = new PDOCommunicationOptions();
			}

			return pcoptions;
		}

		public void WriteToRegistry()
		{
			var stream = new MemoryStream();
			try
			{
				var formatter = new DataContractSerializer(typeof(PDOCommunicationOptions));
				formatter.WriteObject(stream, this);
				RegistryKey rk = Utils.GetRegistryKey();
				if (rk != null)
				{
					rk.SetValue("Com", stream.ToArray(), RegistryValueKind.Binary);
				}
			}
			finally
			{
				// The stream is closed even if serialization or the registry write throws, and
				// such errors still reach the caller, unlike in ReadFromRegistry.
				stream.Close();
			}
		}
	}
}
