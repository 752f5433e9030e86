/*
 * Pairs values with display text so that anything showing items through ToString shows the text
 * instead. DayOfWeekProvider builds such pairs for every DayOfWeek, using day names from the
 * current UI culture. EnumTextProvider does the same for any enum type, taking its text from
 * EnumValueToDecriptionConverter: the resource string first, then the Description, then the member
 * name.
 */
using System;
using System.Linq;
using System.Threading;


namespace DataExplorer
{
    public class TextProvider<T>
    {
        private T _value;
        private String _text;

        public TextProvider( T value, String text )
        {
            Value = value;
            Text = text;
        }

        public T Value
        {
            get { return _value; }
            private set{ _value = value; }
        }

        public String Text
        {

            get { return _text; }
            private set { _text = value; }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public static class DayOfWeekProvider
    {
        /// <summary>
        /// Items follow Enum.GetValues order, which is ascending underlying value, so Sunday comes
        /// first. Names are fixed when this is called and do not follow later culture changes.
        /// </summary>
        public static Array GetValues()
        {
            return Enum.GetValues( typeof( DayOfWeek ) )
                .Cast<Object>()
                .Select( enumValue => new TextProvider<DayOfWeek>( (DayOfWeek)enumValue, Thread.CurrentThread.CurrentUICulture.DateTimeFormat.GetDayName( (DayOfWeek)enumValue ) ) )
                .ToArray();
        }
    }

    public static class EnumTextProvider
    {
        private static readonly EnumValueToDecriptionConverter EnumValueToDecriptionConverter = new EnumValueToDecriptionConverter();

        public static String GetDescription( Object enumValue )
        {
            // enumValue must not be null, because GetType is called on it. A null culture is fine
            // because the converter never reads it.
            return EnumValueToDecriptionConverter.Convert( enumValue, enumValue.GetType(), null, null ).ToString();
        }

        /// <summary>
        /// Returns a TextProvider&lt;Object&gt; for each member, holding the boxed enum value and
        /// its display text.
        /// </summary>
        public static Array GetValues( Type type )
        {
            return Enum.GetValues( type )
                .Cast<Object>()
                .Select( enumValue => new TextProvider<Object>( enumValue, EnumValueToDecriptionConverter.Convert( enumValue, type, null, null ).ToString() ) )
                .ToArray();
        }
    }
}
