using System.Collections.Generic;

namespace Fenrevel.Panels.Configuration
{
    /// <summary>
    /// The panels of one configuration file: one for a single panel, several for a network.
    /// </summary>
    public sealed class PanelConfigurationFile : List<PanelConfiguration>
    {
    }
}
