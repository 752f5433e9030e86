/*
 * Maps point-function enum values to display names and precomputes the lists of names offered for
 * each device type and panel variant. FunctionDict is the single source: the reverse name-to-value
 * map and every list are derived from it during type initialization. C# runs the static property
 * initializers before the static constructor body, so FunctionDict and SmokeFunctions are ready
 * when the constructor reads them. CreateListFunction intersects FunctionDict with a RulesManager
 * rule list, drops smoke-control functions unless the panel is IPA, drops abort or the releasing
 * functions depending on the AFC and releasing flags, and returns the names. Each list property is
 * built once and returns the same instance on every read.
 */
using static RallaVel.point_data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
    /// <summary>
    /// Has only static members, and all of them are fixed once the static constructor finishes.
    /// </summary>
    class PointFunctionLookup
    {
        /// <summary>
        /// Master table from point function to display text. A repeated key makes the collection
        /// initializer's Add throw, which fails type initialization, so each enum value may appear
        /// only once. Values must also be distinct because the static constructor inverts this
        /// table. Derived lists follow this dictionary's enumeration order, not the order of the
        /// rule lists, except the IPA RLY_5 list. The Closed/Off Relay and Closed/Off Status Input
        /// entries use a different dash character from the other Smoke Control names, so text
        /// compared against them must use that same character.
        /// </summary>
        public static Dictionary<EnumPointFunction, string> FunctionDict { get; } = new Dictionary<EnumPointFunction, string>
        {
            { EnumPointFunction.PFUNC_NC, "Unused" },
            { EnumPointFunction.PFUNC_ADDR_PHOTO, "Addr Detector Photo" },
            { EnumPointFunction.PFUNC_ADDR_PHOTO_HEAT, "Addr Detector Photo Heat" },
            { EnumPointFunction.PFUNC_ADDR_DUCT, "Addr Detector Duct" },
            { EnumPointFunction.PFUNC_ADDR_HEAT_FIXED, "Addr Detector Heat Fixed" },
            { EnumPointFunction.PFUNC_ADDR_HEAT_COMBO, "Addr Detector Heat Combo" },
            { EnumPointFunction.PFUNC_ADDR_RELAY, "Addr Relay General Purpose" },
            { EnumPointFunction.PFUNC_ADDR_NAC_GP, "Addr NAC General Purpose" },
            { EnumPointFunction.PFUNC_ADDR_NAC_RELEASE_SOLENOID , "Addr NAC Release Solenoid" },
            { EnumPointFunction.PFUNC_ADDR_ZONE_MOD , "Addr Zone Module" },
            { EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE, "Addr Sounder Base" },
            { EnumPointFunction.PFUNC_ADDR_RELAY_BASE, "Addr Relay Base" },
            { EnumPointFunction.PFUNC_ADDR_RELAY_BASE_ZONE_TROUBLE, "Addr Relay Zone Trouble" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_GP, "Conv NAC General Purpose" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_AMSECO_SYNC, "Conv NAC AMSECO Sync" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_GENTEX_SYNC, "Conv NAC Gentex Sync" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_GENTEX_SYNC_WITH_T4, "Conv NAC Gentex Sync with T4" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_SYSTEM_SENSOR_SYNC, "Conv NAC System Sensor Sync" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_WHEELOCK_SYNC, "Conv NAC Wheelock Sync" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_AUXILARY_CONSTANT, "Conv NAC Aux Constant" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_AUXILARY_RESETTABLE, "Conv NAC Aux Resettable" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_AUXILARY_DOOR_HOLDER, "Conv NAC Aux Door Holder" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_AUXILARY_DOOR_HOLDER_LOW_AC_DROP , "Conv NAC Aux Door Holder Low AC Drop" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_AUXILARY_ANSI, "Conv NAC Aux ANSI" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_NAC_CITY_TIE , "Conv NAC City Tie" },
            { EnumPointFunction.PFUNC_CONV_NAC_RELEASE_SOLENOID, "Conv NAC Release Solenoid" },
            { EnumPointFunction.PFUNC_CONV_NAC_SOUNDER_BASE_POWER , "Conv NAC Sounder Base Power" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION, "Contact Input Pull Station" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_WATER_FLOW, "Contact Input Water Flow" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_SUPERVISORY, "Contact Input Supervisory" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_TAMPER, "Contact Input Tamper" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_DRILL, "Contact Input Fire Drill" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_TROUBLE_MONITOR, "Contact Input Trouble Monitor" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_AUX, "Contact Input Aux" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_ABORT, "Contact Input Abort" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_RELEASE_FOLLOWER, "Contact Input Release Follower" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_RESET, "Contact Input Reset" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_SILENCE, "Contact Input Silence" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_ALARM, "Contact Input Fire Alarm" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_DISABLE_INPUTS, "Contact Input Disable Inputs" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_DISABLE_OUTPUTS, "Contact Input Disable Outputs" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_DISABLE_INPUTS_AND_OUTPUTS, "Contact Input Disable Inputs and Outputs" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_LAMP_TEST, "Contact Input Lamp Test" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_CO_ALARM, "Contact Input CO Alarm" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_CO_SUPERVISORY, "Contact Input CO Supervisory" },
            { EnumPointFunction.PFUNC_TRIGGER_REVERSE_POLARITY, "Trigger IO Reverse Polarity" },
            { EnumPointFunction.PFUNC_TRIGGER_REVERSE_POLARITY_NO_TROUBLE, "Trigger IO Reverse Polarity No Trouble" },
            { EnumPointFunction.PFUNC_GENERAL_PURPOSE_OUTPUT, "General Purpose Output" },
            { EnumPointFunction.PFUNC_ZONE_TROUBLE_OUTPUT, "Zone Trouble Output" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_SMOKE, "Conventional Smoke" },
            { EnumPointFunction.PFUNC_CONVENTIONAL_HEAT, "Conventional Heat" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_HVAC_RESTART, "Contact Input HVAC Restart" },
            { EnumPointFunction.PFUNC_ADDR_RELAY_HVAC_SHUTDOWN, "Addr Relay HVAC Shutdown" },
            { EnumPointFunction.PFUNC_ADDR_RELAY_RESET_FOLLOWER, "Addr Relay Reset Follower" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_MEDICAL_ALERT, "Contact Input Medical Alert" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_TORNADO_ALERT, "Contact Input Tornado Alert" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_PROCESS_ALERT, "Contact Input Process Alert" },
            { EnumPointFunction.PFUNC_CONTACT_INPUT_SECURITY_ALERT, "Contact Input Security Alert" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_OPEN_ON_RELAY, "Smoke Control - Open/On Relay" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_CLOSED_OFF_RELAY, "Smoke Control – Closed/Off Relay" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_OPEN_ON_STATUS_INPUT, "Smoke Control - Open/On Status Input" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_CLOSED_OFF_STATUS_INPUT, "Smoke Control – Closed/Off Status Input" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_MANUAL_OVERRIDE, "Smoke Control - Manual Override" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_MANUAL_OPEN_ON, "Smoke Control - Manual Open/On" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_MANUAL_CLOSED_OFF, "Smoke Control - Manual Closed/Off" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_OPEN_ON_INDICTAOR, "Smoke Control - Open/On Indicator" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_CLOSED_OFF_INDICATOR, "Smoke Control - Closed/Off Indicator" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_NORMAL_INDICATOR, "Smoke Control - Normal Indicator" },
            { EnumPointFunction.PFUNC_SMOKE_CONTROL_FAULT_INDICATOR, "Smoke Control - Fault Indicator" },
            { EnumPointFunction.PFUNC_SPLIT_MODULE, "Split Module" },
            { EnumPointFunction.PFUNC_SENSOR_ONLY, "Sensor Only" },
            { EnumPointFunction.PFUNC_SENSOR_PAD_SB_LFSB, "Sensor with PAD-SB/LFSB" },
            { EnumPointFunction.PFUNC_SENSOR_PAD_RB, "Sensor with PAD-RB" },
            { EnumPointFunction.PFUNC_SENSOR_DUCT_RELAY, "Sensor with Duct Relay" },
            { EnumPointFunction.PFUNC_RELEASING_HVAC_SHUTDOWN, "HVAC Shutdown" },
            { EnumPointFunction.PFUNC_RELEASING_RESET_FOLLOWER, "Reset Follower" }
        };

        /// <summary>
        /// Inverse of FunctionDict, from display text back to the enum value. It is filled in the
        /// static constructor, the only place a get-only static auto-property can be assigned.
        /// Lookups need the exact text: the indexer throws KeyNotFoundException for unknown text,
        /// and TryGetValue returns false.
        /// </summary>
        public static Dictionary<string, EnumPointFunction> FunctionDictReverse { get; }

        /// <summary>
        /// Returns the same instance as FunctionDict, not a copy, so both names see the same
        /// entries.
        /// </summary>
        public static Dictionary<EnumPointFunction, string> FunctionCollection
        {
            get { return FunctionDict; }
        }

        /// <summary>
        /// The eleven smoke-control functions. CreateListFunction removes these from every list
        /// built with isIPAPanel false, so they appear only in the IPA variants, and only if the
        /// rule list includes them.
        /// </summary>
        static public HashSet<EnumPointFunction> SmokeFunctions { get; } = new HashSet<EnumPointFunction>
        {
            EnumPointFunction.PFUNC_SMOKE_CONTROL_OPEN_ON_RELAY ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_CLOSED_OFF_RELAY ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_OPEN_ON_STATUS_INPUT ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_CLOSED_OFF_STATUS_INPUT ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_MANUAL_OVERRIDE ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_MANUAL_OPEN_ON ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_MANUAL_CLOSED_OFF ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_OPEN_ON_INDICTAOR ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_CLOSED_OFF_INDICATOR ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_NORMAL_INDICATOR ,
            EnumPointFunction.PFUNC_SMOKE_CONTROL_FAULT_INDICATOR
        };

        /// <summary>
        /// Runs once, before the first use of any member. Any exception thrown here surfaces as
        /// TypeInitializationException on every later access to the class.
        /// </summary>
        static PointFunctionLookup()
        {
            // Built by walking FunctionDict, so Add throws ArgumentException if two enum values
            // share one display text.
            FunctionDictReverse = new Dictionary<string, EnumPointFunction>();
            foreach (var kvp in FunctionDict)
            {
                FunctionDictReverse.Add(kvp.Value, kvp.Key);
            }

            // These lists keep releasing functions for standard panels. Smoke-control entries are
            // removed, while release solenoids, abort and release follower stay if the rule list
            // has them. Each is built twice, plain and Gen1, from separate RulesManager lists.
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBER = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeIoPoint1Number, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBER_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeIoPoint1NumberGen1, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevType, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeGen1, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_SLC_LOOP_DEV_TYPE = CreateListFunction(RulesManager.PointFunctionPLinkSlcLoopDevType, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_SLC_LOOP_DEV_TYPE_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkSlcLoopDevTypeGen1, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);

            // Same rule lists as above, but with includeReleasing false, which also strips the two
            // release solenoids, abort and release follower. For example, a rule list holding
            // PFUNC_ADDR_PHOTO and PFUNC_CONTACT_INPUT_ABORT gives "Addr Detector Photo", "Contact
            // Input Abort" above and only "Addr Detector Photo" here.
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBERNoReleasing = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeIoPoint1Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBERNoReleasing_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeIoPoint1NumberGen1, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPENoReleasing = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevType, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPENoReleasing_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeGen1, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_SLC_LOOP_DEV_TYPENoReleasing = CreateListFunction(RulesManager.PointFunctionPLinkSlcLoopDevType, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_SLC_LOOP_DEV_TYPENoReleasing_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkSlcLoopDevTypeGen1, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);

            // PSN_1000 input lists. The _IPA variants pass the same rule list with isIPAPanel
            // true, so they differ from the plain ones only in keeping any smoke-control
            // functions.
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInput1Number, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_IPA = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInput1Number, includeReleasing: true, isAFCPanel: false, isIPAPanel: true);
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInputPoint1NumberGen1, includeReleasing: true, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBERNoReleasing = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInput1Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBERNoReleasing_IPA = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInput1Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: true);
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBERNoReleasing_Gen1 = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInputPoint1NumberGen1, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            // From here to the AFC group every call passes includeReleasing false, so releasing
            // functions are stripped from all of them. Those ending in _IPA keep smoke-control
            // functions.
            pointFunctions_PFC4064_CONV_DEV_TYPE_POINT_1_4_NUMBER = CreateListFunction(RulesManager.PointFuctionPfc4064ConvDevTypePoint1And4Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PFC4064_CONV_DEV_TYPE_POINT_5_NUMBER = CreateListFunction(RulesManager.PointFunctionPfc4064ConvDevTypePoint5Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_CONV_IDC_6_DEV_TYPE = CreateListFunction(RulesManager.PointFunctionsPLinkConvIdc6DevType, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            // Built from its own IPA rule list, unlike the DRV_50 and RLY_5 IPA variants, which
            // reuse the non-IPA rule list.
            pointFunctions_PLINK_CONV_IDC_6_DEV_TYPE_IPA = CreateListFunction(RulesManager.PointFunctionPLinkConvIdc6DevTypeIpa, includeReleasing: false, isAFCPanel: false, isIPAPanel: true);
            pointFunctions_PLINK_CONV_IDC_6_DEV_TYPE_4064 = CreateListFunction(RulesManager.PointFunctionPLinkConvIdc6DevType4064, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_DRV_50_DEV_TYPE_AND_OTHERS = CreateListFunction(RulesManager.PointFunctionPLinkDrv50DevTypeAndOthers, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_DRV_50_DEV_TYPE_AND_OTHERS_IPA = CreateListFunction(RulesManager.PointFunctionPLinkDrv50DevTypeAndOthers, includeReleasing: false, isAFCPanel: false, isIPAPanel: true);
            pointFunctions_PLINK_RLY_5_DEV_TYPE = CreateListFunction(RulesManager.PointFunctionPLinkRly5DevType, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            // Passing the RulesManager.PointFunctionPLinkRly5DevType instance with isIPAPanel true
            // is what triggers the hardware-order sort in CreateListFunction. The plain RLY_5 list
            // passes the same instance without IPA, so it keeps FunctionDict order.
            pointFunctions_PLINK_RLY_5_DEV_TYPE_IPA = CreateListFunction(RulesManager.PointFunctionPLinkRly5DevType, includeReleasing: false, isAFCPanel: false, isIPAPanel: true);
            pointFunctions_PLINK_LED_16_DEV_TYPE_ALARM_AND_SUPERVISORY = CreateListFunction(RulesManager.PointFunctionsPLinkLed16DrvTypeAlarmAndSupervisory, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_LED_16_DEV_TYPE_TROUBLE = CreateListFunction(RulesManager.PointFunctionsPLinkLed16DevTypeTrouble, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunction_PFC6006_SMP_DEV_TYPE_POINT_1_NUMBER = CreateListFunction(RulesManager.PointFunctionPfc6006SmpDevTypePoint1Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunction_PFC6006_SMP_DEV_TYPE_POINT_2_NUMBER = CreateListFunction(RulesManager.PointFunctionPfc6006SmpDevTypePoint2Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunction_PFC6006_SMP_DEV_TYPE_POINT_3_8_NUMBER = CreateListFunction(RulesManager.PointFunctionPfc6006SmpDevTypePoint3And8Number, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);

            // AFC lists pass isAFCPanel true, which takes the AFC branch in CreateListFunction.
            // Only abort is removed there, and release solenoids and release follower stay
            // whatever includeReleasing says.
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_AFC = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevType, includeReleasing: true, isAFCPanel: true, isIPAPanel: false);
            pointFunctions_PLINK_SLC_LOOP_DEV_TYPE_AFC = CreateListFunction(RulesManager.PointFunctionPLinkSlcLoopDevType, includeReleasing: true, isAFCPanel: true, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBER_AFC = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevTypeIoPoint1Number, includeReleasing: true, isAFCPanel: true, isIPAPanel: false);
            pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_AFC = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInput1Number, includeReleasing: true, isAFCPanel: true, isIPAPanel: false);
            // The 4064 variants use their own rule lists and strip releasing functions.
            pointFunction_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_4064 = CreateListFunction(RulesManager.PointFunctionPLinkPsn1000PowerSupplyDevTypeInputPoint1Number4064, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
            pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPENoReleasing_4064 = CreateListFunction(RulesManager.PointFunctionPLinkPwrSupplyDevType4064, includeReleasing: false, isAFCPanel: false, isIPAPanel: false);
        }

        /// <summary>
        /// Turns a rule list into display names for one device type and panel variant. It keeps the
        /// FunctionDict entries whose key is in pointFunctions, drops smoke control unless the
        /// panel is IPA, then drops abort for AFC or the four releasing functions when
        /// includeReleasing is false. The query is lazy and runs once, at ToList. A repeated key in
        /// pointFunctions does not repeat a name, and keys absent from FunctionDict are ignored. An
        /// empty or fully filtered rule list yields an empty list, and a null one throws when
        /// ToList runs the query.
        /// </summary>
        private static List<string> CreateListFunction(List<EnumPointFunction> pointFunctions, bool includeReleasing, bool isAFCPanel, bool isIPAPanel)
        {
            // List.Contains is a linear scan, so this costs FunctionDict size times rule-list
            // length.
            var functionsFiltered = FunctionDict.Where(p => pointFunctions.Contains(p.Key));

            if(!isIPAPanel)
            {
                functionsFiltered = functionsFiltered.Where(n => !SmokeFunctions.Contains(n.Key)); // Remove smoke functions
            }

            // AFC takes precedence: when isAFCPanel is true the includeReleasing flag is never
            // consulted, so releasing functions other than abort are kept.
            if (isAFCPanel)
            {
                functionsFiltered = functionsFiltered.Where(x => x.Key != EnumPointFunction.PFUNC_CONTACT_INPUT_ABORT); // Remove abort
            }
            else if (includeReleasing == false)
            {
                // Reached only for non-AFC panels with includeReleasing false. For example, a rule
                // list of PFUNC_CONV_NAC_RELEASE_SOLENOID and PFUNC_CONTACT_INPUT_RESET yields
                // only "Contact Input Reset".
                functionsFiltered = functionsFiltered.Where(x => x.Key != EnumPointFunction.PFUNC_CONV_NAC_RELEASE_SOLENOID &&
                                                                 x.Key != EnumPointFunction.PFUNC_ADDR_NAC_RELEASE_SOLENOID &&
                                                                 x.Key != EnumPointFunction.PFUNC_CONTACT_INPUT_ABORT &&
                                                                 x.Key != EnumPointFunction.PFUNC_CONTACT_INPUT_RELEASE_FOLLOWER); // Removes releasing point functions
            }

            /* Reorders point functions for IPA to match the ordering of the hardware. */
            if(isIPAPanel && pointFunctions == RulesManager.PointFunctionPLinkRly5DevType)
            {
                // Triggered only by reference equality with that exact list instance, so a copy
                // with the same contents keeps FunctionDict order. Every remaining key came from
                // this list, so IndexOf is never -1. If a key repeats in the list, IndexOf gives
                // its first position.
                functionsFiltered = functionsFiltered.OrderBy(n => RulesManager.PointFunctionPLinkRly5DevType.IndexOf(n.Key));
            }

            // Materialised here so each property holds a fixed List<string> computed once, rather
            // than a query re-run on every read.
            return functionsFiltered.Select(n => n.Value).ToList();
        }

        /// <summary>
        /// Each list property below is set only by the static constructor and returns the same
        /// List&lt;string&gt; instance on every read. For the exact flags, check the matching
        /// constructor call: several lists without NoReleasing in the name are also built with
        /// includeReleasing false.
        /// </summary>
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBER { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBER_Gen1 { get; }

        /// <summary>
        /// PFC6006 SMP point lists, built without releasing or smoke-control functions.
        /// </summary>
        public static List<string> pointFunction_PFC6006_SMP_DEV_TYPE_POINT_1_NUMBER { get; }
        public static List<string> pointFunction_PFC6006_SMP_DEV_TYPE_POINT_2_NUMBER { get; }
        public static List<string> pointFunction_PFC6006_SMP_DEV_TYPE_POINT_3_8_NUMBER { get; }

        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_Gen1 { get; }
        public static List<string> pointFunctions_PLINK_SLC_LOOP_DEV_TYPE { get; }
        public static List<string> pointFunctions_PLINK_SLC_LOOP_DEV_TYPE_Gen1 { get; }

        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBERNoReleasing { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBERNoReleasing_Gen1 { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPENoReleasing { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPENoReleasing_Gen1 { get; }
        public static List<string> pointFunctions_PLINK_SLC_LOOP_DEV_TYPENoReleasing { get; }
        public static List<string> pointFunctions_PLINK_SLC_LOOP_DEV_TYPENoReleasing_Gen1 { get; }

        /// <summary>
        /// In these PSN_1000 input lists, the _IPA ones keep smoke-control functions, and the
        /// NoReleasing ones drop the release solenoids, abort and release follower.
        /// </summary>
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER { get; }
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_IPA { get; }
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_Gen1 { get; }
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBERNoReleasing { get; }
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBERNoReleasing_IPA { get; }
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBERNoReleasing_Gen1 { get; }

        /// <summary>
        /// PFC4064 conventional point lists, built without releasing or smoke-control functions.
        /// </summary>
        public static List<string> pointFunctions_PFC4064_CONV_DEV_TYPE_POINT_1_4_NUMBER { get; }
        public static List<string> pointFunctions_PFC4064_CONV_DEV_TYPE_POINT_5_NUMBER { get; }

        public static List<string> pointFunctions_PLINK_CONV_IDC_6_DEV_TYPE { get; }
        public static List<string> pointFunctions_PLINK_CONV_IDC_6_DEV_TYPE_IPA { get; }
        public static List<string> pointFunctions_PLINK_CONV_IDC_6_DEV_TYPE_4064 { get; }

        public static List<string> pointFunctions_PLINK_DRV_50_DEV_TYPE_AND_OTHERS { get; }
        public static List<string> pointFunctions_PLINK_DRV_50_DEV_TYPE_AND_OTHERS_IPA { get; }
        public static List<string> pointFunctions_PLINK_RLY_5_DEV_TYPE { get; }
        public static List<string> pointFunctions_PLINK_RLY_5_DEV_TYPE_IPA { get; }
        public static List<string> pointFunctions_PLINK_LED_16_DEV_TYPE_ALARM_AND_SUPERVISORY { get; }
        public static List<string> pointFunctions_PLINK_LED_16_DEV_TYPE_TROUBLE { get; }

        /// <summary>
        /// In the AFC lists, smoke control and abort are removed, and the other releasing functions
        /// are kept when the rule list has them.
        /// </summary>
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_AFC { get; }
        public static List<string> pointFunctions_PLINK_SLC_LOOP_DEV_TYPE_AFC { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPE_IO_POINT_1_NUMBER_AFC { get; }
        public static List<string> pointFunctions_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_AFC { get; }

        /// <summary>
        /// In the 4064 lists, releasing and smoke-control functions are removed.
        /// </summary>
        public static List<string> pointFunction_PLINK_PSN_1000_POWER_SUPPLY_DEV_TYPE_INPUT_POINT_1_NUMBER_4064 { get; }
        public static List<string> pointFunctions_PLINK_PWR_SUPPLY_DEV_TYPENoReleasing_4064 { get; }
    }
}
