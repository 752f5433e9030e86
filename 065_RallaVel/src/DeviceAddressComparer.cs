/*
 * Orders values by their byte value, with 255 sorted ahead of every other value and the rest
 * ascending; nulls and identical references compare equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RallaVel
{
    class DeviceAddressComparer : IComparer
    {
        public PDOPanel Panel { get; set; }
        #region IComparer Members

        public int Compare(object x, object y)
        {
            int result = 0;
            if ((x != null) && (y != null) && (x != y))
            {
                // Values outside 0–255 make Convert.ToByte throw rather than compare.
                byte xx = Convert.ToByte(x);
                byte yy = Convert.ToByte(y);
                if (xx == yy)
                    return 0;
                // Example: x = 255, y = 3 returns -1; x = 3, y = 255 returns 1.
                if (xx == 255)
                    return -1;
                if (yy == 255)
                    return 1;
                if (xx < yy)
                    return -1;
                // Equal values have already returned 0, so x is greater here.
                return 1;
            }
            return result;
        }

        #endregion
    }
}
