/*
 * Wraps either a list of doubles or a data record and reads its values by index as floats.
 */
using System.Collections.Generic;
using System.Data;

#nullable disable
namespace CatLib;

internal class ValueRow
{
  private readonly IList<double> values;
  private readonly IDataRecord record;

  internal ValueRow(IList<double> values)
  {
    LP7s.UP7K.SP8o();
    this.values = values;
  }

  internal ValueRow(IDataRecord record)
  {
    LP7s.UP7K.SP8o();
    this.record = record;
  }

  internal float this[int index]
  {
    get
    {
      // The list wins when set; otherwise record columns are offset by one, so index 0 reads
      // column 1.
      return this.values != null ? (float) this.values[index] : (float) this.record[index + 1];
    }
  }
}
