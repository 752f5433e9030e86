/*
 * Attached property that lets XAML assign a BehaviorCollection to an element. Its change callback
 * copies each behavior into the element's own collection obtained from Interaction.GetBehaviors.
 */
using System.Windows;

using Microsoft.Xaml.Behaviors;

using Infragistics.Windows.Data;

namespace Aml.Editor.Xaml
{

    public static class InteractionShadow
    {
        /// <summary>
        /// Defaults to null. OnPropertyBehaviorsChanged runs on every assignment and does the
        /// copying.
        /// </summary>
        public static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(InteractionShadow), new UIPropertyMetadata(null, OnPropertyBehaviorsChanged));

        private static void OnPropertyBehaviorsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This is the element's real behavior collection, not the value of this attached
            // property.
            BehaviorCollection bc = Interaction.GetBehaviors(d);

            // Behaviors are only added and never removed. Setting the property again appends more,
            // and a null new value adds nothing.
            if (e.NewValue == null)
            {
                return;
            }

            foreach (Behavior behavior in (BehaviorCollection)e.NewValue)
            {
                bc.Add(behavior);
            }
        }


        /// <summary>
        /// Getter and setter pair that XAML uses to read and write the attached property on any
        /// DependencyObject.
        /// </summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return (BehaviorCollection)obj.GetValue(BehaviorsProperty);
        }

        public static void SetBehaviors(DependencyObject obj, BehaviorCollection value)
        {
            obj.SetValue(BehaviorsProperty, value);
        }
    }
}
