using System.Collections.Generic;
using System.ComponentModel;

namespace RallaVel
{
    /// <summary>
    /// One point of a device record, as the point grids and the audits see it. Index is the
    /// point's place in the device's point array: parent points first, then each parent's sub
    /// points (PointWrapperCollection numbers them). Setting Function or PointType goes through
    /// the panel's point collection, which adds or removes the sub points the change needs;
    /// SafeSetFunction and SafeSetType write the record only.
    /// </summary>
    class PointWrapper : INotifyPropertyChanged
    {
        readonly PointWrapperCollection _collection;

        public PointWrapper(ushort index, IPointDevice pdevice, bool isReleasingEnabled, PointWrapperCollection collection)
        {
            Index = index;
            PDevice = pdevice;
            IsReleasingEnabled = isReleasingEnabled;
            _collection = collection;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ushort Index { get; }
        public IPointDevice PDevice { get; }
        public bool IsReleasingEnabled { get; }

        public pdevice_flash_header.EnumDeviceTypes DeviceType => (PDevice as IPDODevice)?.DeviceType ?? default(pdevice_flash_header.EnumDeviceTypes);

        public byte Address
        {
            get { return PDevice.point[Index].address; }
            set { PDevice.point[Index].address = value; NotifyPropertyChanged(nameof(Address)); }
        }

        public byte SubAddress
        {
            get { return PDevice.point[Index].sub_address; }
            set { PDevice.point[Index].sub_address = value; NotifyPropertyChanged(nameof(SubAddress)); }
        }

        /// <summary>The point's address as messages show it: address, then the sub address of a sub point.</summary>
        public string Addr => SubAddress == 0 ? Address.ToString() : $"{Address}.{SubAddress}";

        public string Name
        {
            get { return PDevice.point[Index].name; }
            set { PDevice.point[Index].name = value; NotifyPropertyChanged(nameof(Name)); }
        }

        /// <summary>A parent point is one that is not a sub point of another (sub address 0 below the first sub point block).</summary>
        public bool IsParentPoint => Index < PointWrapperCollection.MaxNumberOfParentPoints;

        public point_data.EnumPointFunction Function
        {
            get { return PDevice.point[Index].function; }
            set
            {
                if (_collection == null || !_collection.AttemptFunctionChange(this, value))
                {
                    SafeSetFunction(value);
                }
            }
        }

        public point_data.EnumPointType PointType
        {
            get { return PDevice.point[Index].type; }
            set
            {
                if (_collection == null)
                {
                    SafeSetType(value);
                }
                else
                {
                    _collection.AttemptTypeChange(this, value);
                }
            }
        }

        public void SafeSetFunction(point_data.EnumPointFunction function)
        {
            PDevice.point[Index].function = function;
            NotifyPropertyChanged(nameof(Function));
            NotifyPropertyChanged(nameof(FunctionAsString));
        }

        public void SafeSetType(point_data.EnumPointType type)
        {
            PDevice.point[Index].type = type;
            NotifyPropertyChanged(nameof(PointType));
        }

        /// <summary>The function by its display name; setting a name sets that function (through Function).</summary>
        public string FunctionAsString
        {
            get { return PointFunctionLookup.FunctionDict.TryGetValue(Function, out var name) ? name : Function.ToString(); }
            set { Function = PointFunctionLookup.FunctionDictReverse[value]; }
        }

        string _pointFunctionAltText, _pointTypeAltText;
        List<string> _altItemsProviderForFunction;

        /// <summary>Text shown instead of the function name (e.g. for a base point); null shows the function.</summary>
        public string PointFunctionAltText
        {
            get { return _pointFunctionAltText; }
            set { _pointFunctionAltText = value; NotifyPropertyChanged(nameof(PointFunctionAltText)); }
        }

        public string PointTypeAltText
        {
            get { return _pointTypeAltText; }
            set { _pointTypeAltText = value; NotifyPropertyChanged(nameof(PointTypeAltText)); }
        }

        /// <summary>The function names offered for this point, where they differ from its device type's list.</summary>
        public List<string> AltItemsProviderForFunction
        {
            get { return _altItemsProviderForFunction; }
            set { _altItemsProviderForFunction = value; NotifyPropertyChanged(nameof(AltItemsProviderForFunction)); }
        }

        public ZoneWrapperCollection Zones { get; } = new ZoneWrapperCollection();
        public List<PointWrapper> SubPoints { get; } = new List<PointWrapper>();

        bool _isUsedBySelectedZone;
        public bool IsUsedBySelectedZone
        {
            get { return _isUsedBySelectedZone; }
            set { _isUsedBySelectedZone = value; NotifyPropertyChanged(nameof(IsUsedBySelectedZone)); }
        }

        public bool IsAcceptsZoneAssignment => AcceptsZoneAssignment(DeviceType, Index, PointType);

        /// <summary>Unused points and LED-driver points (lamps, keyswitches) take no zones.</summary>
        public static bool AcceptsZoneAssignment(pdevice_flash_header.EnumDeviceTypes deviceType, ushort index, point_data.EnumPointType type)
        {
            return type != point_data.EnumPointType.FLASH_PTYPE_UNUSED
                && type != point_data.EnumPointType.PM_LED_DRIVER_PT_TYPE
                && type != point_data.EnumPointType.PM_LED_DRIVER_KEYSWITCH_PT_TYPE;
        }

        /// <summary>Tells the grids that the point's zones changed.</summary>
        public void CallWhenZoneAssignmentChanged()
        {
            NotifyPropertyChanged(nameof(Zones));
        }
    }
}
