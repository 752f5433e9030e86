/*
 * Holds one point of a line-chart series and builds a random-walk series of such points. The first
 * point gets a whole-number value from 20 to 39. Each later point is one day further on and moves
 * up or down from the previous value by a random amount below one.
 */
using System;
using System.Collections.ObjectModel;

namespace Dalrilia.ViewModel
{
  public class ChartLineSeriesDataItem
  {
    public DateTime Date { get; set; }
    public int Index { get; set; }
    public string Label { get; set; }
    public decimal Value { get; set; }

    public static ObservableCollection<ChartLineSeriesDataItem> GenerateData(int count)
    {
      ObservableCollection<ChartLineSeriesDataItem> dataArr = new ObservableCollection<ChartLineSeriesDataItem>();
      Random r = new Random();

      ChartLineSeriesDataItem dataItem1 = new ChartLineSeriesDataItem
      {
        Date = DateTime.Now,
        Index = 0,
        Value = r.Next(20, 40),
        Label = "Item 0"
      };

      dataArr.Add(dataItem1);


      // The first item is added before the loop, so a count of zero or less still returns one
      // item, and a count of 3 returns items 0, 1 and 2.
      for (int i = 1; i< count; i++)
      {
        ChartLineSeriesDataItem item = new ChartLineSeriesDataItem
        {
          Date = DateTime.Now.AddDays(i),
          Index = i,
          Label = "Item " + i.ToString()
        };


        if( r.NextDouble() > 0.5 )
          item.Value = dataArr[i-1].Value + Convert.ToDecimal(r.NextDouble());
        else
          item.Value = dataArr[i - 1].Value - Convert.ToDecimal(r.NextDouble());

        dataArr.Add(item);
      }

      return dataArr;
    }
  }
}
