/*
 * Converts the Weekdays enum to localized day labels for WPF data binding, and turns a chosen
 * label back into an enum value. Convert builds the whole label list, ConvertBack maps one
 * selected label to a Weekdays value, and ConvertSpecific renders a single enum value as its
 * label. All three use the same resource keys through one shared localization service field, so a
 * label round-trips only while Convert and ConvertBack see the same localized strings.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Melrilix.Pfx.NgDeploy.Client.CommonServices.Helper
{
    [ValueConversion(typeof(object), typeof(List<String>))]
    public class WeekdaysEnumConverter : IValueConverter
    {
        /// <summary>
        /// Created once per converter instance and shared by all three methods, so every lookup in
        /// one converter goes through the same service object.
        /// </summary>
        IULocalizationService localizationService = new IULocalizationService();
        /// <summary>
        /// The bound value, parameter and culture are ignored, so every call returns the same full
        /// label list whatever the source property holds.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Enum.GetNames orders names by their underlying values, so label order follows the
            // enum's numeric order rather than the order of the switch cases below.
            var types = Enum.GetNames(typeof(Weekdays));
            // Eight slots, one for each case below; an enum name with no matching case leaves its
            // slot null.
            var labels = new string[8];
            for (int i = 0; i < types.Length; i++)
            {
                switch (types[i])
                {
                    case "Everyday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Everyday");
                        break;
                    case "Monday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Monday");
                        break;
                    case "Tuesday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Tuesday");
                        break;
                    case "Wednesday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Wednesday");
                        break;
                    case "Thursday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Thursday");
                        break;
                    case "Friday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Friday");
                        break;
                    case "Saturday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Saturday");
                        break;
                    case "Sunday":
                        labels[i] = localizationService.GetString("IU_UI_DayOfWeek_Sunday");
                        break;
                }
            }

            return labels;
        }

        /// <summary>
        /// Checks the labels in a fixed order and returns the first match. Text that matches no
        /// label, such as a string from another culture, falls through to Everyday.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Uses exact, culture-insensitive string equality and fetches the label again in each
            // branch; a non-string value throws InvalidCastException at this cast.
            if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Everyday"))
            {
                return Weekdays.Everyday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Monday"))
            {
                return Weekdays.Monday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Tuesday"))
            {
                return Weekdays.Tuesday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Wednesday"))
            {
                return Weekdays.Wednesday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Thursday"))
            {
                return Weekdays.Thursday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Friday"))
            {
                return Weekdays.Friday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Saturday"))
            {
                return Weekdays.Saturday;
            }
            else if ((string)value == localizationService.GetString("IU_UI_DayOfWeek_Sunday"))
            {
                return Weekdays.Sunday;
            }
            else
            { return Weekdays.Everyday; }
        }

        /// <summary>
        /// This method is not part of IValueConverter, so binding never calls it; callers must
        /// invoke it directly with a single Weekdays value.
        /// </summary>
        public object ConvertSpecific(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dayLabel = string.Empty;

            // The value must unbox to Weekdays. A number outside the named members, for example
            // (Weekdays)99, reaches the default branch and gets the Everyday label.
            switch ((Weekdays)value)
            {
                case Weekdays.Everyday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Everyday");
                    break;
                case Weekdays.Sunday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Sunday");
                    break;
                case Weekdays.Monday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Monday");
                    break;
                case Weekdays.Tuesday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Tuesday");
                    break;
                case Weekdays.Wednesday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Wednesday");
                    break;
                case Weekdays.Thursday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Thursday");
                    break;
                case Weekdays.Friday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Friday");
                    break;
                case Weekdays.Saturday:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Saturday");
                    break;
                default:
                    dayLabel = localizationService.GetString("IU_UI_DayOfWeek_Everyday");
                    break;

            }

            return dayLabel;
        }
    }
}
