/*
 * Holds the panel's change notification and its model settings. NotifyPropertyChanged raises
 * PropertyChanged with the property name given, as DialerEnabled, IPReportingEnabled and
 * CircuitPairClassChanged do after changing records. The model settings are plain auto-properties
 * that raise no notification when set.
 */
using System.ComponentModel;

namespace RallaVel
{
    internal sealed partial class PDOPanel
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region IModelSpecifics (set from the model table when a configuration is read)
        public bool IsReleasingEnabled { get; set; }
        public int MaxSLCs { get; set; }
        public int PointsInternalSLC { get; set; }
        public bool IsBigPanel { get; set; }
        public bool IsNoIO { get; set; }
        public bool IsGen2LimitedReleasing { get; set; }
        public PDOflash_zone DefaultZone { get; set; }
        public PDOflash_dialer Default6006Dialer { get; set; }
        #endregion
    }
}
