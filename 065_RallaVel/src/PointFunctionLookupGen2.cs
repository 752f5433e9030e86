/*
 * Maps flash point types to their subpoint counts and sensor status, lists the point functions a
 * user may pick for each kind of device, and fills in default settings for each subpoint of split
 * devices. Each set of allowed functions is held as a set of EnumPointFunction values. Each set is
 * turned once, during type initialization, into a list of display strings by filtering the
 * inherited FunctionDict. The "parent" variants of those lists leave out NONE. The lookup methods
 * pick a string list by point type and the IsIPA flag. CreateSubpointN writes the defaults into a
 * subpoint object supplied by the caller, for subpoint numbers from 1 up to the count that
 * NumberOfSubpoints reports.
 */
using System;
using FunctionType = RallaVel.point_data.EnumPointFunction;
using System.Collections.Generic;
using System.Linq;

namespace RallaVel
{
    /// <summary>
    /// Every member is static, so the class acts as a lookup table built on PointFunctionLookup.
    /// The base class supplies FunctionDict, which turns each function into its display text.
    /// </summary>
    class PointFunctionLookupGen2 : PointFunctionLookup
    {

        /// <summary>
        /// Returns how many subpoints a point type splits into. Single-point types give 0, split
        /// types give 2, 3 or 4, and any other type gives -1. For example,
        /// FLASH_PTYPE_PAD100_TRTI_SPLIT returns 4, which matches the four subpoint numbers that
        /// CreateSubpointN handles for that type. A caller that loops from 1 to this count fills
        /// every subpoint. Callers must treat -1 apart from 0, because a loop bound of -1 simply
        /// runs zero times and hides the unknown type.
        /// </summary>
        public static int NumberOfSubpoints(point_data.EnumPointType ptype)
        {
            switch (ptype)
            {
                // UNUSED is grouped with the ordinary single-point types, so it also reports 0
                // subpoints and not -1.
                case point_data.EnumPointType.FLASH_PTYPE_UNUSED:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_HD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_CD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_SIM:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_RM:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_NAC:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DIM_CLA:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM_CLA:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_LED:
                    return (0);

                // Two-part sensor splits and the LED/key split each get 2. CreateSubpointN handles
                // subpoint numbers 1 and 2 for each of these types.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_LEDK_SPLIT:
                    return 2;

                // Three subpoints: photo, heat and CO for the sensor split; relay 1, relay 2 and
                // input 1 for the relay/input split.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_TRTI_CLA_SPLIT:
                    return 3;

                // These module splits also have two subpoints. CreateSubpointN handles numbers 1
                // and 2 for each of them.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DIM_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_OROI_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_SM_SPLIT:
                    return 2;
                // The only type with four subpoints: two relays followed by two inputs.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_TRTI_SPLIT:
                    return 4;

                // Any point type not named above, including values added to the enum later, falls
                // here and gets -1.
                default:
                    return (-1);
            }
        }

        /// <summary>
        /// Returns true only for the detector types: the plain sensors, the duct sensor DD, and the
        /// three split sensor types (PHD, PCD, PHCD). Every module type, such as SIM, RM, NAC, ZM,
        /// LED and the module splits, returns false, and so does UNUSED.
        /// </summary>
        public static bool DeviceIsASensor(point_data.EnumPointType ptype)
        {
            bool result = false;
            switch (ptype)
            {
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_HD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_CD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD_SPLIT:
                    result = true;
                    break;

                default:
                    result = false;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Picks the display list of functions for a sensor. The duct sensor DD gets the duct list,
        /// which offers ADSENSOR and ADDUCT. Every other value, even a type that is not a sensor,
        /// gets the general sensor list. The result is never null, so callers should check
        /// DeviceIsASensor first if the type may not be a sensor.
        /// </summary>
        public static List<string> GetValidSensorFunctions(point_data.EnumPointType ptype)
        {
            List<string> validfunctions = null;

            if (ptype == point_data.EnumPointType.FLASH_PTYPE_PAD100_DD)
                validfunctions = addressable_duct_sensor_functions_AsString;
            else
                validfunctions = addressable_sensor_functions_AsString;

            return validfunctions;
        }

        /// <summary>
        /// Returns the display list of functions for a module that is not split. These lists are
        /// the parent variants, so NONE is never offered. IsIPA matters only for the contact-input
        /// types (SIM, DIM_CLA) and the relay type (RM), where it switches to the longer IPA list.
        /// NAC, ZM_CLA and LED ignore the flag.
        /// </summary>
        public static List<string> GetValidNonSplitModuleFunctions(point_data.EnumPointType ptype, bool IsIPA)
        {
            switch (ptype)
            {
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_SIM:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DIM_CLA:
                    // SIM and DIM_CLA share the same contact-input list.
                    return IsIPA == true ? contact_input_functions_IPA_parent_AsString : contact_input_functions_parent_AsString;

                case point_data.EnumPointType.FLASH_PTYPE_PAD100_RM:
                    return IsIPA == true ? addressable_relay_functions_IPA_parent_AsString : addressable_relay_functions_parent_AsString;

                case point_data.EnumPointType.FLASH_PTYPE_PAD100_NAC:
                    return addressable_nac_functions_parent_AsString;

                case point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM_CLA:
                    return addressable_zm_functions_parent_AsString;

                case point_data.EnumPointType.FLASH_PTYPE_PAD100_LED:
                    return addressable_led_functions_parent_AsString;

                // Sensors, split types, UNUSED and any other type give null, so callers must check
                // for null before they use the list.
                default:
                    return null;
            }
        }

        #region Valid Function HashSets


        /// <summary>
        /// Duct detectors may be a plain addressable sensor or a duct sensor. This set feeds
        /// addressable_duct_sensor_functions_AsString.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_duct_sensor_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
                FunctionType.ADSENSOR, FunctionType.ADDUCT
                                                };

        /// <summary>
        /// Functions offered to every detector that is not a duct detector. GetValidSensorFunctions
        /// returns the string form of this set.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_sensor_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
                FunctionType.ADSENSOR,
                FunctionType.CALARMSENSOR,
                FunctionType.STROBECALARMSENSOR };



        /// <summary>
        /// Zone module choices. NONE is included here, but the parent list built from this set
        /// drops it, which leaves only ADZM for a ZM_CLA point.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_zm_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
                FunctionType.NONE, FunctionType.ADZM
            };


        /// <summary>
        /// Notification appliance circuit choices. The parent list used for FLASH_PTYPE_PAD100_NAC
        /// drops NONE and keeps the audio and analog entries.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_nac_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
                FunctionType.NONE,
                FunctionType.ADAUDIO,
                FunctionType.ANALOGNAC
            };
        /// <summary>
        /// Relay choices when IsIPA is false. They are used for RM points and for relay subpoints
        /// of the TRTI, TRTI_CLA and OROI splits.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_relay_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
                FunctionType.NONE,
                FunctionType.ADRELAY,
                FunctionType.ADRELAYBASE,
                FunctionType.ADDUCTRELAYBASE,
                FunctionType.ADRAMPAUDIO
            };

        /// <summary>
        /// IPA relay choices: the same members as the relay set, plus the latching, off-delay and
        /// airflow-test variants of the relay and duct-relay bases.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_relay_functions_IPA { get; } =
           new HashSet<point_data.EnumPointFunction>() {
                FunctionType.NONE,
                FunctionType.ADRELAY,
                FunctionType.ADRELAYBASE,
                FunctionType.ADDUCTRELAYBASE,
                FunctionType.ADRAMPAUDIO,
                FunctionType.ADRELAYBASE_LATCHING,
                FunctionType.ADRELAYBASE_LATCHING_OFFDELAY,
                FunctionType.ADDUCTRELAYBASE_LATCHING,
                FunctionType.ADDUCTRELAYBASE_LATCHING_OFFDELAY,
                FunctionType.ADDUCTRELAYBASE_WITH_AIRFLOW_TEST,
                FunctionType.ADDUCTRELAYBASE_OFFDELAY
            };


        /// <summary>
        /// Relay and relay-base functions without NONE. Only the string list built from this set
        /// refers to it within this class.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_relaybase_and_ductrelaybase_functions { get; } =
          new HashSet<point_data.EnumPointFunction>() {

                FunctionType.ADRELAY,
                FunctionType.ADRELAYBASE,
                FunctionType.ADDUCTRELAYBASE,
                FunctionType.ADRAMPAUDIO
            };

        /// <summary>
        /// IPA version of the set above, with the same latching, off-delay and airflow-test
        /// additions as the IPA relay set.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_relaybase_and_ductrelaybase_functions_IPA { get; } =
        new HashSet<point_data.EnumPointFunction>() {

                FunctionType.ADRELAY,
                FunctionType.ADRELAYBASE,
                FunctionType.ADDUCTRELAYBASE,
                FunctionType.ADRAMPAUDIO,
                FunctionType.ADRELAYBASE_LATCHING,
                FunctionType.ADRELAYBASE_LATCHING_OFFDELAY,
                FunctionType.ADDUCTRELAYBASE_LATCHING,
                FunctionType.ADDUCTRELAYBASE_LATCHING_OFFDELAY,
                FunctionType.ADDUCTRELAYBASE_WITH_AIRFLOW_TEST,
                FunctionType.ADDUCTRELAYBASE_OFFDELAY
            };


        /// <summary>
        /// LED choices. The LED subpoint of the LEDK split offers all three, including NONE. The
        /// parent list for FLASH_PTYPE_PAD100_LED drops NONE.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> addressable_led_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
                FunctionType.NONE, FunctionType.ADLED, FunctionType.BSLED
            };


        /// <summary>
        /// Both channels of the SM split offer only NONE or ADSM.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> FLASH_PTYPE_PAD100_SM_SPLIT_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() { FunctionType.NONE, FunctionType.ADSM };

        /// <summary>
        /// Contact-input choices when IsIPA is false. They are used by SIM, DIM_CLA, the key of the
        /// LEDK split, and the input subpoints of the TRTI, TRTI_CLA, DIM and OROI splits.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> contact_input_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() {
              FunctionType.NONE,
              FunctionType.CINMIN,

              FunctionType.CINMRES,

              FunctionType.CINMDIV2,

              FunctionType.CINMDIV5,
              FunctionType.CINMDIVA,
              FunctionType.CINMDIV6,
              FunctionType.CINMDIV3,
              FunctionType.CINMDIVTROUBLE,
              FunctionType.CINMDIVC,
              FunctionType.CINMDIVM,
              FunctionType.CINMDELAYING,
              FunctionType.CINMSUPERVISORY,
              FunctionType.CINMALARM,
              FunctionType.CINMPREALARM,
              FunctionType.CINMTROUBLE,
              FunctionType.CINMFDRILL,
              FunctionType.CINMAUDIO,

              FunctionType.CINMTAMPER,
              FunctionType.CINMFLOW,
              FunctionType.CINMSTANDING,
              FunctionType.CINMWMASH,
              FunctionType.CINCASSIST,
              FunctionType.CINMPBSTATION };


        /// <summary>
        /// IPA contact-input choices: every member of contact_input_functions plus the five
        /// dual-alarm combinations.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> contact_input_functions_IPA { get; } =
       new HashSet<point_data.EnumPointFunction>() {
              FunctionType.NONE,
              FunctionType.CINMIN,

              FunctionType.CINMRES,

              FunctionType.CINMDIV2,

              FunctionType.CINMDIV5,
              FunctionType.CINMDIVA,
              FunctionType.CINMDIV6,
              FunctionType.CINMDIV3,
              FunctionType.CINMDIVTROUBLE,
              FunctionType.CINMDIVC,
              FunctionType.CINMDIVM,
              FunctionType.CINMDELAYING,
              FunctionType.CINMSUPERVISORY,
              FunctionType.CINMALARM,
              FunctionType.CINMPREALARM,
              FunctionType.CINMTROUBLE,
              FunctionType.CINMFDRILL,
              FunctionType.CINMAUDIO,
              FunctionType.CINMTAMPER,
              FunctionType.CINMFLOW,
              FunctionType.CINMSTANDING,
              FunctionType.CINMWMASH,
              FunctionType.CINCASSIST,
              FunctionType.CINMPBSTATION,
              FunctionType.CINMDUAL_ALARM_ACT_1_SUPV_ACT_2,
              FunctionType.CINMDUAL_ALARM_ACT_2_SUPER_ACT_1,
              FunctionType.CINMDUAL_ALARM_ACT_1_ACT_2,
              FunctionType.CINMDUAL_ALARM_ACT_2_SUP_ACT_1,
              FunctionType.CINMDUAL_ALARM_ACT_2_TROUB_ACT_1
          };


        //Seperate from the rest, because it is used by sensors...
        public static HashSet<point_data.EnumPointFunction> valid_non_duct_sensor_functions { get; } =
             new HashSet<point_data.EnumPointFunction>() {
                    FunctionType.ADSENSOR, FunctionType.CALARMSENSOR,
                    FunctionType.STROBECALARMSENSOR
             };

        /// <summary>
        /// Holds the same two members as addressable_duct_sensor_functions.
        /// </summary>
        public static HashSet<point_data.EnumPointFunction> valid_duct_sensor_functions { get; } =
            new HashSet<point_data.EnumPointFunction>() { FunctionType.ADSENSOR, FunctionType.ADDUCT};
          


        #endregion

        #region functions As String Lists

        /// <summary>
        /// Each list below is built once by walking FunctionDict and keeping the display value of
        /// every entry whose key is in the matching set. The list order therefore follows
        /// FunctionDict's enumeration, not the order written in the set. A set member with no
        /// FunctionDict entry is silently dropped. Static initializers run in the order they are
        /// written, so every list must stay below the set it reads. Moved above it, the set would
        /// still be null, and Contains would throw while the type initializes. Each getter returns
        /// the same list instance every time.
        /// </summary>
        public static List<string> addressable_duct_sensor_functions_AsString { get; } =
          FunctionDict.Where(n => addressable_duct_sensor_functions.Contains(n.Key)).Select(n => n.Value).ToList();


        public static List<string> addressable_sensor_functions_AsString { get; } =
           FunctionDict.Where(n => addressable_sensor_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_zm_functions_AsString { get; } =
           FunctionDict.Where(n => addressable_zm_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_nac_functions_AsString { get; } =
           FunctionDict.Where(n => addressable_nac_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_relay_functions_AsString { get; } =
           FunctionDict.Where(n => addressable_relay_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_relay_functions_IPA_AsString { get; } =
           FunctionDict.Where(n => addressable_relay_functions_IPA.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_relaybase_and_ductrelaybase_functions_AsString { get; } =
           FunctionDict.Where(n => addressable_relaybase_and_ductrelaybase_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_relaybase_and_ductrelaybase_functions_IPA_AsString { get; } =
          FunctionDict.Where(n => addressable_relaybase_and_ductrelaybase_functions_IPA.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_led_functions_AsString { get; } =
           FunctionDict.Where(n => addressable_led_functions.Contains(n.Key)).Select(n => n.Value).ToList();



        public static List<string> FLASH_PTYPE_PAD100_SM_SPLIT_functions_AsString { get; } =
           FunctionDict.Where(n => FLASH_PTYPE_PAD100_SM_SPLIT_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> contact_input_functions_AsString { get; } =
          FunctionDict.Where(n => contact_input_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> contact_input_functions_IPA_AsString { get; } =
         FunctionDict.Where(n => contact_input_functions_IPA.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> valid_non_duct_sensor_functions_AsString { get; } =
          FunctionDict.Where(n => valid_non_duct_sensor_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> valid_duct_sensor_functions_AsString { get; } =
         FunctionDict.Where(n => valid_duct_sensor_functions.Contains(n.Key)).Select(n => n.Value).ToList();



        /// <summary>
        /// The "parent" lists add n.Key != NONE to the filter, so a parent point never offers NONE.
        /// For example, {NONE, ADZM} gives a one-item list holding only ADZM's text. Only
        /// GetValidNonSplitModuleFunctions reads these lists.
        /// </summary>
        public static List<string> contact_input_functions_parent_AsString { get; } =
         FunctionDict.Where(n => n.Key != FunctionType.NONE && contact_input_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        /// <summary>
        /// Same filter over the IPA contact-input set. The NONE exclusion is applied here too, even
        /// though that set lists NONE.
        /// </summary>
        public static List<string> contact_input_functions_IPA_parent_AsString { get; } =
     FunctionDict.Where(n => n.Key != FunctionType.NONE && contact_input_functions_IPA.Contains(n.Key)).Select(n => n.Value).ToList();


        public static List<string> addressable_relay_functions_parent_AsString { get; } =
           FunctionDict.Where(n => n.Key != FunctionType.NONE && addressable_relay_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        /// <summary>
        /// Chosen by GetValidNonSplitModuleFunctions for an RM point when IsIPA is true.
        /// </summary>
        public static List<string> addressable_relay_functions_IPA_parent_AsString { get; } =
        FunctionDict.Where(n => n.Key != FunctionType.NONE && addressable_relay_functions_IPA.Contains(n.Key)).Select(n => n.Value).ToList();


        public static List<string> addressable_nac_functions_parent_AsString { get; } =
           FunctionDict.Where(n => n.Key != FunctionType.NONE && addressable_nac_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_zm_functions_parent_AsString { get; } =
          FunctionDict.Where(n => n.Key != FunctionType.NONE && addressable_zm_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        public static List<string> addressable_led_functions_parent_AsString { get; } =
           FunctionDict.Where(n => n.Key != FunctionType.NONE && addressable_led_functions.Contains(n.Key)).Select(n => n.Value).ToList();

        #endregion



        #region Valid Subpoint Function lists (Get valid functions for ALL subpoints) 

        /// <summary>
        /// Writes default settings into the subpoint object the caller passes in. It sets the
        /// parent's address, the split point type, the subaddress (the 1-based subpointNumber), a
        /// label and a default Function. Sensor splits also set PointFunctionAltText to empty and
        /// leave Functions alone. Module splits set Functions to the choice list, picked by IsIPA
        /// where relays or contact inputs are involved, and leave PointFunctionAltText alone. An
        /// unknown type or an out-of-range number writes nothing and does not raise an error.
        /// </summary>
        public static void CreateSubpointN(point_data.EnumPointType ptype, byte address, byte subpointNumber, PointWrapperConverting subpoint, bool IsIPA)
        {

            switch (ptype)
            {
           
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD_SPLIT:

                    // Subpoint 1 is the photo element and subpoint 2 the heat element, matching
                    // the count of 2 from NumberOfSubpoints.
                    switch (subpointNumber)
                    {
                        case 1:

                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Photo Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_PHOTO; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;
                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Heat Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_HEAT_FIXED; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;
                            break;

                        // Any subpointNumber other than 1 or 2, including 0, leaves the subpoint
                        // exactly as the caller passed it. The same holds for the default branch
                        // of every inner switch below.
                        default:
                            break;
                    }

                    break;

                // The CO element takes a contact-input CO alarm function as its default, not a
                // detector function.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_SPLIT:
                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Photo Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_PHOTO; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;

                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "CO Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_ALARM; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;
                            break;

                        default:
                            break;
                    }
                    break;

                // Three elements in order: photo as 1, heat as 2 and CO as 3. For example,
                // subpointNumber 3 gives the label "CO Sensor" and the CO alarm default.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD_SPLIT:

                    switch (subpointNumber)
                    {
                        case 1:

                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Photo Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_PHOTO; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;
                           
                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Heat Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_HEAT_FIXED; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;
                           
                            break;

                        case 3:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "CO Sensor";
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_ALARM; //Set default PointFunction 
                            subpoint.PointFunctionAltText = String.Empty;
                            break;

                        default:
                            break;
                    }
                    break;

                // The first module split. From here on, each subpoint gets a Functions list
                // instead of a cleared PointFunctionAltText.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_LEDK_SPLIT:

                    switch (subpointNumber)
                    {
                        case 1:

                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "LED";
                            // The LED subpoint offers the full LED list, including NONE, and not
                            // the parent list.
                            subpoint.Functions = addressable_led_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_GENERAL_PURPOSE_OUTPUT; //Set default PointFunction 
                            break;

                        case 2:

                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Key";
                            // The key behaves as a contact input, so its choices follow IsIPA like
                            // the other input subpoints.
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_DRILL; //Set default PointFunction 
                            break;

                        default:
                            break;
                    }
                    break;


                // Numbers 1 and 2 are relays and number 3 is an input. This matches the count of 3
                // from NumberOfSubpoints.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_TRTI_CLA_SPLIT:                        
                     
                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Relay 1";                   
                            // With IsIPA true, both relay subpoints get the IPA relay list with
                            // its latching and off-delay entries.
                            subpoint.Functions = IsIPA == true ? addressable_relay_functions_IPA_AsString : addressable_relay_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE; //Set default PointFunction 


                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Relay 2";
                            subpoint.Functions = IsIPA == true ? addressable_relay_functions_IPA_AsString : addressable_relay_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE; //Set default PointFunction                         

                            break;

                        case 3:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 1";
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION; //Set default PointFunction 
                            break;

                        default:
                            break;
                    }
                    break;
               
                // Same layout as TRTI_CLA with a fourth subpoint, Input 2. Numbers 1 and 2 are
                // relays, and 3 and 4 are inputs defaulting to a pull station.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_TRTI_SPLIT:
                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Relay 1";                            
                            subpoint.Functions = IsIPA == true ? addressable_relay_functions_IPA_AsString : addressable_relay_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE; //Set default PointFunction 


                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Relay 2";
                            subpoint.Functions = IsIPA == true ? addressable_relay_functions_IPA_AsString : addressable_relay_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE; //Set default PointFunction                         

                            break;

                        case 3:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 1";
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION; //Set default PointFunction 
                            break;

                        case 4:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 2";
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION; //Set default PointFunction 
                            break;


                        default:
                            break;
                    }
                    break;

                // Both subpoints are contact inputs. Unlike DIM_CLA, which
                // GetValidNonSplitModuleFunctions serves with a parent list, these use the full
                // list that includes NONE.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DIM_SPLIT:

                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 1";
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION; //Set default PointFunction 
                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 2";
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function =   point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION; //Set default PointFunction 
                            break;

                        default:
                            break;
                    }
                    break;                
                // Both channels use the two-item SM list and a general-purpose output default.
                // IsIPA has no effect here.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_SM_SPLIT:

                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Channel 1";
                            subpoint.Functions = FLASH_PTYPE_PAD100_SM_SPLIT_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_GENERAL_PURPOSE_OUTPUT; //Set default PointFunction 
                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Channel 2";
                            subpoint.Functions = FLASH_PTYPE_PAD100_SM_SPLIT_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_GENERAL_PURPOSE_OUTPUT; //Set default PointFunction 
                            break;

                        default:
                            break;
                    }

                    break;

        
                // Both inputs use the zone module list, including NONE, whatever IsIPA is.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM_SPLIT:

                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 1";
                            subpoint.Functions = addressable_zm_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_ZONE_MODULE; //Set default PointFunction 
                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 2";
                            subpoint.Functions = addressable_zm_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_ZONE_MODULE; //Set default PointFunction 
                            break;

                        default:
                            break;
                    }

                    break;
     
                
                // Number 1 is a relay and number 2 a contact input. Each list is picked by IsIPA.
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_OROI_SPLIT:

                    switch (subpointNumber)
                    {
                        case 1:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Relay 1";
                            subpoint.Functions = IsIPA == true ? addressable_relay_functions_IPA_AsString : addressable_relay_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE; //Set default PointFunction 
                            break;

                        case 2:
                            subpoint.Address = address;
                            subpoint.PointType = ptype;
                            subpoint.SubAddress = subpointNumber;
                            subpoint.PointTypeAltText = "Input 1";
                            subpoint.Functions = IsIPA == true ? contact_input_functions_IPA_AsString : contact_input_functions_AsString;
                            subpoint.Function = point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION; //Set default PointFunction 
                            break;
                        
                        default:
                            break;
                    }

                    break;

                // Types that are not split, and types not listed here, leave the subpoint
                // untouched. NumberOfSubpoints gives 0 or -1 for these types, so a loop from 1 to
                // that count never reaches this branch.
                default:
                    break;
            }

        }

        #endregion

    }
}
