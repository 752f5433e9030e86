namespace Dalrilia.ViewModel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;

    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;

    using MediatorLib;

    /// <summary>
    /// The base class for typical MVVM view models.
    /// It inherits from the Object class and implements the INotifyPropertyChanged and IDisposable Interfaces.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The mediator.
        /// </summary>
        private static readonly Mediator mediator = new Mediator();

        /// <summary>
        /// The cached enabled state of this instance.
        /// </summary>
        private bool? _isEnabled;

        /// <summary>
        /// Gets the Mediator - The UI Mediator is a generic object that implements the IObserver mediator pattern as defined in http://www.dofactory.com/Patterns/PatternMediator.aspx#_self1
        /// The IObserver Pattern is ideal for inter-ViewModel communications because it doesn't rquire explicit references to each class
        /// </summary>
        public Mediator Mediator
        {
            get
            {
                // One static mediator is shared by every view model, so messages registered
                // through any instance reach all instances.
                return mediator;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be resized. Default is false
        /// </summary>
        public virtual bool IsResizable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be visible. Default is true
        /// </summary>
        public virtual bool IsVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the localized name of the OK instance button for this view.
        /// </summary>
        public virtual string OkButtonName
        {
            get
            {
                return Localization.GetLocalizedLabel("OK");
            }
        }

        /// <summary>
        /// Gets the localized name of the cancel instance button for this view.
        /// </summary>
        public virtual string CancelButtonName
        {
            get
            {
                return Localization.GetLocalizedLabel("Cancel");
            }
        }

        /// <summary>
        /// Gets the localized name of the refresh instance button for this view.
        /// </summary>
        public virtual string RefreshButtonName
        {
            get
            {
                return Localization.GetLocalizedLabel("Refresh");
            }
        }

        /// <summary>
        /// Gets the localized name of the next instance button for this view.
        /// </summary>
        public virtual string NextButtonName
        {
            get
            {
                return Localization.GetLocalizedLabel("Next");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        public virtual bool IsEnabled
        {
            get
            {
                if (_isEnabled == null)
                {
                    // Computed once and cached, so a later change to ModelObject does not update
                    // the result until the setter assigns it. It is true when there is no model,
                    // when the model is not a NodeType, or when EntityFactory.GetType returns a
                    // type for that NodeType.
                    _isEnabled = (this.ModelObject == null || !(this.ModelObject is NodeType)  || (EntityFactory.GetType((NodeType)this.ModelObject) != null));
                }

                return _isEnabled.Value;
            }

            // Assigning a value replaces the cached result, including one already computed by the
            // getter. The setter raises no change notification; RefreshIsEnbled must be called so
            // bindings re-read the value.
            set
            {
                _isEnabled = value;
            }
        }

        /// <summary>
        /// Gets the associated model object.
        /// </summary>
        public object ModelObject { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase" /> class.
        /// </summary>
        /// <param name="e">Associated Model</param>
        public ViewModelBase(object e)
        {
            this.ModelObject = e;
            // Init runs from the base constructor, before any derived constructor body has run. An
            // override must not depend on fields that the derived constructor sets.
            Init();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets the Label.
        /// </summary>
        public virtual string Label
        {
            get
            {
                // Returns null when there is no model object, so ToString also returns null in
                // that case.
                return this.ModelObject == null ? null : Localization.GetLocalizedLabel(this.ModelObject);
            }
        }

        /// <summary>
        /// Triggers a refresh of all properties.
        /// </summary>
        public virtual void Refresh()
        {
            // Raises PropertyChanged once for every public instance property, including inherited
            // ones, so all bindings re-read their values.
            foreach (PropertyInfo prop in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy))
            {
                OnPropertyChanged(prop.Name);
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        internal virtual void OnPropertyChanged(string propertyName)
        {
            // Notify anything that's observing our properties
            PropertyChangedEventHandler eh = this.PropertyChanged;
            if (eh != null)
            {
                // Exceptions thrown by any handler are swallowed here. A failing subscriber
                // therefore goes unnoticed, and the handlers after it in the invocation list are
                // skipped.
                try
                {
                    PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                    eh(this, e);
                }
                catch (Exception)
                {
                    // Invalid property name.
                }
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyExpression">The expression.</param>
        internal void OnPropertyChanged(Expression<Func<object>> propertyExpression)
        {
            // A lambda that returns a value type has its body wrapped in a Convert node because
            // the expression returns object. The property name is then read from the Operand of
            // that conversion.
            dynamic expression = propertyExpression.Body;
            if (expression is MemberExpression)
            {
                this.OnPropertyChanged(expression.Member.Name);
            }
            else
            {
                // Any body that is neither a member access nor a conversion of one fails here at
                // runtime through the dynamic binder.
                this.OnPropertyChanged(expression.Operand.Member.Name);
            }
        }

        #endregion

        #region Disposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            OnDispose();
        }

        /// <summary>
        /// called when this instance is to be disposed
        /// </summary>
        protected virtual void OnDispose()
        {
        }
        #endregion

        #region Debugging Aides

        /// <summary>
        /// Warns the developer if this object does not have a public property with the specified name.
        /// This method does not exist in a Release build.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        private void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                // Because of the Conditional attribute, calls to this method are removed from
                // non-DEBUG builds.
                string m = "Invalid property name: " + propertyName;

                // ThrowOnInvalidPropertyName has a private setter and is never assigned in this
                // class. Unless a subclass overrides it, it stays false and nothing is thrown.
                if (this.ThrowOnInvalidPropertyName)
                {
                    throw new Exception(m);
                }
            }
        }

        /// <summary>
        /// Determines if a user exception should be thrown when VerifyPropertyName thinks the the user has called this method with an invalid property name at debug time.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }
        #endregion // Debugging Aides

        #region ToString
        /// <summary>
        /// Returns the string representation.
        /// </summary>
        /// <returns>string representation</returns>
        public override string ToString()
        {
            return this.Label;
        }
        #endregion

        /// <summary>
        /// Called when the IsEnabled property has been modified.
        /// </summary>
        internal virtual void RefreshIsEnbled()
        {
            OnPropertyChanged(() => this.IsEnabled);
        }

        /// <summary>
        /// Override this method if any initialization needs to be performed after the object has been constructed and assigned model object
        /// </summary>
        protected virtual void Init()
        {
        }
    }
}
