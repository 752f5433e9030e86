using System;
using System.Globalization;
using DataExplorer.DAL;

namespace DataExplorer
{
    /// <summary>
    /// Klasse für Spektrenanzeige
    /// </summary>
    public class SettingsMid : ObservableModel, ICloneable
    {
        private string _name;
        private bool _visible;
        private bool _visibleEnabled;
        private int _color;
        private bool _result;
        private bool _resultEnabled;
        private double _fromFrequency;
        private double _toFrequency;
        private bool _isGliding;
        private GlidingInterval _glidingInterval;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SettingsMid()
        {
            // Only VisibleEnabled starts true. ResultEnabled stays false until a caller sets it.
            _visibleEnabled = true;
        }


        /// <summary>
        /// Eingegebener Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
                // SettingsName is derived from Name, so bindings to it need their own change
                // notice whenever Name changes.
                OnPropertyChanged(nameof(SettingsName));
            }
        }

        /// <summary>
        /// in den Spektren zu verwendender Namen
        /// </summary>
        public string SettingsName
        {
            get
            {
                // Beim Namen mit '@' wird nur der Teil nach dem '@' verwendet
                int pos = _name.IndexOf('@');
                string result;

                // Only the first '@' counts, so "a@b@c" gives "b@c". Without an '@', a leading '%'
                // takes precedence over a leading '#'.
                if (pos == -1)
                {
                    if (Name.StartsWith("%"))
                    {
                        // A name starting with '%' keeps all its characters, except that each
                        // "%Stat" becomes the resource text.
                        return Name.Replace("%Stat", Properties.Resources.Text_LnLevel);
                    }

                    // For example, "#Peak" shows as "Peak", while "Peak" stays "Peak".
                    result = Name.StartsWith("#")
                        ? Name.Substring(1)
                        : Name;
                }
                else
                {
                    string decimalSeperator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    result = Name.StartsWith("#") ? Name.Substring(1) : _name.Substring(pos + 1).Replace(".", decimalSeperator);
                }

                return result;
            }
        }

        /// <summary>
        /// Soll Spektrum angezeigt werden
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                OnPropertyChanged(nameof(Visible));
            }
        }

        /// <summary>
        /// Ist das Setting «Visible» anwählbar
        /// </summary>
        public bool VisibleEnabled
        {
            get { return _visibleEnabled; }
            set
            {
                _visibleEnabled = value;
                OnPropertyChanged(nameof(VisibleEnabled));
            }
        }

        /// <summary>
        /// Farbe des Spektrums
        /// </summary>
        public int Color
        {
            get { return _color; }
            set
            {
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// Soll Spektrum im Ergebnis angezeigt werden
        /// </summary>
        public bool Result
        {
            get { return _result; }
            set
            {
                _result = value;
                OnPropertyChanged(nameof(Result));
            }
        }

        /// <summary>
        /// Ist das Setting «Result» anwählbar
        /// </summary>
        public bool ResultEnabled
        {
            get { return _resultEnabled; }
            set
            {
                _resultEnabled = value;
                OnPropertyChanged(nameof(ResultEnabled));
            }
        }

        /// <summary>
        /// Endet der Name auf '_dt'
        /// </summary>
        public bool Dt
        {
            // The comparison is case-sensitive, so "x_DT" does not count.
            get { return Name.EndsWith("_dt"); }
        }

        /// <summary>
        /// ab Frequenz
        /// </summary>
        public double FromFrequency
        {
            get { return _fromFrequency; }
            set
            {
                _fromFrequency = value;
                OnPropertyChanged(nameof(FromFrequency));
            }
        }

        /// <summary>
        /// bis Frequenz
        /// </summary>
        public double ToFrequency
        {
            get { return _toFrequency; }
            set
            {
                _toFrequency = value;
                OnPropertyChanged(nameof(ToFrequency));
            }
        }

        /// <summary>
        /// Falls die Frequenzen falsch eingegeben wurden, so werden sie vertauscht
        /// </summary>
        public void CheckFromToFrequencies()
        {
            // For example, From 500 and To 100 become 100 and 500. Equal values, or a NaN on
            // either side, leave both unchanged because the comparison is false.
            if (FromFrequency > ToFrequency)
            {
                double tempFreq = FromFrequency;
                FromFrequency = ToFrequency;
                ToFrequency = tempFreq;
            }
        }

        /// <summary>
        /// Soll Gleiten betrachtet werden
        /// </summary>
        public bool IsGliding
        {
            get { return _isGliding; }
            set
            {
                _isGliding = value;
                OnPropertyChanged(nameof(IsGliding));
            }
        }

        /// <summary>
        /// In welchem Intervall sollen die Gleittöne berechnet werden
        /// </summary>
        public GlidingInterval GlidingInterval
        {
            get { return _glidingInterval; }
            set
            {
                _glidingInterval = value;
                OnPropertyChanged(nameof(GlidingInterval));
            }
        }

        /// <summary>
        /// Liefert eine geclonte Instanz dieses Objektes
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Every property goes through its setter, so the copy raises change notices while it
            // is built. It also takes VisibleEnabled from the source rather than from the
            // constructor default.
            return new SettingsMid
                   {
                       Name = Name,
                       Visible = Visible,
                       Color = Color,
                       Result = Result,
                       ResultEnabled = ResultEnabled,
                       VisibleEnabled = VisibleEnabled,
                       FromFrequency = FromFrequency,
                       ToFrequency = ToFrequency,
                       IsGliding = IsGliding,
                       GlidingInterval = GlidingInterval

                   };
        }
    }
}
