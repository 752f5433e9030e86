/*
 * A point entry: a name, its function, flag bits, and two ushort values for a zone assignment
 * count and index. Serialize writes these in that order: the name with a width of 21, the function
 * and flags as one byte each, and the last two as ushorts. Deserialize reads back in the same
 * order with the same widths, so the two methods must change together. Init leaves the default
 * setup to Structure.InitFields.
 */
using System;
using System.IO;

namespace Fenrevel.Panels.Configuration.PanelFlash.Gen1
{
    internal sealed class PointData : IFlashSerializable
    {
        private string _name;
        private PadDevicePointFunction _function;
        private PointDataFlags _flags;
        /// <summary>
        /// Both values are stored as ushort, so each ranges from 0 to 65535.
        /// </summary>
        private ushort _zoneAssignmentCount;
        private ushort _zoneAssignmentIndex;

        public PointData()
        {
        }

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

        public PadDevicePointFunction Function
        {
            get
            {
                return this._function;
            }
            set
            {
                this._function = value;
            }
        }

        public PointDataFlags Flags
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

        public ushort ZoneAssignmentCount
        {
            get
            {
                return this._zoneAssignmentCount;
            }
            set
            {
                this._zoneAssignmentCount = value;
            }
        }

        public ushort ZoneAssignmentIndex
        {
            get
            {
                return this._zoneAssignmentIndex;
            }
            set
            {
                this._zoneAssignmentIndex = value;
            }
        }

        /// <summary>
        /// The Type argument, not the field's own type, names the width passed to Structure, so
        /// changing a property's type alone does not change what is written.
        /// </summary>
        public void Serialize(Stream stream)
        {
            Structure.SerializeString(stream, this._name, 21);
            Structure.SerializeInt<PadDevicePointFunction>(stream, this._function, typeof(byte));
            Structure.SerializeInt<PointDataFlags>(stream, this._flags, typeof(byte));
            Structure.SerializeInt<ushort>(stream, this._zoneAssignmentCount, typeof(ushort));
            Structure.SerializeInt<ushort>(stream, this._zoneAssignmentIndex, typeof(ushort));
        }

        /// <summary>
        /// Reads must follow Serialize's order exactly; swapping two calls would read the function
        /// byte into the flags and the flags byte into the function.
        /// </summary>
        public void Deserialize(Stream stream)
        {
            this._name = Structure.DeserializeString(stream, 21);
            this._function = Structure.DeserializeInt<PadDevicePointFunction>(stream, typeof(byte));
            this._flags = Structure.DeserializeInt<PointDataFlags>(stream, typeof(byte));
            this._zoneAssignmentCount = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
            this._zoneAssignmentIndex = Structure.DeserializeInt<ushort>(stream, typeof(ushort));
        }

        /// <summary>
        /// There is no array or nested object to allocate here, so InitFields alone sets the
        /// defaults.
        /// </summary>
        public void Init()
        {
            Structure.InitFields(this);
        }
    }
}
