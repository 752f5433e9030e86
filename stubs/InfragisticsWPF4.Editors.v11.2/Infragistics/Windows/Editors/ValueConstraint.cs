// Stand-in for the Infragistics WPF v11.2 editors (Infragistics.Windows.Editors): the constraint that a style
// sets on an editor (012's e-mail column); a value that does not match RegexPattern is not valid.
using System.Text.RegularExpressions;
using System.Windows;

namespace Infragistics.Windows.Editors
{
    public class ValueConstraint : DependencyObject
    {
        public string RegexPattern { get; set; }

        public bool Validate(object value)
        {
            return string.IsNullOrEmpty(RegexPattern) || Regex.IsMatch(System.Convert.ToString(value) ?? string.Empty, RegexPattern);
        }
    }

    public partial class ValueEditor
    {
        public static readonly DependencyProperty ValueConstraintProperty = DependencyProperty.Register(
            "ValueConstraint", typeof(ValueConstraint), typeof(ValueEditor), new PropertyMetadata(null));

        public ValueConstraint ValueConstraint
        {
            get { return (ValueConstraint)GetValue(ValueConstraintProperty); }
            set { SetValue(ValueConstraintProperty, value); }
        }
    }
}
