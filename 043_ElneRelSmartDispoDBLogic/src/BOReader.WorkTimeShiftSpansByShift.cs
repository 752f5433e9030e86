using System;
using BOs = ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
  public partial class BOReader : IDisposable
  {
    /// <summary>
    /// Delete all WorkTimeShift_Span records for the given work time shift ID.
    /// </summary>
    public void DeleteWorkTimeShift_SpanByWorkTimeShiftID(long id)
    {
      // The table name comes from a constant and the shift ID is bound as a parameter; deleting
      // when no spans match affects zero rows.
      var cmd = _db.CreateCommand("DELETE FROM " +
                                  BOs.WorkTimeShift_Span.TableName +
                                  " WHERE WorkTimeShiftID = @id");
      _db.AddParameter(cmd, "id", id);
      cmd.ExecuteNonQuery();
    }
  }
}
