/*
 * Serializes one zone entry field by field and reads it back in the same order. Nothing marks
 * where a field ends, so each read must use the width its write used. The widths sum to 43 bytes:
 * 21 for the name, 3 one-byte enums, 5 one-byte counts, five two-byte timers, two one-byte timers
 * and 2 output-pattern bytes. Zone writes 1504 of these after its header, 1504 × 43 = 64 672
 * bytes.
 */
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash
{
    /// <summary>
    /// One 43-byte zone entry: the Gen1 entry's fields with the pre-discharge, auto-unsilence and
    /// silence-inhibit timers two bytes wide.
    /// </summary>
    public sealed class ZoneData : IFlashSerializable
    {
        public string Name { get; set; }
        public ZoneStyle ZoneStyle { get; set; }
        public AbortSwitchStyle AbortSwitchStyle { get; set; }
        public ZoneFlags Flags { get; set; }
        public byte AlarmCount { get; set; }
        public byte DaySensitivity { get; set; }
        public byte NightSensitivity { get; set; }
        public byte HeatSensitivity { get; set; }
        public byte ComboHeatSensitivity { get; set; }
        public ushort PreDischargeTimer { get; set; }
        public byte ManualReleaseDischargeTimer { get; set; }
        public byte SoakTime { get; set; }
        public ushort AutoSilenceTimer { get; set; }
        public ushort AutoUnsilenceTimer { get; set; }
        public ushort SilenceInhibitTimer { get; set; }
        public ushort RestoreDelayTimer { get; set; }
        public ZoneOutputPattern PreDischargeOutputPattern { get; set; }
        public ZoneOutputPattern OutputPattern { get; set; }

        public void Serialize(Stream stream)
        {
            // The name slot is 21 bytes, a literal repeated in Deserialize, so both must change
            // together.
            stream.SerializeString(Name, 21);
            stream.SerializeInt(ZoneStyle, typeof(byte));
            stream.SerializeInt(AbortSwitchStyle, typeof(byte));
            stream.SerializeInt(Flags, typeof(byte));
            // The five one-byte values go out at offsets 24 to 28 in this array's order, which
            // must match the five separate reads in Deserialize.
            foreach (var value in new[] { AlarmCount, DaySensitivity, NightSensitivity, HeatSensitivity, ComboHeatSensitivity })
                stream.SerializeInt(value, typeof(byte));
            // This takes offsets 29 and 30; ManualReleaseDischargeTimer and SoakTime follow at 31
            // and 32 as single bytes.
            stream.SerializeInt(PreDischargeTimer, typeof(ushort));
            stream.SerializeInt(ManualReleaseDischargeTimer, typeof(byte));
            stream.SerializeInt(SoakTime, typeof(byte));
            // Four two-byte timers fill offsets 33 to 40.
            stream.SerializeInt(AutoSilenceTimer, typeof(ushort));
            stream.SerializeInt(AutoUnsilenceTimer, typeof(ushort));
            stream.SerializeInt(SilenceInhibitTimer, typeof(ushort));
            stream.SerializeInt(RestoreDelayTimer, typeof(ushort));
            // The two pattern bytes end the entry at offsets 41 and 42.
            stream.SerializeInt(PreDischargeOutputPattern, typeof(byte));
            stream.SerializeInt(OutputPattern, typeof(byte));
        }

        public void Deserialize(Stream stream)
        {
            // Offsets match Serialize: name 0 to 20, ZoneStyle 21, AbortSwitchStyle 22, Flags 23.
            Name = stream.DeserializeString(21);
            ZoneStyle = stream.DeserializeInt<ZoneStyle>(typeof(byte));
            AbortSwitchStyle = stream.DeserializeInt<AbortSwitchStyle>(typeof(byte));
            Flags = stream.DeserializeInt<ZoneFlags>(typeof(byte));
            AlarmCount = stream.DeserializeInt<byte>(typeof(byte));
            DaySensitivity = stream.DeserializeInt<byte>(typeof(byte));
            NightSensitivity = stream.DeserializeInt<byte>(typeof(byte));
            HeatSensitivity = stream.DeserializeInt<byte>(typeof(byte));
            ComboHeatSensitivity = stream.DeserializeInt<byte>(typeof(byte));
            PreDischargeTimer = stream.DeserializeInt<ushort>(typeof(ushort));
            ManualReleaseDischargeTimer = stream.DeserializeInt<byte>(typeof(byte));
            SoakTime = stream.DeserializeInt<byte>(typeof(byte));
            AutoSilenceTimer = stream.DeserializeInt<ushort>(typeof(ushort));
            AutoUnsilenceTimer = stream.DeserializeInt<ushort>(typeof(ushort));
            SilenceInhibitTimer = stream.DeserializeInt<ushort>(typeof(ushort));
            RestoreDelayTimer = stream.DeserializeInt<ushort>(typeof(ushort));
            PreDischargeOutputPattern = stream.DeserializeInt<ZoneOutputPattern>(typeof(byte));
            OutputPattern = stream.DeserializeInt<ZoneOutputPattern>(typeof(byte));
        }

        public void Init()
        {
            this.InitFields();
        }
    }
}
