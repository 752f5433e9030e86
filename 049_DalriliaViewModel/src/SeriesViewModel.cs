/*
 * Describes one chart series for binding: its type, source collection, and the X and Y property
 * paths into that source. Setters for those four raise change notifications so a bound chart
 * updates, while Name and DataMapping do not.
 */
using System;
using System.Collections;
using Dalrilia.Common;
using Dalrilia.Model;

namespace Dalrilia.ViewModel
{
  public class SeriesViewModel : ViewModelBase
  {
    SeriesType type;
    IEnumerable source;
    String xPath;
    public string Name { get; set; }
    public string DataMapping { get; set; }
    public string XPath
    {
      get { return xPath; }
      set
      {
        xPath = value;
        OnPropertyChanged("XPath");
      }
    }

    String yPath;
    public string YPath
    {
      get { return yPath; }
      set
      {
        yPath = value;
        OnPropertyChanged("YPath");
      }
    }
    public SeriesType Type
    {
      get { return type; }
      set
      {
        type = value;
        OnPropertyChanged("Type");
      }
    }
    public IEnumerable Source
    {
      get { return source; }
      set
      {
        source = value;
        OnPropertyChanged("Source");
      }
    }

    /// <summary>
    /// The parameterless form passes null to the base.
    /// </summary>
    public SeriesViewModel(Object e) : base(e){}
    public SeriesViewModel() : base(null) { }
  }
}
