using System.Runtime.InteropServices;
using System.Threading;
using System;

namespace AntiDuplicateTest
{
    #region Acch
    sealed class Acch
    {
        #region Drive functions
        /*
         * Description: Check whether the dongle is in the port.
         * in, none;
         * */
        [DllImport("gls809.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int Fddig1(int N);

        /*
         * Description: Initialize 100 integers, which are used to check the dongle is in the port.
         * in, an integer array;
         * out, a Boolean.
         * */
        [DllImport("gls809.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern bool Accdd1(int[] Acck);

        public delegate int FDcbf(int A, int B, int C, int D);
        [DllImport("gls809.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int Dscbf1(FDcbf Cbfn, int N);
        #endregion //Drive functions

        public static int DriveInPort()
        {      
            return Acch.Fddig1(0);
        }

        /*
         * Description: Check whether the dongle is original or not.
         * in, Disk: The dongle is in the specific disk;
         *     Num1: One secret number of the dongle; Num2: The other secret num of the dongle;
         *     LicType: The licence type of the dongle.
         * out, True/False: If there is a dongle and the dongle is original, then true; otherwise, false.
         * */
        public static bool DriveIsOrig(ref char Disk, ref int Num1, ref int Num2, ref int LicType)
        {
            // The 100 random values are sent to the native library, which writes its answer back
            // into the same array.
            int[] Acck = new int[100];
            int A, B, C, D, m, tmpC, num, R_S;
            bool findOk;
            Random Dint = new Random();
            Thread.Sleep(1);
            for (int i = 0; i < 100; i++)
            {
                Acck[i] = Dint.Next();
            }
            num = 0;
            // num is derived before Accdd1 runs, so it reflects the values sent, not those
            // returned.
            for (int i = 1; i < 100; i++)
            {
                // Next() and num & 0xFF are non-negative, so the index stays within 0..98.
                num = Acck[((Acck[i] ^ (num & 0xFF)) % 99)] ^ (num >> 8);
            }
            num = 749387725 ^ num;

            Acch.Accdd1(Acck);
            // The mask caps each byte of m at 63, so m's bytes plus 1 stay below 100 as indexes.
            m = ((Acck[99] ^ 881128335) & 1061109567);
            A = 1881399576 ^ Acck[m & 0xFF];
            B = 93358975 ^ Acck[(0xFF & (m >> 8))];
            C = 2143336831 ^ Acck[(0xFF & (m >> 16))];
            D = 778953090 ^ Acck[(0xFF & (m >> 24))];

            num &= 0xFFFF;

            // num is a divisor below; forcing it to at least 1 avoids a division by zero.
            if (num == 0)
            {
                num++;
            }
            findOk = (D == ((B - ~A / num) ^ C) - num);
            if (findOk)
            {
                // tmpC falls in 78..98, so tmpC - 8 falls in 70..90.
                tmpC = 78 + (0xFF & (m >> 24)) % 21;
                R_S = Acck[tmpC] ^ Acck[(m & 0xFF)];
                // Stays 0 when R_S matches neither known value.
                LicType = 0;
                if (R_S == 352995946)
                {
                    LicType = 1;
                }
                else if (R_S == 1868200042)
                {
                    LicType = 2;
                }
                Num1 = 1487664901 ^ Acck[(m & 0xFF) + 1];
                Num2 = 1391406368 ^ Acck[(0xFF & (m >> 8)) + 1];
                // The result is an offset added to 'A'.
                Disk = (char)((Acck[tmpC - 8] ^ Acck[4]) + 65);
            }
            return findOk;
        }

        public static int Dcbf(int A, int B, int C, int D)
        {
            Int32 uiProfCode = 0x2A01D623;
            uiProfCode = (Int32)(uiProfCode + A % 9351);
            uiProfCode = (Int32)(uiProfCode ^ ((B % 10904) << 1));
            uiProfCode = (Int32)(uiProfCode ^ ((C % 23720) << 14));
            uiProfCode = (Int32)(uiProfCode ^ ((D % 35907) << 10));
            // The shift right is arithmetic on a signed int, so the sign bit is copied into the
            // vacated high bits rather than zero.
            uiProfCode = (Int32)((((uiProfCode & 0x1FFFF) << 13) | (uiProfCode >> 19)));
            uiProfCode = (Int32)(0x7FA26D29 ^ uiProfCode);
            uiProfCode = (Int32)(uiProfCode ^ ((0x0 << 31) | (A >> 1)));
            uiProfCode = (Int32)(uiProfCode ^ ((0x0 << 31) | (B >> 1)));
            return uiProfCode;
        }
        #endregion //Acch
    }
}
