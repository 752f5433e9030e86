/*
 * Holds a resource's publish date and location for data-contract serialization, where the date is
 * serialized as a string. Computed flags judge date freshness and classify the location as a zip,
 * a relative path or an http(s) address.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Aml.Editor.ViewModels.Configuration
{
	[DataContract]
	public class Localizable
	{
		public virtual DateTime PublishDate { get; set; }
		[DataMember]
		public string DateString
		{
			get
			{
				return PublishDate.ToShortDateString();
			}
			// Tries the current culture first, then German formatting. Unparseable input yields
			// DateTime.MinValue, which equals default(DateTime), so HasDate then reports false.
			set
			{
				DateTime d;
				if (DateTime.TryParse(value, out d))
				{
					PublishDate = d;
                }
                else
                {
                    CultureInfo deDE = new CultureInfo("de-DE");
                    if (DateTime.TryParse(value, deDE , DateTimeStyles.AdjustToUniversal, out d))
                    {
                        PublishDate = d;
                    }
					else
					{
						PublishDate = DateTime.MinValue;
					}
				}
			}
		}

		[DataMember]
		public string Location { get; set; }

		public bool HasLocation
		{
			get
			{
				return !String.IsNullOrEmpty(Location);
			}
		}

		public bool IsUpToDate
		{
			get
			{
				// Uses a fixed 90-day window: a date published 100 days ago is not up to date.
				return (DateTime.Now - PublishDate) < TimeSpan.FromDays(90);
			}
		}

		public bool HasDefinedDate
		{
			get
			{
				return !String.IsNullOrEmpty(DateString);
			}
		}

		public bool HasDate
		{
			get
			{
				return PublishDate != default(DateTime);
			}
		}

		public bool IsRecent
		{
			get
			{
				// Compares against the reminder date stored in the application settings.
				return PublishDate >  Properties.Settings.Default.RemindUpdateDate;
			}
		}

		internal bool IsZipSource
		{
			get
			{
				return Location.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
			}
		}

		internal bool IsZippedPart
		{
			get
			{
				Uri uri;
				// Any absolute URI means false, so relative paths such as "de/file.xml" count as
				// parts.
				if (Uri.TryCreate(Location, UriKind.Absolute, out uri))
					return false;

				return true;
			}
		}

		internal bool IsHttpPart
		{
			get
			{
				if (String.IsNullOrEmpty(Location))
					return false;

				Uri uri;
				if (Uri.TryCreate(Location, UriKind.Absolute, out uri))
				{
					return (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp);
				}
				return false;
			}
		}
	}
}
