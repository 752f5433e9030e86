// Stand-in for the Infragistics WPF v11.2 editors (Infragistics.Windows.Editors), which no served package
// provides. ValueEditor: a control (it draws nothing) that holds a Value and its Text, raises ValueChanged when
// the value changes, and goes in and out of edit mode with the cancellable EditMode* events (all routed, so
// styles can set handlers for them).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Editors.Events;

namespace Infragistics.Windows.Editors
{
    public partial class ValueEditor : Control
    {
        /// <summary>
        /// Value and Text keep each other in step through their change callbacks, with _syncing
        /// stopping the echo back. Typed text becomes ValueType through Convert.ChangeType in the
        /// current culture, a nullable type counting as its underlying type. Text that will not
        /// convert, such as "abc" for a double, leaves Value as it was while Text keeps what was
        /// typed.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(ValueEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ValueEditor)d).OnValueChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(ValueEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ValueEditor)d).OnTextChanged((string)e.NewValue)));

        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register(
            "ValueType", typeof(Type), typeof(ValueEditor), new PropertyMetadata(typeof(object)));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(ValueEditor), new PropertyMetadata(false));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<object>), typeof(ValueEditor));

        public static readonly RoutedEvent EditModeStartingEvent = EventManager.RegisterRoutedEvent(
            "EditModeStarting", RoutingStrategy.Bubble, typeof(EventHandler<EditModeStartingEventArgs>), typeof(ValueEditor));

        public static readonly RoutedEvent EditModeStartedEvent = EventManager.RegisterRoutedEvent(
            "EditModeStarted", RoutingStrategy.Bubble, typeof(EventHandler<EditModeStartedEventArgs>), typeof(ValueEditor));

        public static readonly RoutedEvent EditModeEndingEvent = EventManager.RegisterRoutedEvent(
            "EditModeEnding", RoutingStrategy.Bubble, typeof(EventHandler<EditModeEndingEventArgs>), typeof(ValueEditor));

        public static readonly RoutedEvent EditModeEndedEvent = EventManager.RegisterRoutedEvent(
            "EditModeEnded", RoutingStrategy.Bubble, typeof(EventHandler<EditModeEndedEventArgs>), typeof(ValueEditor));

        private bool _syncing;
        private object _valueAtStart;

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Type ValueType
        {
            get { return (Type)GetValue(ValueTypeProperty); }
            set { SetValue(ValueTypeProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool IsInEditMode { get; private set; }

        /// <summary>The presenter (a grid cell) that hosts this editor, or null.</summary>
        public ValuePresenter Host { get; internal set; }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public event EventHandler<EditModeStartingEventArgs> EditModeStarting
        {
            add { AddHandler(EditModeStartingEvent, value); }
            remove { RemoveHandler(EditModeStartingEvent, value); }
        }

        public event EventHandler<EditModeStartedEventArgs> EditModeStarted
        {
            add { AddHandler(EditModeStartedEvent, value); }
            remove { RemoveHandler(EditModeStartedEvent, value); }
        }

        public event EventHandler<EditModeEndingEventArgs> EditModeEnding
        {
            add { AddHandler(EditModeEndingEvent, value); }
            remove { RemoveHandler(EditModeEndingEvent, value); }
        }

        public event EventHandler<EditModeEndedEventArgs> EditModeEnded
        {
            add { AddHandler(EditModeEndedEvent, value); }
            remove { RemoveHandler(EditModeEndedEvent, value); }
        }

        /// <summary>Enters edit mode unless an EditModeStarting handler cancels; true when in edit mode.</summary>
        public bool StartEditMode()
        {
            if (IsInEditMode) return true;
            EditModeStartingEventArgs starting = new EditModeStartingEventArgs(this) { RoutedEvent = EditModeStartingEvent };
            RaiseEvent(starting);
            if (starting.Cancel) return false;
            IsInEditMode = true;
            _valueAtStart = Value;
            RaiseEvent(new EditModeStartedEventArgs(this) { RoutedEvent = EditModeStartedEvent });
            return true;
        }

        /// <summary>Leaves edit mode (unless a handler cancels and force is false); without acceptChanges the
        /// value returns to the one it had when edit mode began.</summary>
        public bool EndEditMode(bool acceptChanges, bool force)
        {
            if (!IsInEditMode) return true;
            EditModeEndingEventArgs ending = new EditModeEndingEventArgs(this) { AcceptChanges = acceptChanges, RoutedEvent = EditModeEndingEvent };
            RaiseEvent(ending);
            if (ending.Cancel && !force) return false;
            IsInEditMode = false;
            if (!ending.AcceptChanges) Value = _valueAtStart;
            RaiseEvent(new EditModeEndedEventArgs(this) { ChangesAccepted = ending.AcceptChanges, RoutedEvent = EditModeEndedEvent });
            return true;
        }

        protected virtual void OnValueChanged(object oldValue, object newValue)
        {
            if (!_syncing)
            {
                _syncing = true;
                Text = ToText(newValue);
                _syncing = false;
            }
            RaiseEvent(new RoutedPropertyChangedEventArgs<object>(oldValue, newValue, ValueChangedEvent));
        }

        private void OnTextChanged(string text)
        {
            if (_syncing) return;
            _syncing = true;
            Value = FromText(text);
            _syncing = false;
        }

        /// <summary>The text shown for a value.</summary>
        protected virtual string ToText(object value)
        {
            return value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The value typed as text, in ValueType where it converts.</summary>
        protected virtual object FromText(string text)
        {
            Type type = ValueType == null ? typeof(object) : Nullable.GetUnderlyingType(ValueType) ?? ValueType;
            if (string.IsNullOrEmpty(text) || type == typeof(object) || type == typeof(string)) return text;
            try
            {
                return Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return Value;
            }
        }
    }

    /// <summary>A value editor whose text can be formatted and selected.</summary>
    public class TextEditorBase : ValueEditor
    {
        public static readonly DependencyProperty FormatProperty = DependencyProperty.Register(
            "Format", typeof(string), typeof(TextEditorBase), new PropertyMetadata(null));

        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }

        /// <summary>Selects the whole text; there is no text box drawn here to select in.</summary>
        public void SelectAll()
        {
        }

        /// <summary>
        /// Format is used whenever the text is rebuilt from the value, in edit mode too, while
        /// Infragistics formats by it only for display outside edit mode.
        /// </summary>
        protected override string ToText(object value)
        {
            IFormattable formattable = value as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(Format) ? formattable.ToString(Format, CultureInfo.CurrentCulture) : base.ToText(value);
        }
    }

    public class XamTextEditor : TextEditorBase
    {
    }

    public class XamMaskedEditor : TextEditorBase
    {
        /// <summary>
        /// The mask is only stored; nothing in this stub applies it to Text or Value, whereas the
        /// Infragistics masked editor shapes and limits input by it.
        /// </summary>
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(
            "Mask", typeof(string), typeof(XamMaskedEditor), new PropertyMetadata(null));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }
    }

    public class XamNumericEditor : XamMaskedEditor
    {
        public XamNumericEditor()
        {
            ValueType = typeof(double);
        }
    }

    public class XamCurrencyEditor : XamNumericEditor
    {
        public XamCurrencyEditor()
        {
            ValueType = typeof(decimal);
        }
    }

    public class XamDateTimeEditor : XamMaskedEditor
    {
        public XamDateTimeEditor()
        {
            ValueType = typeof(DateTime);
        }
    }

    public class XamCheckEditor : ValueEditor
    {
        public XamCheckEditor()
        {
            ValueType = typeof(bool);
        }
    }

    /// <summary>An editor whose look comes from templates; GetEditor finds the one a templated element is in.</summary>
    public class TemplateEditor : ValueEditor
    {
        public static TemplateEditor GetEditor(DependencyObject element)
        {
            return Utilities.GetAncestorFromType(element, typeof(TemplateEditor), false) as TemplateEditor;
        }
    }
}
