namespace DataExplorer
{
    using System.Collections.Generic;
    using System.Windows.Media;

    /// <summary>
    /// Convience class for exposing print events src visuals.
    /// </summary>
    public class PrintEventArgs : System.EventArgs
    {
        /// <summary>
        /// The list is kept as passed, not copied, so later changes by the sender are seen by
        /// handlers.
        /// </summary>
        private readonly List<Visual> _sourceVisuals;
        /// <summary>
        /// The visuals are charts, alarms, results etc.
        /// </summary>
        public List<Visual> SourceVisuals
        {
            get { return _sourceVisuals; }
        }

        /// <summary>
        /// Convience class for exposing print events src visuals.
        /// </summary>
        /// <param name="sourceVisuals">The source visuals.</param>
        public PrintEventArgs(List<Visual> sourceVisuals)
        {
            _sourceVisuals = sourceVisuals;
        }
    }
    
}
