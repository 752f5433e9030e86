/*
 * Defines WPF ValidationRules for text input. Each rule returns ValidResult or a failure carrying
 * a localized message from Resources. The three numeric rules share the same steps: reject empty
 * text, then reject text that Double.TryParse cannot read, using the current culture rather than
 * the cultureInfo argument. Only after those checks do they apply their own range limits. The
 * value is cast to String, so these rules expect string input.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using DataExplorer.Properties;

namespace DataExplorer
{
    // TordeZo holds a namespace named Resources; inside this namespace the name means the texts.
    using Resources = DataExplorer.Properties.Resources;

    /// <summary>
    /// Accepts anything the current culture parses as a double, including exponent forms such as
    /// "1e3".
    /// </summary>
    public sealed class DoubleValidationRule : ValidationRule
    {
        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            var valueString = (String)value;

            if( String.IsNullOrEmpty( valueString ) )
            {
                return new ValidationResult( false, Resources.Text_EmptyStringIsNotAValidNumber );
            }

            double valueNumeric;
            if( !Double.TryParse( valueString, out valueNumeric ) )
            {
                return new ValidationResult( false, String.Format( Resources.Text_XIsNotAValidNumber, valueString ) );
            }

            return ValidationResult.ValidResult;
        }
    }

    /// <summary>
    /// Zero is accepted, and so is "-0", because negative zero is not less than 0.0. "-0.5" fails
    /// with the negative-number message.
    /// </summary>
    public sealed class PositiveDoubleValidationRule : ValidationRule
    {
        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            var valueString = (String)value;

            if( String.IsNullOrEmpty( valueString ) )
            {
                return new ValidationResult( false, Resources.Text_EmptyStringIsNotAValidNumber );
            }

            double valueNumeric;
            if( !Double.TryParse( valueString, out valueNumeric ) )
            {
                return new ValidationResult( false, String.Format( Resources.Text_XIsNotAValidNumber, valueString) );
            }

            if( valueNumeric < 0.0 )
            {
                return new ValidationResult( false, Resources.Text_NegativeNumbersAreNotAllowed );
            }

            return ValidationResult.ValidResult;
        }
    }

    /// <summary>
    /// Both limits are inclusive, so input exactly equal to ChartsRatioWindow.MinimumValue or
    /// MaximumValue passes. The minimum check runs first.
    /// </summary>
    public sealed class ChartsRatioValidationRule : ValidationRule
    {
        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            var valueString = (String)value;

            if( String.IsNullOrEmpty( valueString ) )
            {
                return new ValidationResult( false, Resources.Text_EmptyStringIsNotAValidNumber );
            }

            double valueNumeric;
            if( !Double.TryParse( valueString, out valueNumeric ) )
            {
                return new ValidationResult( false, String.Format( Resources.Text_XIsNotAValidNumber, valueString ) );
            }

            if( valueNumeric < ChartsRatioWindow.MinimumValue )
            {
                return new ValidationResult( false, Resources.Text_MinimumValue );
            }

            if( valueNumeric > ChartsRatioWindow.MaximumValue )
            {
                return new ValidationResult( false, Resources.Text_MaximumValue );
            }

            return ValidationResult.ValidResult;
        }
    }

    /// <summary>
    /// Only a non-empty string passes. A non-string value fails because "as String" yields null,
    /// while whitespace such as " " counts as filled.
    /// </summary>
    public sealed class NotEmptyInputRule : ValidationRule
    {
        public override ValidationResult Validate( object value, CultureInfo cultureInfo )
        {
            if( value != null && !String.IsNullOrEmpty( value as String ) )
            {
                return ValidationResult.ValidResult;
            }

            return new ValidationResult( false, Resources.Text_ValidationErrorFieldImputRequired );
        }
    }
}
