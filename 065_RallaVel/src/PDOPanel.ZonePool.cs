/*
 * Keeps a list of zone indices and matches ordered zone collections against it by their Index
 * values. FindZoneSequenceInPool looks for a run of adjacent pool entries equal to the zones in
 * order and returns where that run starts. AppendPointsZonePool reuses or extends a matching run,
 * or falls back to AppendEntirePool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RallaVel
{
    internal sealed partial class PDOPanel : IModelSpecifics, INotifyPropertyChanged
    {
        private partial class ZonePool : List<int>
        {
            public int AppendPointsZonePool(ZoneWrapperCollection zones)
            {
                // An empty pool has nothing to share, so the whole collection goes through
                // AppendEntirePool.
                if (Count < 1)
                    return AppendEntirePool(zones);
                int indexToFindZone = this.FindLastIndex(0, (int f) => { return f == zones[0].Index; });
                int retVal = indexToFindZone;
                if (indexToFindZone == -1)
                    return AppendEntirePool(zones);
                int theSearchLocation;

                // Each pass checks that the next zone sits directly after the previous match,
                // while retVal stays at the first zone's position.
                for (int indexZone = 0; indexZone < zones.Count - 1; indexZone++)
                {
                    theSearchLocation = -1;
                    if (indexToFindZone + 1 < this.Count)
                        theSearchLocation = this.FindIndex(indexToFindZone + 1, (int f) => { return f == zones[indexZone + 1].Index; });
                    if (theSearchLocation == -1) // Not found...
                    {
                        // If the pool ends at the last matched zone, the pool's tail is a prefix
                        // of the zones, so only the rest is added. For example, pool [5,7] and
                        // zones [5,7,9]: 7 is the last entry, so 9 is added and 0 is returned.
                        if (indexToFindZone == Count - 1)
                        {
                            for (int zIndex = indexZone + 1; zIndex < zones.Count; zIndex++) // (this zone we already known was found)
                                Add(zones[zIndex].Index);
                            return retVal;
                        }
                        return AppendEntirePool(zones);
                    }
                    else if ((indexToFindZone + 1 == theSearchLocation))
                    {
                        indexToFindZone = theSearchLocation;
                    }
                    else
                    {
                        // A match further along is not adjacent, which breaks the run.
                        return AppendEntirePool(zones); // Not part of the list..
                    }
                }
                // Every zone matched adjacently, so nothing is added to the pool.
                return retVal;
            }

            public int FindZoneSequenceInPool(ZoneWrapperCollection zones)
            {
                if (Count < 1)
                    return -1;

                int indexToFindZone = -1;

                int theSearchLocation = 0;
                // Pool [1,2,1,2,3] and zones [1,2,3]: 1,2 match at 0 and 1, but 3 is not at 2, so
                // matching restarts from 2 and the call returns 2.
                for (int indexZone = 0; indexZone < zones.Count; indexZone++)
                {
                    if (theSearchLocation >= this.Count) // zone not found after last match
                        return -1;

                    theSearchLocation = this.FindIndex(theSearchLocation, (int f) => { return f == zones[indexZone].Index; });
                    if (indexZone == 0)
                        indexToFindZone = theSearchLocation;
                    if (theSearchLocation == -1) // Not found...
                        return -1;
                    else if (indexZone == zones.Count - 1) // All zones found... ok 
                        return indexToFindZone;

                    if (theSearchLocation + 1 >= this.Count) // zone not found, no more items to search after last match
                        return -1;

                    int nextLocation = this.FindIndex(theSearchLocation + 1, (int f) => { return f == zones[indexZone + 1].Index; });
                    if ((theSearchLocation + 1 != nextLocation))
                    {
                        theSearchLocation = theSearchLocation + 1;
                        // Setting -1 lets the loop increment restart at the first zone, searching
                        // from just past the broken match.
                        indexZone = -1;
                    }
                    else
                    {
                        theSearchLocation = nextLocation;
                    }
                }
                // Only reached when zones is empty, because a non-empty search always returns
                // inside the loop.
                return indexToFindZone;
            }
        }
    }
}
