/*
 * Static pass-throughs let the application's windows call Infragistics visual tree searches under
 * a local class name.
 */
using System;
using System.Windows;

namespace RallaVel
{
    /// <summary>The visual tree searches the windows call as Utilities.X; Infragistics does the walking.</summary>
    internal static class Utilities
    {
        /// <summary>
        /// Arguments and result pass through unchanged, and isAncestorRequired goes to the library
        /// as given.
        /// </summary>
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool isAncestorRequired)
        {
            return Infragistics.Windows.Utilities.GetAncestorFromType(descendant, type, isAncestorRequired);
        }

        /// <summary>
        /// allowSubclasses is forwarded as given, and the match rules are the library's.
        /// </summary>
        public static DependencyObject GetDescendantFromType(DependencyObject ancestor, Type type, bool allowSubclasses)
        {
            return Infragistics.Windows.Utilities.GetDescendantFromType(ancestor, type, allowSubclasses);
        }

        /// <summary>
        /// Name matching and the result on no match are the library call's.
        /// </summary>
        public static DependencyObject GetDescendantFromName(DependencyObject ancestor, string name)
        {
            return Infragistics.Windows.Utilities.GetDescendantFromName(ancestor, name);
        }
    }
}
