using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// Required-field checks of a form: a text box is given its rule and message once, and Validate checks every
    /// text box below a form, showing the message as the tool tip of each one that fails.
    /// </summary>
    public static class ValidationHelper
    {
        private class Rule
        {
            public string Message;
            public ValidateCallBack Check;
            public object ToolTip;
        }

        private static readonly ConditionalWeakTable<TextBox, Rule> rules = new ConditionalWeakTable<TextBox, Rule>();

        public static void SetValidation(TextBox textBox, string message, ValidateCallBack check)
        {
            rules.Remove(textBox);
            rules.Add(textBox, new Rule { Message = message, Check = check, ToolTip = textBox.ToolTip });
        }

        /// <summary>True when every text box with a rule below the element passes it.</summary>
        public static bool Validate(DependencyObject root)
        {
            bool valid = true;
            Rule rule;
            var box = root as TextBox;
            if (box != null && rules.TryGetValue(box, out rule))
            {
                bool passes = rule.Check(box.Text);
                box.ToolTip = passes ? rule.ToolTip : rule.Message;
                valid = passes;
            }
            foreach (DependencyObject child in LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>())
            {
                valid &= Validate(child);
            }
            return valid;
        }
    }
}
