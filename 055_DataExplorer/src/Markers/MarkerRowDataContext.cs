/*
 * Holds one editable marker interval for data binding, keeping its start and end inside the parent
 * range passed to the constructor and at least the minimum duration apart. Each setter first
 * clamps the value, then corrects it against the other endpoint, and raises change notifications
 * for itself and IntervalDuration. IntervalDuration's setter goes through EndDate, so the same
 * rules apply there.
 */
using System;

namespace DataExplorer.Markers;

public class MarkerRowDataContext : ObservableModel
{
  public MarkerRowDataContext(int markerId, DateTime startDate, DateTime endDate, int type, string notes, int index, DateTime parentStart, DateTime parentEnd, TimeSpan minDuration)
  {
    mStartDate = startDate;
    mEndDate = endDate;
    mType = type;
    mNotes = notes;
    mParentEnd = parentEnd;
    mParentStart = parentStart;
    mMinDuration = minDuration;
    ID = markerId;
    Index = index;
  }

  private DateTime mStartDate;
  private DateTime mEndDate;
  private int mType;
  private string mNotes;
  private readonly DateTime mParentStart;
  private readonly DateTime mParentEnd;
  private readonly TimeSpan mMinDuration;

  public int Index { get; private set; }
  public int ID { get; private set; }

  public DateTime StartDate
  {
    get => mStartDate;
    set
    {
      mStartDate = value < mParentStart ? mParentStart : value;
      mStartDate = mStartDate > mParentEnd ? mParentEnd : mStartDate;
      if (mStartDate <= mEndDate && mEndDate - mStartDate < mMinDuration)
      {
        mStartDate = mEndDate.Add(-mMinDuration);
      }
      else if (mStartDate > mEndDate && mStartDate - mEndDate < mMinDuration)
      {
        mStartDate = mEndDate.Add(mMinDuration);
      }

      OnPropertyChanged(nameof(StartDate));
      OnPropertyChanged(nameof(IntervalDuration));
    }
  }

  public DateTime EndDate
  {
    get => mEndDate;
    set
    {
      mEndDate = value < mParentStart ? mParentStart : value;
      mEndDate = mEndDate > mParentEnd ? mParentEnd : mEndDate;
      if (mStartDate < mEndDate && mEndDate - mStartDate < mMinDuration)
      {
        mEndDate = mStartDate.Add(mMinDuration);
      }
      else if (mStartDate >= mEndDate && mStartDate - mEndDate < mMinDuration)
      {
        mEndDate = mStartDate.Add(-mMinDuration);
        if (mEndDate < mParentStart && mStartDate == mParentStart)
        {
          mEndDate = mStartDate.Add(mMinDuration);
        }
      }

      if (mEndDate == mParentStart && mStartDate < mParentStart)
      {
        mEndDate = mEndDate.Add(mMinDuration);
      }

      OnPropertyChanged(nameof(EndDate));
      OnPropertyChanged(nameof(IntervalDuration));
    }
  }

  public TimeSpan IntervalDuration
  {
    get => EndDate.Subtract(StartDate);
    set
    {
      EndDate = StartDate.Add(value < mMinDuration ? mMinDuration : value);
    }
  }

  public int Type
  {
    get => mType;
    set
    {
      mType = value;
      OnPropertyChanged(nameof(Type));
    }
  }

  public string Notes
  {
    get => mNotes;
    set
    {
      mNotes = value;
      OnPropertyChanged(nameof(Notes));
    }
  }
}
