/*
 * Shows and hides grid rows by rewriting row heights from two dependency properties. Show2ndRow
 * switches row 1 between a 32-pixel splitter height and zero. Show3rdRow switches rows 3 and 4
 * between a 3-pixel row plus a remembered star height, and zero heights. While row 4 is shown, its
 * height changes raise Row3ValueChanged, except during SetChartRatio. Each render-size change
 * gives rows 2 and 4 matching minimum heights.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace DataExplorer
{
  public class MyGrid : Grid
  {
    public MyGrid()
    {
      gridLengthStarValue = new GridLength(1, GridUnitType.Star);
      // Unlike row 4's star value, this 3-pixel height is fixed and reapplied on every show.
      gridLengthStarInitialValue = new GridLength(3);
      // A zero-pixel height, used to collapse rows.
      gridLengthAutoValue = new GridLength(0);
      gridLengthSplitter = new GridLength(32, GridUnitType.Pixel);
      rowDefinitionHeightDependencyDescriptor = DependencyPropertyDescriptor.FromProperty(RowDefinition.HeightProperty, typeof(RowDefinition));
      rowderived = true;
    }

    readonly DependencyPropertyDescriptor rowDefinitionHeightDependencyDescriptor;
    static MyGrid()
		{
      // WPF does not run the callbacks for default values, so rows keep their declared heights
      // until a property actually changes.
      Show2ndRowProperty = DependencyProperty.Register("Show2ndRow", typeof(bool), typeof(MyGrid), new UIPropertyMetadata(true, OnVisibility2ndRowPropertyChanged));
      Show3rdRowProperty = DependencyProperty.Register("Show3rdRow", typeof(bool), typeof(MyGrid), new UIPropertyMetadata(false, OnVisibility3rdRowPropertyChanged));
    }
    public bool Show3rdRow
    {
      get { return (bool)GetValue(Show3rdRowProperty); }
      set { SetValue(Show3rdRowProperty, value); }
    }
    public static readonly DependencyProperty Show3rdRowProperty;

    public bool Show2ndRow
    {
      get { return (bool)GetValue(Show2ndRowProperty); }
      set { SetValue(Show2ndRowProperty, value); }
    }
    public static readonly DependencyProperty Show2ndRowProperty ;

    static void OnVisibility2ndRowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is MyGrid o && e.NewValue is bool b)
        o.ShowHide2ndRow(b);
    }

    static void OnVisibility3rdRowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is MyGrid o && e.NewValue is bool b)
      {
      	// Minimum heights are recomputed from the new flag but with row 3's height before this
      	// change.
      	OnRenderSizeChanged(o);
        o.ShowHide3rdRow(b);
      }
    }

    public void ShowHide3rdRow(bool b)
    {
	    if (RowDefinitions.Count < 3)
		    return;

      if (b)
      {
        RowDefinitions[3].Height = gridLengthStarInitialValue;
        RowDefinitions[4].Height = gridLengthStarValue;
        // The listener is attached only while row 4 is shown. It is detached before hiding, so the
        // collapsing writes below raise no event.
        rowDefinitionHeightDependencyDescriptor.AddValueChanged(RowDefinitions[4], Grid_SizeChanged);
      }
      else
      {
        rowDefinitionHeightDependencyDescriptor.RemoveValueChanged(RowDefinitions[4], Grid_SizeChanged);
        // Keeps the current row 4 height so the next show restores it.
        gridLengthStarValue = RowDefinitions[4].Height;
        RowDefinitions[3].Height = gridLengthAutoValue;
        RowDefinitions[4].Height = gridLengthAutoValue;
      }
    }

    bool rowderived = true;

    private void Grid_SizeChanged(object sender, EventArgs e)
    {
      // rowderived is false only while SetChartRatio writes row 4, so programmatic ratio changes
      // do not echo back as Row3ValueChanged.
      if (rowderived && Row3ValueChanged != null)
        Row3ValueChanged(this, new EventArgs());
    }

    public event EventHandler Row3ValueChanged;

    GridLength gridLengthStarValue;
    readonly GridLength gridLengthStarInitialValue;
    readonly GridLength gridLengthAutoValue;
    readonly GridLength gridLengthSplitter;


    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
      OnRenderSizeChanged(this);
      base.OnRenderSizeChanged(sizeInfo);
    }

    static void OnRenderSizeChanged(MyGrid o)
    {
	    if (o.ActualHeight == 0)
		    return;
	    if (o.Show3rdRow)
      {
        // Splits the height left after the Height.Value of rows 0, 1 and 3 into elevenths. For
        // example, 600 minus 50, 32 and 3 is 515, and 515 / 11 gives about 46.8 for each minimum.
        var height = (o.ActualHeight - o.RowDefinitions[0].Height.Value - o.RowDefinitions[1].Height.Value - o.RowDefinitions[3].Height.Value) / 11;
        o.RowDefinitions[2].MinHeight = height;
        o.RowDefinitions[4].MinHeight = height;
      }
      else
      {
        o.RowDefinitions[2].MinHeight = 0;
        o.RowDefinitions[4].MinHeight = 0;
      }
    }

    public void ShowHide2ndRow(bool b)
    {
      if (RowDefinitions.Count < 2)
        return;

      if (b)
        RowDefinitions[1].Height = gridLengthSplitter;
      else
        RowDefinitions[1].Height = gridLengthAutoValue;
    }

    public void SetChartRatio(double ratio)
    {
      // A ratio of 2 gives row 2 a 2* height against row 4's 1*. An infinite ratio gives 1*
      // against 0*, so row 2 takes all the space.
      RowDefinitions[2].Height = new GridLength(double.IsInfinity(ratio) ? 1 : ratio, GridUnitType.Star);
      gridLengthStarValue = new GridLength(double.IsInfinity(ratio) ? 0 : 1, GridUnitType.Star);
      // A collapsed row 4 is left alone, and the new star value is applied at its next show.
      if (RowDefinitions[4].Height != gridLengthAutoValue)
      {
        rowderived = false;
        RowDefinitions[4].Height = gridLengthStarValue;
        rowderived = true;
      }
    }

    public double GetChartsRatio()
    {
      // With 2* and 1* this returns 2. When row 4 is hidden, the stored value is used, and a
      // stored 0* yields double infinity, matching SetChartRatio's infinite case.
      return RowDefinitions[2].Height.Value / (Show3rdRow ? RowDefinitions[4].Height.Value : gridLengthStarValue.Value);
    }
  }
}
