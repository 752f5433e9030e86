/*
 * One zone's settings: a name; the zone style, abort switch style and flags; day, night, heat and
 * combination heat sensitivities; discharge, soak, silence and restore timers; and two output
 * patterns. Serialize and Deserialize move these fields in one fixed order, most as single bytes
 * and three timers as ushorts, so a field that is added or moved must change at the same position
 * in both methods. Zone keeps 1504 of these in one array, and Init leaves the defaults to
 * Structure.InitFields.
 */
using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash.Gen1
{
    internal sealed class ZoneData : IFlashSerializable
    {
        /// <summary>
        /// The name is passed a width of 21, the same width a point name uses.
        /// </summary>
        private string _name;
        /// <summary>
        /// The style, abort switch style and flags take one byte each; each is written with an
        /// explicit byte width.
        /// </summary>
        private ZoneStyle _zoneStyle;
        private AbortSwitchStyle _abortSwitchStyle;
        private ZoneFlags _flags;
        /// <summary>
        /// The alarm count is a byte, so it holds 0 to 255.
        /// </summary>
        private byte _alarmCount;
        /// <summary>
        /// The four sensitivities are written in this order: day, night, heat, then combination
        /// heat.
        /// </summary>
        private byte _daySensitivity;
        private byte _nightSensitivity;
        private byte _heatSensitivity;
        private byte _comboHeatSensitivity;
        /// <summary>
        /// The pre-discharge, manual release discharge and soak times are one byte each, so each
        /// tops out at 255.
        /// </summary>
        private byte _preDischargeTimer;
        private byte _manualReleaseDischargeTimer;
        private byte _soakTime;
        /// <summary>
        /// The auto-silence timer is a ushort, unlike the byte-wide auto-unsilence and
        /// silence-inhibit timers that follow it.
        /// </summary>
        private ushort _autoSilenceTimer;
        private byte _autoUnsilenceTimer;
        private byte _silenceInhibitTimer;
        /// <summary>
        /// The restore delay is also a ushort, so it holds 0 to 65535.
        /// </summary>
        private ushort _restoreDelayTimer;
        /// <summary>
        /// The pre-discharge pattern comes before the main output pattern, and each is written as
        /// one byte.
        /// </summary>
        private ZoneOutputPattern _preDischargeOutputPattern;
        private ZoneOutputPattern _outputPattern;

        public ZoneData()
        {
        }

        /// <summary>
        /// The setters store values as given, without checks; the width of 21 is applied only when
        /// Serialize runs.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public ZoneStyle ZoneStyle
        {
            get
            {
                return this._zoneStyle;
            }
            set
            {
                this._zoneStyle = value;
            }
        }

        public AbortSwitchStyle AbortSwitchStyle
        {
            get
            {
                return this._abortSwitchStyle;
            }
            set
            {
                this._abortSwitchStyle = value;
            }
        }

        public ZoneFlags Flags
        {
            get
            {
                return this._flags;
            }
            set
            {
                this._flags = value;
            }
        }

        public byte AlarmCount
        {
            get
            {
                return this._alarmCount;
            }
            set
            {
                this._alarmCount = value;
            }
        }

        public byte DaySensitivity
        {
            get
            {
                return this._daySensitivity;
            }
            set
            {
                this._daySensitivity = value;
            }
        }

        public byte NightSensitivity
        {
            get
            {
                return this._nightSensitivity;
            }
            set
            {
                this._nightSensitivity = value;
            }
        }

        public byte HeatSensitivity
        {
            get
            {
                return this._heatSensitivity;
            }
            set
            {
                this._heatSensitivity = value;
            }
        }

        public byte ComboHeatSensitivity
        {
            get
            {
                return this._comboHeatSensitivity;
            }
            set
            {
                this._comboHeatSensitivity = value;
            }
        }

        public byte PreDischargeTimer
        {
            get
            {
                return this._preDischargeTimer;
            }
            set
            {
                this._preDischargeTimer = value;
            }
        }

        public byte ManualReleaseDischargeTimer
        {
            get
            {
                return this._manualReleaseDischargeTimer;
            }
            set
            {
                this._manualReleaseDischargeTimer = value;
            }
        }

        public byte SoakTime
        {
            get
            {
                return this._soakTime;
            }
            set
            {
                this._soakTime = value;
            }
        }

        public ushort AutoSilenceTimer
        {
            get
            {
                return this._autoSilenceTimer;
            }
            set
            {
                this._autoSilenceTimer = value;
            }
        }

        public byte AutoUnsilenceTimer
        {
            get
            {
                return this._autoUnsilenceTimer;
            }
            set
            {
                this._autoUnsilenceTimer = value;
            }
        }

        public byte SilenceInhibitTimer
        {
            get
            {
                return this._silenceInhibitTimer;
            }
            set
            {
                this._silenceInhibitTimer = value;
            }
        }

        public ushort RestoreDelayTimer
        {
            get
            {
                return this._restoreDelayTimer;
            }
            set
            {
                this._restoreDelayTimer = value;
            }
        }

        public ZoneOutputPattern PreDischargeOutputPattern
        {
            get
            {
                return this._preDischargeOutputPattern;
            }
            set
            {
                this._preDischargeOutputPattern = value;
            }
        }

        public ZoneOutputPattern OutputPattern
        {
            get
            {
                return this._outputPattern;
            }
            set
            {
                this._outputPattern = value;
            }
        }

        /// <summary>
        /// Writes the name and then each field in declaration order. The width comes from the Type
        /// argument, so changing a field's C# type alone does not change the layout.
        /// </summary>
        public void Serialize(Stream stream)
        {
            Structure.SerializeString(stream, this._name, 21);
            Structure.SerializeInt<ZoneStyle>(stream, this._zoneStyle, typeof(byte));
            Structure.SerializeInt<AbortSwitchStyle>(stream, this._abortSwitchStyle, typeof(byte));
            Structure.SerializeInt<ZoneFlags>(stream, this._flags, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._alarmCount, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._daySensitivity, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._nightSensitivity, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._heatSensitivity, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._comboHeatSensitivity, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._preDischargeTimer, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._manualReleaseDischargeTimer, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._soakTime, typeof(byte));
            // The ushort timers sit between byte fields, so changing the width of any one of them
            // moves every field after it.
            Structure.SerializeInt<ushort>(stream, this._autoSilenceTimer, typeof(ushort));
            Structure.SerializeInt<byte>(stream, this._autoUnsilenceTimer, typeof(byte));
            Structure.SerializeInt<byte>(stream, this._silenceInhibitTimer, typeof(byte));
            Structure.SerializeInt<ushort>(stream, this._restoreDelayTimer, typeof(ushort));
            Structure.SerializeInt<ZoneOutputPattern>(stream, this._preDischargeOutputPattern, typeof(byte));
            Structure.SerializeInt<ZoneOutputPattern>(stream, this._outputPattern, typeof(byte));
        }

        /// <summary>
        /// Mirrors Serialize: every read must keep the same order and width, or every later field
        /// is read from the wrong bytes.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            this._name = Structure.DeserializeString(stream, 21);
            this._zoneStyle = Structure.DeserializeInt<ZoneStyle>(stream, typeof(byte));
            this._abortSwitchStyle = Structure.DeserializeInt<AbortSwitchStyle>(stream, typeof(byte));
            this._flags = Structure.DeserializeInt<ZoneFlags>(stream, typeof(byte));
            this._alarmCount = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._daySensitivity = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._nightSensitivity = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._heatSensitivity = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._comboHeatSensitivity = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._preDischargeTimer = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._manualReleaseDischargeTimer = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._soakTime = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._autoSilenceTimer = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            this._autoUnsilenceTimer = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._silenceInhibitTimer = Structure.DeserializeInt<byte>(stream, typeof(byte));
            this._restoreDelayTimer = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            this._preDischargeOutputPattern = Structure.DeserializeInt<ZoneOutputPattern>(stream, typeof(byte));
            this._outputPattern = Structure.DeserializeInt<ZoneOutputPattern>(stream, typeof(byte));
        }

        /// <summary>
        /// Every field here is a string, enum, byte or ushort, so there is nothing nested to
        /// allocate after InitFields.
        /// </summary>
        public void Init()
        {
            Structure.InitFields(this);
        }
    }
}
