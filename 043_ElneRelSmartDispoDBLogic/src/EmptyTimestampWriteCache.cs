/*
 * Implements ITimestampWriteCache as a pass-through: create and update return the stamp unchanged,
 * every delete and EmptyAddList report true, and CleanUp does nothing, so nothing is ever held.
 */
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic {
  public class EmptyTimestampWriteCache : ITimestampWriteCache {
    public AssetTimestamp UpdateAssetTimestamp(AssetTimestamp stamp) {
      return stamp;
    }

    public bool DeleteAssetTimestamp(AssetTimestamp stamp, bool always = false) {
      return true;
    }


    public AssetTimestamp CreateAssetTimestamp(AssetTimestamp stamp) {
      return stamp;
    }

    public bool EmptyAddList() {
      return true;
    }

    public void CleanUp() {
    }
  }
}
