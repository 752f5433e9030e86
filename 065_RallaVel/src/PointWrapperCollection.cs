using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Fenrevel.Core;
using Fenrevel.Core.AssemblySupport;
using Fenrevel.Core.Extensions;
namespace RallaVel
{
    /// <summary>
    /// This class allows:
    ///  - Upon a Function change, re-create sub points, due to the point being split (or not, etc)
    /// </summary>
    class PointWrapperCollection : ObservableCollection<PointWrapper>
    {
        static readonly Dictionary<point_data.EnumPointFunction,string> _baseToTypeDescription = new Dictionary<point_data.EnumPointFunction, string>()
        {
            {point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB, "Relay Board"}, 
            {point_data.EnumPointFunction.PFUNC_RELAY_BASE_WITH_SOUNDER, "Sounder Base"}, 
            {point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY, "Relay Base"}
        };

        static Dictionary<point_data.EnumPointFunction, string> _parentFunctionToBaseTypeDescription = new Dictionary<point_data.EnumPointFunction, string>()
        {
            {point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB, "Relay Board"}, 
            {point_data.EnumPointFunction.PFUNC_RELAY_BASE_WITH_SOUNDER, "Sounder Base"}, 
            {point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY, "Relay Base"}
        };

        static readonly Dictionary<point_data.EnumPointFunction, point_data.EnumPointFunction> _parentFunctionToBaseFunction = new Dictionary<point_data.EnumPointFunction, point_data.EnumPointFunction>()
        {
            {point_data.EnumPointFunction.PFUNC_RELAY_BASE_WITH_SOUNDER, point_data.EnumPointFunction.PFUNC_SOUNDER}
        };

        private static readonly Dictionary<point_data.EnumPointFunction, point_data.EnumPointType> _parentFunctionToBaseType = new Dictionary<point_data.EnumPointFunction, point_data.EnumPointType>()
        {
            {point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB, point_data.EnumPointType.FLASH_PTYPE_RELAY_CARD}, 
            {point_data.EnumPointFunction.PFUNC_RELAY_BASE_WITH_SOUNDER, point_data.EnumPointType.FLASH_PTYPE_SOUNDER_BASE}, 
            {point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY, point_data.EnumPointType.FLASH_PTYPE_RELAY}
        };


        #region Events
        /// <summary>
        /// Delegate with signature matching etc
        /// </summary>
        public delegate void ZoneAssignmentsChangedInCode();

        /// <summary>
        /// Event to fire given signature matching
        /// </summary>
        public event ZoneAssignmentsChangedInCode OnZoneAssignmentsChangedInCode;
        #endregion


        #region Constants
        /// <summary>
        /// Max parent and sub points
        /// </summary>
        public const int MaxNumberOfParentPoints = 127;

        /// <summary>
        /// Max sub
        /// </summary>
        private const int MaxNumberOfSubPoints = 5;
        #endregion


        PDOPanel      _panel;
        public PointWrapperCollection(PDOPanel panel) : base()
        {
            _panel = panel;
        }



        bool suspendNotifyPropertyChange = false;


        #region Overrides
        /// <summary>
        /// Because this collection is a binding to the Infragistics data grid, we need to suppress the notify
        /// property change event when the set is create manually in the constructor of this class
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // While suppressed, the change still happens in the list but bound views get no
            // notification until PumpCollectionChanged sends a Reset.
            if(!suspendNotifyPropertyChange)
                base.OnCollectionChanged(e);
        }

        /// <summary>
        /// In code, create a bogus event which flushes the screen and recognizes point config changes
        /// </summary>
        public void PumpCollectionChanged()
        {
            // Send a fake event
            NotifyCollectionChangedEventArgs f = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            // A Reset makes bound views reread the whole list, picking up changes made while
            // notifications were suppressed.
            this.OnCollectionChanged(f);
        }
        #endregion




        #region HelperCode
        /// <summary>
        /// Override to do add if not contains, do not add if already contains
        /// </summary>
        /// <param name="p">Point to potentially add</param>
        public new void Add(PointWrapper p)
        {
            // Do not add something we already have!!!
            if (!this.Contains(p))
                base.Add(p);
        }
        public void AddWithNoNotifyPropertyChange(PointWrapper p)
        {
            // Not exception-safe: if base.Add throws, the flag stays true and all later
            // notifications are lost.
            this.suspendNotifyPropertyChange = true;
            base.Add(p);
            this.suspendNotifyPropertyChange = false;
        }
        public void RemoveWithNoNotifyPropertyChange(PointWrapper p)
        {
            this.suspendNotifyPropertyChange = true;
            // Goes through this class's OnCollectionChanged, so the suppression flag takes effect.
            this.Remove(p);
            this.suspendNotifyPropertyChange = false;
        }

        /// <summary>
        /// When a function changes (called from the bound setter), it could force the device to need additional
        /// or less sub points
        /// </summary>
        /// <param name="pointWrapper">The point we're modifying</param>
        /// <param name="newFunction">New function</param>
        internal bool AttemptFunctionChange(PointWrapper pointWrapper, point_data.EnumPointFunction newFunction)
        {
            bool changedZoneAssignments = false;
            HashSet<point_data.EnumPointFunction> extraPointsFunctionSetHashset = new HashSet<point_data.EnumPointFunction>() { point_data.EnumPointFunction.PFUNC_RELAY_BASE_WITH_SOUNDER, point_data.EnumPointFunction.PFUNC_SENSOR_ONLY, point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY, point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB };

            bool ret=true;
            // Functions outside this set never carry a base point, so the function is set directly
            // and no sub points are touched.
            if (extraPointsFunctionSetHashset.Contains(newFunction)==false)
            {
                // This function doesn't spawn extra points
                pointWrapper.SafeSetFunction(newFunction);
                return true;
            }
            // Always true here, since the false case returned above.
            if (extraPointsFunctionSetHashset.Contains(newFunction) == true)
            {
                // Now we're downgrading a function with a split to a function without a split
                if(newFunction== point_data.EnumPointFunction.PFUNC_SENSOR_ONLY)
                {
                    //set the parent no backup selected, set the child function then call the update
                    PointWrapper backupPoint = pointWrapper.SubPoints.FirstOrDefault(n => n.SubAddress == 0);
                    if (backupPoint != null)
                    {
                        foreach(ZoneWrapper zoneWrapper in backupPoint.Zones)
                        {
                            // Zone links are held on both sides, so the point is taken out of each
                            // zone's Points before its own Zones list is cleared.
                            zoneWrapper.Points.Remove(backupPoint);
                            changedZoneAssignments = true;
                        }

                        backupPoint.Zones.Clear();
                        pointWrapper.SubPoints.Remove(backupPoint);
                        this.Remove(backupPoint);
                    }
                    pointWrapper.SafeSetFunction(newFunction);
                }
                else
                {
                    PointWrapper backupPoint = pointWrapper.SubPoints.FirstOrDefault(n => n.SubAddress == 0);
                    if (backupPoint == null)
                    {
                        // The backup (base) point gets sub address 0, so its index is the sub
                        // point block start for this parent, e.g. address 3 gives 127 + (3 - 1) *
                        // 5 = 137.
                        backupPoint = new PointWrapper((ushort)(MaxNumberOfParentPoints + 
                                                                    ((pointWrapper.Address - 1) * MaxNumberOfSubPoints)),
                                                        pointWrapper.PDevice, pointWrapper.IsReleasingEnabled, this);
                        switch (newFunction)
                        {
                            case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB:
                            case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY:
                                backupPoint.AltItemsProviderForFunction = _panel.IsIPA ? PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions_IPA_AsString : PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions_AsString;
                                backupPoint.SafeSetFunction(PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions.ElementAt(0));
                                backupPoint.PointFunctionAltText = null;
                                // These lookups throw KeyNotFoundException for a function missing
                                // from the dictionary; every function reaching this switch is a
                                // key in both.
                                backupPoint.PointTypeAltText = _parentFunctionToBaseTypeDescription[newFunction];
                                backupPoint.SafeSetType(_parentFunctionToBaseType[newFunction]);
                                break;
                            default:
                                backupPoint.AltItemsProviderForFunction = null;
                                // Only PFUNC_RELAY_BASE_WITH_SOUNDER reaches this branch, and it
                                // is the only key in _parentFunctionToBaseFunction.
                                backupPoint.SafeSetFunction(_parentFunctionToBaseFunction[newFunction]);
                                backupPoint.PointFunctionAltText = "";
                                backupPoint.PointTypeAltText = _baseToTypeDescription[newFunction];
                                backupPoint.SafeSetType(_parentFunctionToBaseType[newFunction]);
                                break;
                        }

                        // Insert into the sub points list
                        pointWrapper.SubPoints.Insert(0, backupPoint);

                        // Add into the main list, right after its parent point
                        int insertAfterMe = this.IndexOf(this.First(n => n.PDevice == pointWrapper.PDevice && n.Address == pointWrapper.Address));
                        // Insert right after the parent's first row so the base point, sub address
                        // 0, leads the sub point rows in the grid.
                        this.Insert(insertAfterMe + 1, backupPoint);

                        // This needs to come afterwards
                        pointWrapper.SafeSetFunction(newFunction);

                        // The base point inherits every zone of its parent, and each zone gets the
                        // base point, keeping both sides of the link in step.
                        if(pointWrapper.Zones.Count>0)
                        {
                            foreach (ZoneWrapper zoneWrapper in pointWrapper.Zones)
                            {
                                changedZoneAssignments = true;
                                backupPoint.Zones.Add(zoneWrapper);
                                zoneWrapper.Points.Add(backupPoint);
                            }
                        }
                    }
                    else
                    {
                        // An existing base point is reconfigured in place instead of recreated, so
                        // its zone assignments and position are kept.
                        switch (newFunction)
                        {
                            case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB:
                            case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY:
                                backupPoint.AltItemsProviderForFunction = _panel.IsIPA ? PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions_IPA_AsString : PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions_AsString;
                                backupPoint.SafeSetFunction(PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions.ElementAt(0));
                                backupPoint.PointFunctionAltText = null;
                                backupPoint.PointTypeAltText = _parentFunctionToBaseTypeDescription[newFunction];
                                backupPoint.SafeSetType(_parentFunctionToBaseType[newFunction]);
                                break;
                            default:
                                backupPoint.AltItemsProviderForFunction = null;
                                backupPoint.PointFunctionAltText = "";
                                backupPoint.PointTypeAltText = _baseToTypeDescription[newFunction];
                                backupPoint.SafeSetFunction(_parentFunctionToBaseFunction[newFunction]);
                                backupPoint.SafeSetType(_parentFunctionToBaseType[newFunction]);
                                break;
                        }

                        // The existing backup point stays where it is, moving it would mess up the sub point order

                        // This needs to come afterwards
                        pointWrapper.SafeSetFunction(newFunction);
                    }
                }
            }

            // Throws NullReferenceException if nothing has subscribed to
            // OnZoneAssignmentsChangedInCode.
            if (changedZoneAssignments==true)
                OnZoneAssignmentsChangedInCode.Invoke();

            return ret;
        }

        /// <summary>
        /// When a type changes (called from the bound setter), it could force the device to need additional
        /// or less sub points
        /// </summary>
        /// <param name="pointWrapper">The point we're modifying</param>
        /// <param name="newType">New type</param>
        internal bool AttemptTypeChange(PointWrapper pointWrapper, point_data.EnumPointType newType)
        {
            bool changedZoneAssignments = false;
            bool ret = false;

            //If the point is unchanged, stop
            if (pointWrapper.PointType == newType)
                return ret;

            // Holds the sub points the new type needs, built first and then compared against the
            // existing sub points by sub address.
            List<PointWrapperConverting> listPotentialPoints = new List<PointWrapperConverting>();
            // Functions are applied after the sub points are rebuilt, so the new item lists are
            // already in place when each function is chosen.
            List<Tuple<PointWrapper, string>> functionsToBeSetAfter = new List<Tuple<PointWrapper, string>>();

            // Remember the address quickly
            byte address = pointWrapper.Address;

            if (newType== point_data.EnumPointType.FLASH_PTYPE_UNUSED)
            {
                // Going to unused leaves listPotentialPoints empty, so every existing sub point is
                // removed below.
                pointWrapper.SafeSetType(point_data.EnumPointType.FLASH_PTYPE_UNUSED);
                pointWrapper.SafeSetFunction(point_data.EnumPointFunction.PFUNC_UNUSED);
                pointWrapper.PointFunctionAltText = "";
            }
            else
            {
                // Now that we have the cro function list, we we know what functions make up this point and can create any subpoints
                bool isSensor = PointFunctionLookupGen2.DeviceIsASensor(newType);
                if (isSensor)
                {
                    // We DO need to change the collection from its binding
                    List<string> newCro = PointFunctionLookupGen2.GetValidSensorFunctions(newType);
                    pointWrapper.AltItemsProviderForFunction = newCro;
                    pointWrapper.PointFunctionAltText = null;
                    // The first valid sensor function becomes the default, applied at the end.
                    functionsToBeSetAfter.Add(new Tuple<PointWrapper, string>(pointWrapper, newCro.ElementAt(0)));
                }
                else
                {
                    // Subpoints are setup below, which also sets the _Function value.  No need to do it here
                    if (PointFunctionLookupGen2.NumberOfSubpoints(newType) == 0)
                    {
                        // Collection list width MAY NOT EXCEED 20!!  Length is specified in the XAML, so if this 
                        // join creates a collection of functions > 20, we'll be out of screen real estate

                        List<string> newCro = PointFunctionLookupGen2.GetValidNonSplitModuleFunctions(newType, _panel.IsIPA);

                        pointWrapper.PointFunctionAltText = null;
                        pointWrapper.AltItemsProviderForFunction = newCro;
                        
                        // In the case of the keyswitch, for instance, there is only
                        // one function available so we just set to that one
                        if (newType == point_data.EnumPointType.FLASH_PTYPE_PAD100_SIM)
                            pointWrapper.FunctionAsString = PointFunctionLookup.FunctionCollection[point_data.EnumPointFunction.PFUNC_MOD];
                        else
                            pointWrapper.FunctionAsString = newCro.ElementAt(0);
                    }
                }


                // For sensors this count decides whether the sensor also gets sub points.
                int count = PointFunctionLookupGen2.NumberOfSubpoints(newType);

                if (!isSensor)
                { 
                    if (count>0)
                    {
                        pointWrapper.PointFunctionAltText = "Multi Module";
                        // A split module's parent shows the multi module function, set at the end
                        // like the sensor default.
                        functionsToBeSetAfter.Add(new Tuple<PointWrapper, string>(pointWrapper, PointFunctionLookup.FunctionDict[point_data.EnumPointFunction.PFUNC_MULTI_MOD]));
                    }
                }


                // Sub addresses run 1 through count; sub address 0 is the base point made by
                // AttemptFunctionChange.
                for (byte i = 1; i <= count; i++)
                {
                    PointWrapperConverting potentialPoint = new PointWrapperConverting();
                    
                    PointFunctionLookupGen2.CreateSubpointN(newType, address, i, potentialPoint, _panel.IsIPA);

                    // Because I'm now paranoid, make certain the Function is valid
                    potentialPoint.MakeFunctionValidIfNotValid();

                    listPotentialPoints.Add(potentialPoint);
                }
            }

            // Note that we make the copy here, because we'll be adding and subtracting so we need one we're not modifying
            List<PointWrapper> subpoints = pointWrapper.SubPoints.ToList();

            // Check the subpoints we have, and see if we need to remove any
            foreach (PointWrapper subpoint in subpoints)
            {
                // Get the corresponding point (i.e. subaddress) from the potential list
                PointWrapperConverting p = listPotentialPoints.FirstOrDefault(n => n.SubAddress == subpoint.SubAddress);
                //if there is a weird preexisting subpoint (a zone/custom chime button) alive that we do not want, we will kill it and go back to the parent point.
                if (p==null)
                {
                    // We no longer need this one.  Remove it.
                    pointWrapper.SubPoints.Remove(subpoint);
                    // Any sub point with no counterpart in the new type is dropped, along with its
                    // zone links on both sides.
                    foreach(ZoneWrapper zoneWrapper in subpoint.Zones)
                    {
                        zoneWrapper.Points.Remove(subpoint);
                        changedZoneAssignments = true;
                    }
                    subpoint.Zones.Clear();
                    this.Remove(subpoint);
                }
            }


            // Note that we make the copy here, because we'll be adding and subtracting so we need one we're not modifying
            subpoints = pointWrapper.SubPoints.ToList();

            // Now go thru potential points.  If we need a new one, add.  If we need to update one, update
            foreach (PointWrapperConverting newSubpoint in listPotentialPoints)
            {
                // Looked up in a fresh copy, since SubPoints changed in the removal loop.
                PointWrapper existingSubPoint = subpoints.FirstOrDefault(n => n.SubAddress == newSubpoint.SubAddress);
                
                //if we don't have it, create it
                if (existingSubPoint == null)
                {
                    // Make a new one
                    PointWrapper p = new PointWrapper((ushort)(MaxNumberOfParentPoints + ((newSubpoint.Address - 1) * MaxNumberOfSubPoints) + newSubpoint.SubAddress),
                                                        pointWrapper.PDevice, pointWrapper.IsReleasingEnabled, this)
                    {
                        AltItemsProviderForFunction = newSubpoint.Functions,
                        Function = newSubpoint.Function,
                        PointFunctionAltText = newSubpoint.PointFunctionAltText,
                        PointTypeAltText = newSubpoint.PointTypeAltText
                    };

                    p.SafeSetType(newSubpoint.PointType);
                    pointWrapper.SubPoints.Add(p);
                    // Last row for this parent (itself or a sub point already added), so new sub
                    // points append in sub address order after existing ones.
                    int insertAfterMe = this.IndexOf(this.Last(n => n.PDevice == pointWrapper.PDevice && n.Address == pointWrapper.Address));

                    this.Insert(insertAfterMe + 1, p);



                    // New sub points get the parent's current zones, linked on both sides.
                    if (pointWrapper.Zones.Count > 0)
                    {
                        foreach (ZoneWrapper zoneWrapper in pointWrapper.Zones)
                        {
                            p.Zones.Add(zoneWrapper);
                            zoneWrapper.Points.Add(p);
                            changedZoneAssignments = true;
                        }
                    }
                }
                else
                {
                    // Existing sub points keep their zones and row position; only their lists,
                    // text, function and type are refreshed.
                    existingSubPoint.AltItemsProviderForFunction = newSubpoint.Functions;
                    existingSubPoint.PointFunctionAltText = newSubpoint.PointFunctionAltText;
                    existingSubPoint.Function = newSubpoint.Function;
                    existingSubPoint.PointTypeAltText = newSubpoint.PointTypeAltText;
                    existingSubPoint.SafeSetType(newSubpoint.PointType);
                }
            }

            //update function of sensors to first element of new list of functions for that sensor
            functionsToBeSetAfter.ForEach(n => n.Item1.FunctionAsString = n.Item2);

            // Regardless of whether it's a sub point or a main point, if we changed to a type that can't take zone assignments (ie 4 button, keyswitch), we need to zero out zone assignments, if any
            if(!PointWrapper.AcceptsZoneAssignment(pointWrapper.DeviceType, pointWrapper.Index, newType))
            {
                // Types that cannot take zones have all zone links removed, on both sides.
                foreach(ZoneWrapper zoneWrapper in pointWrapper.Zones)
                {
                    zoneWrapper.Points.Remove(pointWrapper);
                    changedZoneAssignments = true;
                }

                pointWrapper.Zones.Clear();
            }

            if (changedZoneAssignments == true)
                OnZoneAssignmentsChangedInCode.Invoke();

            ret = true;
            return ret;
        }

        /// <summary>
        /// Need to change certain sensors to split sensors based on the function. For example,
        /// an addressable sensor currently configured in ARB needs to have a split version
        /// created when the config file is actually loaded
        /// </summary>
        /// <remarks>
        ///  We need to work back from what we know.  We need to know if the config file function is
        ///  PFUNC_SENSOR_WITH_ARB.  If so, then fixup the point type
        /// </remarks>
        /// <param name="pointDevice"></param>
        internal void FixupPointFunctionsAfterLoad(IPointDevice pointDevice)
        {
            // Only parent points; sub points are refreshed through their parent's SubPoints.
            var filteredPoints = this.Where(n => n.PDevice == pointDevice && n.IsParentPoint);

            // Go thru each point and refresh the function lists and descriptions of the point and its subpoints
            foreach (PointWrapper pointWrapper in filteredPoints)
            {
                // Remember some items since we're going to be removing stuff
                point_data.EnumPointType type = pointWrapper.PointType;
                byte address = pointWrapper.Address;

                if (type == point_data.EnumPointType.FLASH_PTYPE_UNUSED)
                {
                    pointWrapper.SafeSetFunction(point_data.EnumPointFunction.PFUNC_UNUSED);
                    pointWrapper.PointFunctionAltText = "";
                    continue;
                }
                else
                {
                    // Now that we have the cro function list, we we know what functions make up this point and can create any subpoints
                    bool isSensor = PointFunctionLookupGen2.DeviceIsASensor(type);
                    if(isSensor)
                    {
                        // We DO need to change the collection from its binding
                        List<string> newCro = PointFunctionLookupGen2.GetValidSensorFunctions(type);
                        pointWrapper.AltItemsProviderForFunction = newCro;
                        pointWrapper.PointFunctionAltText = null;
                    }
                    else
                    {
                        // A non-split module has no sub points to refresh, so the loop moves on.
                        if (PointFunctionLookupGen2.NumberOfSubpoints(type) == 0)
                        {
                            // Collection list width MAY NOT EXCEED 20!!  Length is specified in the XAML, so if this 
                            // join creates a collection of functions > 20, we'll be out of screen real estate
                            //because we're doing this automatically, we don't have to have double function take out check
                            List<string> newCro = PointFunctionLookupGen2.GetValidNonSplitModuleFunctions(type, _panel.IsIPA);
                            pointWrapper.PointFunctionAltText = null;
                            pointWrapper.AltItemsProviderForFunction = newCro;
                            //need to continue to the next point since we don't have any subpoints
                            continue;
                        }
                    }

                    int count = PointFunctionLookupGen2.NumberOfSubpoints(type);

                    if (!isSensor)
                    { 
                        if (count > 0)
                        {
                            pointWrapper.PointFunctionAltText = "Multi Module";
                        }
                    }

                    foreach (PointWrapper p in pointWrapper.SubPoints)
                    {
                        // Sub address 0 is the base point, described from the parent's function
                        // and not from the type.
                        if (p.SubAddress == 0)
                        {
                            point_data.EnumPointFunction function = pointWrapper.Function;
                            switch (function)
                            {
                                case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB:
                                case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY:
                                    p.AltItemsProviderForFunction = _panel.IsIPA ? PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions_IPA_AsString : PointFunctionLookupGen2.addressable_relaybase_and_ductrelaybase_functions_AsString;
                                    p.PointFunctionAltText = null;
                                    // These lookups throw if the parent's function is missing from
                                    // the dictionary.
                                    p.PointTypeAltText = _parentFunctionToBaseTypeDescription[function];
                                    break;
                                default:
                                    p.PointFunctionAltText = "";
                                    p.PointTypeAltText = _parentFunctionToBaseTypeDescription[function];
                                    break;
                            }
                        }
                        else
                        {
                            byte subAddress = p.SubAddress;

                            PointWrapperConverting newSubpoint = new PointWrapperConverting();
                            // The sub point is built into a throwaway object only to copy its text
                            // and function list; its current function and type are kept.
                            PointFunctionLookupGen2.CreateSubpointN(type, address, subAddress, newSubpoint, _panel.IsIPA);

                            p.PointTypeAltText = newSubpoint.PointTypeAltText;
                            p.PointFunctionAltText = newSubpoint.PointFunctionAltText;
                            p.AltItemsProviderForFunction = newSubpoint.Functions;
                        }
                    }


                }

            }
        }
        #endregion
    }
}
