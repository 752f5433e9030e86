// Stand-in for Microsoft.Xaml.Behaviors (the XAML behaviors library, not served): a behavior is
// attached to one element through Interaction.Behaviors and sees it as AssociatedObject.
using System;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]
[assembly: XmlnsPrefix("http://schemas.microsoft.com/xaml/behaviors", "b")]

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior : DependencyObject
    {
        protected Behavior(Type associatedType)
        {
            AssociatedType = associatedType;
        }

        protected Type AssociatedType { get; }

        protected DependencyObject AssociatedObjectBase { get; private set; }

        /// <summary>
        /// Calling this a second time calls OnAttached again and replaces the element, where the
        /// library throws if the behavior already holds another element.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject != null && !AssociatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException(dependencyObject.GetType() + " is not a " + AssociatedType);
            AssociatedObjectBase = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObjectBase = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected T AssociatedObject => (T)AssociatedObjectBase;
    }
}
