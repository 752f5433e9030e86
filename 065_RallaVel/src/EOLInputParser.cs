/*
 * Turns typed text into an EOL value from 2000 to 27000 in steps of 100, returning 0 when the text
 * doesn't parse or lands outside that range.
 */
using System;

namespace RallaVel
{
    internal static class EOLInputParser
    {
        static public UInt16 ParseEOLInput(string s)
        {
            UInt16 EOL_input = 0;

            s = (s ?? String.Empty).Trim();
            s = s.Replace(" ", "");
            // With a k anywhere in the text, the number is in thousands: "4.75k" gives 4750.
            if (s.IndexOf("k", StringComparison.OrdinalIgnoreCase) != -1)
            {
                s = s.Replace("k", String.Empty).Replace("K", String.Empty);
                decimal out1;
                if (Decimal.TryParse(s, out out1) && out1 >= 0 && out1 < 30)
                {
                    EOL_input = (UInt16)(out1 * 1000);
                }
            }
            else
            {
                decimal out1;
                if (decimal.TryParse(s, out out1))
                {
                    // A bare 2 to 27 also counts as thousands, so "12" gives 12000; larger numbers
                    // are taken as they are, with fractions cut off.
                    if (out1 >= 2 && out1 <= 27)
                        EOL_input = (UInt16)(out1 * 1000);
                    else if (out1 >= 0 && out1 < 30000)
                        EOL_input = (UInt16)out1;
                }
            }
            //round to nearest 100
            if (EOL_input != 0)
                EOL_input = (ushort)(Math.Round((decimal)EOL_input / 100, 0, MidpointRounding.AwayFromZero) * 100);
            // The range is checked after rounding, so 1960 becomes 2000 and passes.
            if (EOL_input < 2000 || EOL_input > 27000)
                EOL_input = 0;



            return EOL_input;
        }

    }
}
