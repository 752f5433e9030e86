/*
 * Describes one column of a timeline control as a bindable settings object: header text, width,
 * sorting and resizing flags, visibility, an optional cell template, and the bindings and property
 * names that supply cell values and search/sort values. Every public setter stores its value and
 * then raises a change notification through the base class's OnPropertyChanged, so bound UI sees
 * the change. Only Width filters what it accepts.
 */
using System.Reflection;
using System.Windows;
using PELLERIX.Common;
using System.Windows.Data;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Windows.Input;
using System.Windows.Threading;

namespace OBMENO.Controls.TimelineControls {
  public sealed class DataColumn : PropertyNotifyBase {

    private string _key;
    private string _header;
    private double _width;
    private bool _sortDescending;
    private bool _Sort;
    private bool _IsTemplated;
    private DataTemplate _template;
    private Binding _SearchAndSortBinding;
    private string _SearchAndSortPropertyName;
    /// <summary>
    /// Internal, so other types in the same assembly can read or assign the reflected property used
    /// for search and sort; no member of this class sets it.
    /// </summary>
    internal PropertyInfo _SearchAndSortPropertyInfo;
    private Binding _Binding;
    private string _PropertyName;
    /// <summary>
    /// Same pattern for the display property; it sits beside PropertyName but nothing in this class
    /// derives it from that name.
    /// </summary>
    internal PropertyInfo _PropertyInfo;
    private string _format;

    public string Key {
      get { return _key; }
      set {
        _key = value;
        OnPropertyChanged("Key", false);
      }
    }

    public string Header {
      get { return _header; }
      set {
        _header = value;
        OnPropertyChanged("Header", false);
      }
    }

    public double Width {
      get { return _width; }
      set {
        // Widths of 5 or less are dropped silently with no notification, so setting 3 leaves the
        // previous width; since _width starts at 0, Width reads 0 until a value above 5 arrives.
        if (value > 5) {
          _width = value;
          OnPropertyChanged("Width", false);
        }
      }
    }
    /// <summary>
    /// Sorting, resizing and visibility start enabled, unlike the other flags here, which start
    /// false.
    /// </summary>
    private bool _canSort = true;
    public bool CanSort {
      get { return _canSort; }
      set {
        _canSort = value;
        OnPropertyChanged("CanSort", false);
      }
    }
    private bool _canResize = true;
    public bool CanResize {
      get { return _canResize; }
      set {
        _canResize = value;
        OnPropertyChanged("CanResize", false);
      }
    }
    public bool SortDescending {
      get { return _sortDescending; }
      set {
        _sortDescending = value;
        OnPropertyChanged("SortDescending", false);
      }
    }
    /// <summary>
    /// Sort and SortDescending are independent flags; setting one never changes the other.
    /// </summary>
    public bool Sort {
      get { return _Sort; }
      set {
        _Sort = value;
        OnPropertyChanged("Sort", false);
      }
    }
    private bool _Visible = true;
    public bool Visible {
      get { return _Visible; }
      set {
        _Visible = value;
        OnPropertyChanged("Visible", false);
      }
    }
    public bool IsTemplated {
      get { return _IsTemplated; }
      set {
        _IsTemplated = value;
        OnPropertyChanged("IsTemplated", false);
      }
    }
    public DataTemplate Template {
      get { return _template; }
      set {
        _template = value;
        OnPropertyChanged("Template", false);
      }
    }

    public Binding SearchAndSortBinding {
      get { return _SearchAndSortBinding; }
      set {
        _SearchAndSortBinding = value;
        OnPropertyChanged("SearchAndSortBinding", false);
      }
    }
    public string SearchAndSortPropertyName {
      get { return _SearchAndSortPropertyName; }
      set {
        _SearchAndSortPropertyName = value;
        OnPropertyChanged("SearchAndSortPropertyName", false);
      }
    }
    public Binding Binding {
      get { return _Binding; }
      set {
        _Binding = value;
        OnPropertyChanged("Binding", false);
      }
    }
    public string PropertyName {
      get { return _PropertyName; }
      set {
        _PropertyName = value;
        OnPropertyChanged("PropertyName", false);
      }
    }
    public string Format {
      get { return _format; }
      set {
        _format = value;
        OnPropertyChanged("Format", false);
      }
    }
  }
}
