/*
 * Exception that carries, along with its message, the source and destination marker type rows that
 * did not match.
 */
using System;
using DataExplorer.DAL;

namespace DataExplorer
{
    public class IncompatibleMarkerTypeException : System.Exception
    {
		/// <summary>
		/// Both rows are set only here, since the property setters are private, so they stay fixed
		/// for the life of the exception.
		/// </summary>
		public IncompatibleMarkerTypeException(string message, MarkerTypeRow sourceType, MarkerTypeRow destinationType)
			:base(message)
		{
            SourceType = sourceType;
            DestinationType = destinationType;
		}
		
		MarkerTypeRow _sourceType;
	    public MarkerTypeRow SourceType
		{
			get { return _sourceType; }
			private set { _sourceType = value; }
		}

		MarkerTypeRow _destinationType;
	    public MarkerTypeRow DestinationType
		{
			get { return _destinationType; }
			private set { _destinationType = value; }
		}

    } // public class IncompatibleMarkerTypeException : System.Exception
}
