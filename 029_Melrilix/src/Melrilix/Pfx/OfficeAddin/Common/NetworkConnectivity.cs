/*
 * Probes reachability of a URI by sending one web request and reporting whether a response came
 * back, logging progress only when debug logging is on and logging any failure.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Melrilix.Pfx.OfficeAddin.Common
{
    public class NetworkConnectivity
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool HasConnection(Uri uri)
        {
            try
            {
                if (Logger.ShouldDebug)
                {
                    Logger.WriteFormat("Attempting check network connectivity. Uri : [{0}]", uri.ToString());
                }
                // The response is disposed at once because only its arrival matters. An exception
                // here, including a WebException for an HTTP error status or a null URI, lands in
                // the catch and yields false.
                using (System.Net.WebRequest.Create(uri).GetResponse())
                {
                }
                if (Logger.ShouldDebug)
                {
                    Logger.Write("Network connection available to serves");
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Write(e);
            }
            return false;
        }
    }
}
