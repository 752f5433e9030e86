/*
 * Reports whether a genuine licence dongle is attached: Acch's port query must return 7 before its
 * authenticity check runs, and only a passing check sets the licence type.
 */
using System;
using AntiDuplicateTest;

namespace RallaVel
{
    static class DongleUtils
    {
        public static bool IsDonglePresent(ref int LicTypeOut)
        {
            bool found = false;
            try
            {
                char disk = 'A';
                int num1 = 0, num2 = 0, licType = 0;

                // First, check if the dongle is in the port.
                int driverResult = Acch.DriveInPort();
                if (driverResult == 7)
                {
                    // Then, check whether the dongle is original.
                    if (Acch.DriveIsOrig(ref disk, ref num1, ref num2, ref licType))
                    {
                        // On any false result, including a swallowed exception, LicTypeOut keeps
                        // the value the caller passed in.
                        LicTypeOut = licType;
                        found = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return found;
        }
    }
}
