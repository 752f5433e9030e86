/*
 * Pairs a title with its per-type marker totals. Both are set only through the constructor, and
 * the list is stored as given.
 */
using DataExplorer.DAL;
using System.Collections.Generic;

namespace DataExplorer.Markers;

public class MarkerSummaryRow
{
  private string mTitle;
  private IList<MarkerTypeTotalRow> mMarkerTypeTotals;

  public string Title
  {
    get => mTitle;
    private set => mTitle = value;
  }

  public IList<MarkerTypeTotalRow> MarkerTypeTotals
  {
    get => mMarkerTypeTotals;
    private set => mMarkerTypeTotals = value;
  }

  public MarkerSummaryRow(string title, IList<MarkerTypeTotalRow> types)
  {
    Title = title;
    MarkerTypeTotals = types;
  }
}
