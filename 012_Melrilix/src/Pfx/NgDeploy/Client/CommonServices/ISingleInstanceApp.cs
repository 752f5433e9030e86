/*
 * Takes a list of command-line arguments and reports the outcome as a bool.
 */
using System.Collections.Generic;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    public interface ISingleInstanceApp
    {
        bool SignalExternalCommandLineArgs(IList<string> args);
    }
}
