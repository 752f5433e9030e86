/*
 * Provides the WPF value and multi-value converters that the views bind through, and the marker
 * colour palette they draw from. Single-value converters turn one bound object into display text,
 * a width, a grid column index, a type or a Visibility. Multi-value converters combine several
 * bound values, and some of them reuse a shared static converter instance for the final
 * formatting. MarkerColorsSelector's static constructor builds the palette, and
 * MarkerTypeColorConverter's static constructor turns each entry into a brush in the same order,
 * so both classes can use the same 1-based colour index. Every ConvertBack here throws, so these
 * bindings only work one way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DataExplorer.DAL;

namespace DataExplorer
{
    /// <summary>
    /// Colours only the MarkerTypeTotalRow whose ID equals Const.RESULT_TOTAL. Any other value
    /// returns Binding.DoNothing, so the target property keeps whatever its style or default gives
    /// it.
    /// </summary>
    public class ResultColorRowConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( !(value is MarkerTypeTotalRow) )
                return Binding.DoNothing;

            if( ( value as MarkerTypeTotalRow ).ID != Const.RESULT_TOTAL )
                return Binding.DoNothing;

            // A ConverterParameter is required. "BG" picks the ResultBackground resource and any
            // other parameter picks ResultForeground, and both keys are looked up
            // application-wide.
            return parameter.Equals( "BG" ) ? Application.Current.FindResource( "ResultBackground" ) : Application.Current.FindResource( "ResultForeground" );
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Finds display text for an enum value in this order: the resource string named by a
    /// ResourceNameAttribute, then the DescriptionAttribute text, then the member's own identifier.
    /// A null or non-enum value gives null.
    /// </summary>
    public sealed class EnumValueToDecriptionConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( value == null )
                return null;

            var enumType = value.GetType();

            if( !enumType.IsEnum )
                return null;

            // The field is found through the value's ToString, which for a single named member is
            // its identifier, so the value must be a defined, single member.
            var fi              = enumType.GetField( value.ToString() );
            var description     = fi.GetCustomAttributes( typeof( DescriptionAttribute ), true ).Cast<DescriptionAttribute>().FirstOrDefault();
            var resourceName    = fi.GetCustomAttributes( typeof( ResourceNameAttribute ), true ).Cast<ResourceNameAttribute>().FirstOrDefault();

            // When a resource name is present the Description is never consulted, even if
            // GetString finds no entry for that name.
            if( resourceName != null )
                return Properties.Resources.ResourceManager.GetString( resourceName.Name ); // no need to specify culture because it uses "CurrentUICulture"

            // Fallback option
            if( description != null )
                return description.Description;

            return fi.Name;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Takes the day name from the current thread's UI culture rather than the binding's culture
    /// argument, so under en-US DayOfWeek.Monday becomes "Monday". Any other type gives null.
    /// </summary>
    public sealed class DayOfWeekConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( value == null )
                return null;

            if( value is DayOfWeek )
            {
                var dow = (DayOfWeek)value;

                return Thread.CurrentThread.CurrentUICulture.DateTimeFormat.GetDayName( dow );
            }
            return null;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Builds a two-line header from the value text and the parameter in brackets, so value
    /// "Duration" with parameter "s" gives "Duration\n[s]". Without a parameter only the value text
    /// is returned, and a null culture throws.
    /// </summary>
    public sealed class HeaderLabelConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( culture == null )
                throw new ArgumentNullException( "culture" );

            if( value == null )
                return String.Empty;

            var headerValue = value                           != null ? value.ToString()                           : String.Empty;
            var headerLabel = parameter                       != null ? "\n[" + parameter.ToString() + "]"        : String.Empty;

            return headerValue + headerLabel;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Gives a column width that fits the bound text: the measured text width plus padding, rounded
    /// up. For example, text measuring 47.3 with no parameter gives Math.Ceiling(67.3) = 68.
    /// </summary>
    public sealed class WidthLabelConverter : IValueConverter
    {
        /// <summary>
        /// Measures text in the "Global User Interface" typeface at size 12 under the current UI
        /// culture, with pixelsPerDip fixed at 1.0, and returns both width and height.
        /// </summary>
        internal static Size GetSize( string value )
        {
            var formattedText    = new FormattedText( value, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, new Typeface( "Global User Interface" ), 12, Brushes.Black, 1.0 );
            var widthLabelHeader = new Size( formattedText.Width, formattedText.Height );

            return widthLabelHeader;
        }

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( culture == null )
                throw new ArgumentNullException( "culture" );

            if( value == null )
                return 0.0;

            var widthLabelHeader = GetSize( value.ToString() );

            // When a ConverterParameter is given it must be a boxed Double, because it is cast
            // directly. Without one, 20.0 is used as the padding.
            return Math.Ceiling( widthLabelHeader.Width  + ( parameter == null ? 20.0 : (Double)parameter ) );
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Shows an Int64 byte count as whole kilobytes, rounded up and grouped with the current
    /// culture's separator. For example, 1500 bytes gives 1.46, which shows as "2 KB", and 0 gives
    /// "0 KB" because the final 0 in the format forces a digit. Other numeric types, such as Int32,
    /// return Binding.DoNothing.
    /// </summary>
    public sealed class SizeConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( value == null )
                return null;

            if( value is Int64 )
                return String.Format( "{0:#,###,##0} KB", Math.Ceiling( (Int64)value / 1024.0 ) );

            return Binding.DoNothing;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Returns a boxed int column index for a SpectralLayout value. A null value gives null and any
    /// other type gives Binding.DoNothing.
    /// </summary>
    public sealed class SpectralLayoutColumnConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( value == null )
                return null;

            if( value is SpectralLayout )
            {
                var spectralLayout = (SpectralLayout)value;
                // Spectrum goes to column 0, the spectrogram with spectrum to column 1. An enum
                // member not listed here throws.
                switch( spectralLayout )
                {
                    case SpectralLayout.Spectrum:
                        return 0;

                    case SpectralLayout.SpectrogramAndSpectrum:
                        return 1;

                    default:
                        throw new ArgumentOutOfRangeException( "value" );
                }
            }

            return Binding.DoNothing;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Expects two values, a MarkerTypeRow and an IList of MarkerTypeTotalRow. It picks the first
    /// total whose ID matches the row's ID and formats that row's Duration. A wrong count or type,
    /// or no match, returns Binding.DoNothing.
    /// </summary>
    public sealed class MarkerTypeTotalDurationConverter : IMultiValueConverter
    {
        /// <summary>
        /// One shared instance, passed the same target type, parameter and culture that this
        /// converter receives.
        /// </summary>
        private static readonly TimeSpanValueConverter TimeSpanValueConverter = new TimeSpanValueConverter();

        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            
            if( values == null )
                return Binding.DoNothing;

            if( values.Count() != 2 )
                return Binding.DoNothing;

            var markerType = values[0] as MarkerTypeRow;

            if( markerType == null )
                return Binding.DoNothing;

            var markerTypesTotals = values[1] as IList<MarkerTypeTotalRow>;

            if( markerTypesTotals == null )
                return Binding.DoNothing;

            var totalRow = markerTypesTotals.FirstOrDefault( x => x.ID == markerType.ID );

            if( totalRow == null )
                return Binding.DoNothing;

            return TimeSpanValueConverter.Convert( totalRow.Duration, targetType, parameter, culture );
        }

        public object[] ConvertBack( object value, Type[] targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }

    }

    /// <summary>
    /// Expects three values: a TimeSpan, a Period and a bool. When the bool is true and the period
    /// is Night, it shows a zero span, "0:00:00". Otherwise it shows the span in the short "g"
    /// format, so 1 h 30 min gives "1:30:00".
    /// </summary>
    public sealed class Is24hConverter : IMultiValueConverter
    {
        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            if( values == null )
                return Binding.DoNothing;

            if( values.Count() != 3 )
                return Binding.DoNothing;

            // Any cast failure, for example DependencyProperty.UnsetValue arriving before a source
            // resolves, lands in the catch and returns Binding.DoNothing instead of throwing into
            // the binding engine.
            try
            {
                var timeSpan     = (TimeSpan)       values[0];
                var period       = (Period)         values[1];
                var is24h        = (bool)           values[2];

                if( is24h && ( period == Period.Night ) )
                    return TimeSpan.Zero.ToString( "g" );

                return timeSpan.ToString( "g" );
            }
            catch( Exception )
            {
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack( object value, Type[] targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Returns the runtime Type object of the bound value, not its name. A null value gives null.
    /// </summary>
    public sealed class ObjectToTypeConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( value == null )
                return null;

            return value.GetType();
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Accepts either two or four booleans. With two, the result is Visible when the first is true
    /// and the second false. With four, the third and fourth must also be equal, so (true, false,
    /// true, true) is Visible and (true, false, true, false) is Collapsed.
    /// </summary>
    public sealed class MidToVisibleMultiConverter : IMultiValueConverter
    {
        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            if( values == null )
                return Binding.DoNothing;

            var valuesCount = values.Length;

            switch( valuesCount )
            {
                case 2:
                case 4:
                    break;

                default:
                    // signal to WPF failure to convert using this binding
                    return Binding.DoNothing;
            }

            // A single non-Boolean entry, such as an unresolved binding value, cancels the whole
            // conversion.
            if( values.Any( x => !( x is Boolean ) ) )
                return Binding.DoNothing;

            var value1 = (Boolean)values[0];
            var value2 = (Boolean)values[1];

            if( valuesCount == 2 )
                return ( value1 && !value2 ) ? Visibility.Visible : Visibility.Collapsed;

            var value3 = (Boolean)values[2];
            var value4 = (Boolean)values[3];

            return ( value1 && !value2 && ( value3 == value4 ) ) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack( object value, Type[] targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Needs exactly nine booleans. The result is Visible only when the first is true, the second
    /// false and at least one of the remaining seven is true. For example, (true, false, then all
    /// false) is Collapsed, and setting any one of the last seven to true makes it Visible.
    /// </summary>
    public sealed class StatMidsToVisibleMultiConverter : IMultiValueConverter
    {
        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            if( values == null )
                return Binding.DoNothing;

            if( values.Length != 9 )
                return Binding.DoNothing;

            if( values.Any( x => !( x is Boolean ) ) )
                return Binding.DoNothing;

            if( !(Boolean)values[0] )
                return Visibility.Collapsed;

            if( (Boolean)values[1] )
                return Visibility.Collapsed;

            for( int i = 2; i < 9; i++ )
            {
                if( (Boolean)values[i] )
                    return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack( object value, Type[] targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Non-string values count as empty, because "as String" yields null for them, so a bound int 5
    /// is Collapsed.
    /// </summary>
    public sealed class StringToVisibilityConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return ( String.IsNullOrEmpty( value as String ) ) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack( Object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Inverted mapping: only a boxed true collapses the element. False, null or a non-bool value
    /// all give Visible.
    /// </summary>
    public sealed class BooleanToCollapsedConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return ( value is bool && (bool)value ) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack( Object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Formats a range of two days using the current UI culture, since the inner converter ignores
    /// the culture passed along. Equal days give one name, such as "Monday". Different days are
    /// joined in the order given, so (Friday, Monday) becomes "Friday-Monday".
    /// </summary>
    public sealed class DayOfWeekMultiConverter : IMultiValueConverter
    {
        private static readonly DayOfWeekConverter DayOfWeekConverter = new DayOfWeekConverter();

        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            if( values == null )
                return Binding.DoNothing;

            if( values.Count() != 2 )
                return Binding.DoNothing;

            if( values.Any( x => !( x is DayOfWeek ) ) )
                return Binding.DoNothing;

            var begin  = (DayOfWeek)values[0];
            var end    = (DayOfWeek)values[1];

            if( begin != end )
            {
                return DayOfWeekConverter.Convert( begin, typeof( string ), null, culture ) + "-" + DayOfWeekConverter.Convert( end, typeof( string ), null, culture );
            }

            return DayOfWeekConverter.Convert( begin, typeof( string ), null, culture );
        }

        public object[] ConvertBack( object value, Type[] targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// The bound value must be a boxed int colour index, which is handed to GetSolidColorBrush.
    /// </summary>
    public class MarkerTypeColorConverter : IValueConverter
    {
        /// <summary>
        /// Brush for MarkerColorsSelector.Default with that entry's Alpha applied, returned for any
        /// index outside the palette.
        /// </summary>
        internal static readonly SolidColorBrush DefaultSolidColorBrush;

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return GetSolidColorBrush( (int)value );
        }

        public object ConvertBack( object value,  Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// One brush per MarkerColorsSelector.Colors entry in the same order, so position i holds
        /// colour index i + 1.
        /// </summary>
        public static readonly List<SolidColorBrush> SolidColorBrushes;

        /// <summary>
        /// Reading MarkerColorsSelector.Colors makes the CLR run that class's static constructor
        /// first, so the palette is already filled here. Only the fill colour and Alpha are used,
        /// and ColorText plays no part in these brushes.
        /// </summary>
        static MarkerTypeColorConverter()
        {
            var result = new List<SolidColorBrush>();

            foreach( var colorType in MarkerColorsSelector.Colors )
            {
                var solidColorBrush = new SolidColorBrush();
                var colorWithAlpha = colorType.Color;
                // Color is a struct, so this changes only the local copy's A channel. The stored
                // MarkerColorType keeps its original colour, and Alpha is applied only to the
                // brush.
                colorWithAlpha.A = colorType.Alpha;
                solidColorBrush.Color = colorWithAlpha;

                result.Add( solidColorBrush );
            }

            SolidColorBrushes = result;

            DefaultSolidColorBrush          = new SolidColorBrush();
            var defaultColorWithAlpha       = MarkerColorsSelector.Default.Color;
            defaultColorWithAlpha.A         = MarkerColorsSelector.Default.Alpha;
            DefaultSolidColorBrush.Color    = defaultColorWithAlpha;
        }

        /// <summary>
        /// Colour indexes are 1-based. With the 22 palette entries, 1 maps to SolidColorBrushes[0]
        /// and 22 to SolidColorBrushes[21], while 0, negative numbers and 23 all return
        /// DefaultSolidColorBrush.
        /// </summary>
        public static SolidColorBrush GetSolidColorBrush(int colorIndex)
        {
            if (colorIndex <= 0 || colorIndex > MarkerColorsSelector.Colors.Count)
                return DefaultSolidColorBrush;

            return SolidColorBrushes[colorIndex - 1];
        }

    }

    /// <summary>
    /// Holds the marker palette and its fallback entry, both built once by the static constructor.
    /// GetItem applies the same 1-based range check as MarkerTypeColorConverter.GetSolidColorBrush,
    /// so an index picks matching entries in both.
    /// </summary>
    public static class MarkerColorsSelector
    {
        internal static readonly List<MarkerColorType> Colors;
        internal static readonly MarkerColorType Default;

        /// <summary>The colour of the selected marker's band and of the current item in the charts.</summary>
        public static readonly Color SelectionColor = Color.FromArgb(96, 30, 144, 255);
        
        public static MarkerColorType GetItem(int colorIndex)
        {
            if (colorIndex <= 0 || colorIndex > Colors.Count)
                return Default;

            return Colors[colorIndex - 1];
        }

        /// <summary>
        /// Each entry holds a fill colour, a text colour and an alpha byte, and the alpha is
        /// applied later by whoever builds a brush. Both lookups check against Colors.Count, so
        /// adding entries widens the valid index range automatically.
        /// </summary>
        static MarkerColorsSelector()
        {
            Colors = new List<MarkerColorType>
            {
                new MarkerColorType(Color.FromRgb(0x66, 0x66, 0x66), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0xff, 0x00, 0x00), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0xff, 0x00, 0xcc), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x33, 0x00, 0x99), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x00, 0x33, 0x66), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x00, 0xff, 0xff), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x00, 0x33, 0x00), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x00, 0xff, 0x00), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x99, 0x66, 0x33), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0xff, 0x99, 0x00), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0xff, 0xe6, 0x00), System.Windows.Media.Colors.DarkSlateGray, 50), 
                new MarkerColorType(Color.FromRgb(0x66, 0x66, 0x66), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0xff, 0x00, 0x00), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0xff, 0x00, 0xcc), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0x33, 0x00, 0x99), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0x00, 0x33, 0x66), System.Windows.Media.Colors.DarkSlateGray, 200), 
                new MarkerColorType(Color.FromRgb(0x00, 0xff, 0xff), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0x00, 0x33, 0x00), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0x00, 0xff, 0x00), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0x99, 0x66, 0x33), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0xff, 0x99, 0x00), System.Windows.Media.Colors.DarkSlateGray, 150), 
                new MarkerColorType(Color.FromRgb(0xff, 0xe6, 0x00), System.Windows.Media.Colors.DarkSlateGray, 150), 
            };
             
            // Fallback entry for any index outside 1..Colors.Count.
            Default = new MarkerColorType(Color.FromRgb(0xDE, 0x7A, 0x00), System.Windows.Media.Colors.DarkSlateGray, 50);
        }
    }

    /// <summary>
    /// Set only through the constructor, since the setters are private. Alpha is stored apart from
    /// Color's own A channel, and consumers combine the two themselves.
    /// </summary>
    public class MarkerColorType
    {
        private Color _color;
        private Color _colorText;
        private byte _alpha;

        public Color Color
        {
            get { return _color; }
            private set { _color = value; }
        }

        public Color ColorText
        {
            get { return _colorText; }
            private set { _colorText = value; }
        }

        public byte Alpha
        {
            get { return _alpha; }
            private set { _alpha = value; }
        }

        public MarkerColorType( Color color, Color colorText, byte alpha)
        {
            Color = color;
            ColorText = colorText;
            Alpha = alpha;
        }

    }
}
