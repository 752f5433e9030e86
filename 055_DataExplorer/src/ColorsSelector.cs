/*
 * Keeps a fixed palette of 42 colors and a parallel list of frozen brushes built from it once, so
 * a given index refers to the same color in both lists. Next hands out colors in turn from a
 * static cursor shared by every caller, and Init resets that cursor. Lookups by color or by index
 * fall back to black when nothing matches. ColorConverter lets a binding turn an integer index
 * into a palette brush, and the MyColors model exposes the indices 0 to 41 for binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace DataExplorer
{
    public static class ColorsSelector
    {
        // ========================================================================
        // FIELDS
        // ========================================================================

        public const int ColorJump = 6;

        /// <summary>
        /// List of colors
        /// </summary>
        public static readonly List<Color> MyColors = new List<Color>()
        {
            Colors.Blue,
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFC60000"),
            Colors.YellowGreen,
            Colors.BlueViolet,
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF0099CC"),
            Colors.Sienna,
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF004391"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF910200"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF769140"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF38007C"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF007799"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFBF5600"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF386192"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF953937"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF769140"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF614A7D"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF35849A"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFC17230"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF4575AF"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFB24643"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF8EAD4E"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF745995"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF419FB8"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFE6883B"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF7997C5"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFC87978"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFAAC47E"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF9785B0"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF77B7CD"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFF6A573"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFB0BFD8"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFD9B1B0"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFC8D7B3"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFBEB6CC"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFB0D0DC"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFF6B18A"),
            Colors.Fuchsia,
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFFF9900"),
            (Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFAFA672"),
            Colors.LightGray,
            Colors.DimGray,
            Colors.Black,
        };

        /// <summary>
        /// Holds one brush per entry of MyColors, in the same order. The static constructor
        /// replaces this list with the one it builds.
        /// </summary>
        static List<SolidColorBrush> myBrushColors = new List<SolidColorBrush>();

        static readonly object makelock = new object();

        // ========================================================================
        // METHODS
        // ========================================================================

        static int colorPicker = -1;

        /// <summary>
        /// Builds one brush per palette color. Freezing each brush makes it read-only, which in WPF
        /// also lets it be used from any thread.
        /// </summary>
        static ColorsSelector()
        {
            lock (makelock)
            {
                // This local list shadows the field. The field is only pointed at the list after
                // all the brushes have been added.
                var myBrushColors = new List<SolidColorBrush>();
                foreach (var item in MyColors)
                {
                    var tmp = new SolidColorBrush(item);
                    tmp.Freeze();
                    myBrushColors.Add(tmp);
                }

                ColorsSelector.myBrushColors = myBrushColors;
            }
        }

        /// <summary>
        /// The cursor starts at -1, so the first call returns index 0. After index 41 the cursor
        /// wraps, and the next call returns index 0 again.
        /// </summary>
        public static Color Next()
        {            
            colorPicker++;
            if (colorPicker >= MyColors.Count)
                colorPicker = 0;
            return MyColors[colorPicker];
        }

        public static SolidColorBrush FromColorToBrush(Color c)
        {
            // IndexOf returns the first match. #FF769140 appears at both index 8 and index 14, so
            // that color always maps to the brush at index 8.
            int i = MyColors.IndexOf(c);
            if (i != -1)
            {
                return myBrushColors[i];
            }
            else
            {
                // A color that is not in the palette gets the shared Brushes.Black. Colors.Black
                // itself is in the palette, so it gets the palette brush at index 41 instead.
                return Brushes.Black;
            }
        }

        public static SolidColorBrush FromIndexToBrush(int i)
        {
            // The index is checked against the brush list, so -1 or 42 returns black instead of
            // throwing.
            if (i >= 0 && i < myBrushColors.Count)
            {
                return myBrushColors[i];
            }
            else
            {
                return Brushes.Black;
            }
        }

        public static Color FromIndexToColor(int i)
        {
            // Uses the same bounds rule as FromIndexToBrush, but returns a Color instead of a
            // brush.
            if (i >= 0 && i < MyColors.Count)
            {
                return MyColors[i];
            }
            else
            {
                return Colors.Black;
            }
        }

        public static void Init()
        {
            // After a reset, the next call to Next returns the first palette color again.
            colorPicker = -1;
        }
    }

    public class ColorConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not an int, including null, makes the converter return
            // Binding.DoNothing, so the target keeps its current value.
            if (value is int)
            {
                return ColorsSelector.FromIndexToBrush((int)value);
            }

            return System.Windows.Data.Binding.DoNothing;

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throwing here means the converter can only be used in one-way bindings.
            throw new NotSupportedException();
        }

    }

    /// <summary>
    /// This class has the same name as the ColorsSelector.MyColors field. It produces the index
    /// list 0 to 41, which can be fed to ColorConverter to show every palette swatch.
    /// </summary>
    public class MyColors : ObservableModel
    {
        public MyColors()
        {
            List<Int32> colors = new List<int>();
            // The loop is bounded by the palette size, so the indices always match valid positions
            // in both palette lists.
            for (int i = 0; i < ColorsSelector.MyColors.Count(); i++)
            {
                colors.Add(i);
            }

            Colors = colors;
        }
        
        List<Int32> colors;        
        public List<Int32> Colors
        {
            get => colors;
            // The setter is private, and the constructor is its only caller, so the list stays the
            // same after construction.
            private set
            {
                colors = value;
                OnPropertyChanged("Colors");
            }
        }

    }
}
