/*
 * Attached Filename and Keyword properties let any element in the visual tree name a help file and
 * a topic. A class-wide binding of ApplicationCommands.Help on FrameworkElement makes every
 * element handle the command. The command is enabled when a Filename is found on the element or
 * one of its ancestors. Executing it searches upward from the original source for the nearest
 * Filename and the nearest Keyword separately, so a keyword can be set deeper in the tree than the
 * file. The ".chm" extension and ".htm" topic suffix are appended here, so the attached values
 * leave them out.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Forms;

namespace Dalrilia.View
{
    public static class Help
    {
        public static readonly DependencyProperty FilenameProperty = DependencyProperty.RegisterAttached("Filename", typeof(string), typeof(Help));
        public static readonly DependencyProperty KeywordProperty = DependencyProperty.RegisterAttached("Keyword", typeof(string), typeof(Help));

        static Help()
        {
            // Runs once, in the static constructor, so the binding exists from the first use of
            // the class, for example when XAML sets Help.Filename.
            CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help, Executed, CanExecute));
        }

        public static string GetFilename(DependencyObject d) { return (string)d.GetValue(FilenameProperty); }
        public static void SetFilename(DependencyObject d, string value) { d.SetValue(FilenameProperty, value); }

        public static string GetKeyword(DependencyObject d) { return (string)d.GetValue(KeywordProperty); }
        public static void SetKeyword(DependencyObject d, string value) { d.SetValue(KeywordProperty, value); }

        private static void CanExecute(object sender, CanExecuteRoutedEventArgs args)
        {
            FrameworkElement element = sender as FrameworkElement;

            // CanExecute stays false when no non-empty Filename is set on the sender or any of its
            // visual ancestors.
            if (element != null && !string.IsNullOrEmpty(FindFilename(element)))
            {
                args.CanExecute = true;
            }
        }

        private static void Executed(object sender, ExecutedRoutedEventArgs args)
        {
            // Starts from the original source rather than the sender, so the search begins at the
            // element that raised the command, which can be deeper in the tree than the element
            // handling it.
            DependencyObject element = args.OriginalSource as DependencyObject;
            string keyword = FindKeyword(element);

            if (!string.IsNullOrEmpty(keyword))
            {
                // With Keyword "Budget" on the element and Filename "Guide" on an ancestor, this
                // opens topic Budget.htm in Guide.chm.
                System.Windows.Forms.Help.ShowHelp(null, FindFilename(element), HelpNavigator.Topic, keyword + ".htm");
            }
            else
            {// this looks for chm file with id filename to use but will open the basic first page if there is no keyword
                System.Windows.Forms.Help.ShowHelp(null, FindFilename(element));
            }
        }

        /// <summary>
        /// Recursive walk through VisualTreeHelper.GetParent. The first non-empty Filename wins, so
        /// a nearer element overrides an outer one. The result is null once the walk passes the
        /// root without a match.
        /// </summary>
        public static string FindFilename(DependencyObject sender)
        {
            if (sender == null) return null;

            string filename = GetFilename(sender);

            if (!string.IsNullOrEmpty(filename))
            {
                return filename + ".chm";
            }

            return FindFilename(VisualTreeHelper.GetParent(sender));
        }

        /// <summary>
        /// Same upward walk as FindFilename, but the keyword is returned exactly as set, with no
        /// suffix added.
        /// </summary>
        public static string FindKeyword(DependencyObject sender)
        {
            if (sender == null) return null;

            string keyword = GetKeyword(sender);

            if (!string.IsNullOrEmpty(keyword))
            {
                return keyword;
            }

            return FindKeyword(VisualTreeHelper.GetParent(sender));
        }
    }
}
