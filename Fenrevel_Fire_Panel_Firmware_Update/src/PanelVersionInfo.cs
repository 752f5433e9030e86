using System;
using System.Globalization;

namespace Fenrevel_Fire_Panel_Firmware_Update
{
    /// <summary>
    /// A panel's model and firmware version as the panel reports them at login: the part number,
    /// " V", then the version (e.g. "PFC6075 V5.80"). A text with no readable version leaves
    /// Version null.
    /// </summary>
    public class PanelVersionInfo
    {
        public string Model { get; private set; }
        public decimal? Version { get; private set; }

        public void ParseFromString(string text)
        {
            var parts = (text ?? string.Empty).Trim().Split(new[] { " V" }, StringSplitOptions.RemoveEmptyEntries);
            Model = parts.Length > 0 ? parts[0].Trim() : string.Empty;
            Version = parts.Length > 1 && decimal.TryParse(parts[1].Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var v)
                ? v
                : (decimal?)null;
        }
    }

    /// <summary>Panel time stamps: seconds since 1970 (UTC).</summary>
    public static class UnixTimeHelper
    {
        static readonly uint Year2000 = (uint)(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        /// <summary>A stamp the panel has set: from 2000 on, and not the all-ones of erased flash.</summary>
        public static bool IsUnixTimeSomewhatValid(uint unixTime)
        {
            return unixTime >= Year2000 && unixTime != uint.MaxValue;
        }
    }
}
