/*
 * Answers configuration questions with static predicates. Each method takes a point function, a
 * zone style, a point type or a panel-generation flag and returns whether an option or an
 * assignment is permitted. Most do this with a switch whose listed cases return true and whose
 * default returns false. No predicate reads or writes shared mutable state, so calls can be made
 * in any order and repeated freely. The lookup sets are get-only static properties created once at
 * type initialization. PointIsExclusiveToOneZone builds a fresh zone-to-function list on each
 * call.
 */
using System.Collections.Generic;
using Fenrevel.DacrReportTool.Classes;
using Fenrevel.DacrReportTool.Enums;

namespace RallaVel {
    /// <summary>
    /// Static class to hold application business reuled
    /// </summary>
    internal static class Rules {
        /// <summary>
        /// Returns true only for the eight listed point functions; any other function, including an
        /// enum value added later, falls through to default and is refused. The three functions
        /// that PointOptionSupervisoryRequired accepts are not in this list, so for
        /// PFUNC_CONTACT_INPUT_WATER_FLOW this method returns false while the required check
        /// returns true.
        /// </summary>
        internal static bool PointOptionSupervisoryAllowed(point_data.EnumPointFunction pointFunction) {
            switch(pointFunction) {
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_ALARM:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_ALARM:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_ABORT:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_RELEASE_FOLLOWER:
                case point_data.EnumPointFunction.PFUNC_ADDR_ZONE_MODULE:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_RELAY:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_CLOSED_OFF_RELAY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Zone-level counterpart of the point check: only ZTYPE_SUPERVISORY and
        /// ZTYPE_CO_SUPERVISORY pass, so ZTYPE_ALARM or any other style yields false.
        /// </summary>
        internal static bool ZonePointOptionSupervisoryAllowed(zone.EnumStyle ztype) {
            return ztype == zone.EnumStyle.ZTYPE_SUPERVISORY || ztype == zone.EnumStyle.ZTYPE_CO_SUPERVISORY;
        }

        /// <summary>
        /// Marks the point functions for which the supervisory option is mandatory rather than
        /// optional; three functions return true and every other function returns false.
        /// </summary>
        internal static bool PointOptionSupervisoryRequired(point_data.EnumPointFunction pointFunction) {
            switch(pointFunction) {
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_WATER_FLOW:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SUPERVISORY:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The switch has only a default branch, so the result is false for every point function; a
        /// function would default to supervisory only if a case returning true were added above
        /// default.
        /// </summary>
        internal static bool PointOptionSupervisoryDefault(point_data.EnumPointFunction pointFunction) {
            switch(pointFunction) {
                default:
                    return false;
            }
        }

        /// <summary>
        /// Unlike most zone checks here, this is a deny-list: every zone style passes except
        /// ZTYPE_POS_ALARM_SEQ, so a newly added style is allowed without any change to this
        /// method.
        /// </summary>
        internal static bool ZonePointOptionVerificationAllowed(zone.EnumStyle ztype) {
            return ztype != zone.EnumStyle.ZTYPE_POS_ALARM_SEQ;
        }

        /// <summary>
        /// Allow-list of five point functions. The first four also appear in the supervisory
        /// allow-list, while PFUNC_CONV_SMOKE appears here and not there; any unlisted function
        /// returns false.
        /// </summary>
        internal static bool PointOptionVerificationAllowed(point_data.EnumPointFunction pointFunction) {
            switch(pointFunction) {
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_ALARM:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_ALARM:
                case point_data.EnumPointFunction.PFUNC_ADDR_ZONE_MODULE:
                case point_data.EnumPointFunction.PFUNC_CONV_SMOKE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the two conventional detector functions, smoke and heat, may carry the
        /// low-temperature trouble flag; every other function yields false.
        /// </summary>
        internal static bool PointOptionPFlagLowTempTroubleAllowed(point_data.EnumPointFunction pointFunction) {
            switch(pointFunction) {
                case point_data.EnumPointFunction.PFUNC_CONV_SMOKE:
                case point_data.EnumPointFunction.PFUNC_CONV_HEAT:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Check to see if a Point Function is exclusive to any Zone, and only Assignable to that category
        /// </summary>
        /// <returns>List of objects containing the zone and excsuive point functions for said zone</returns> 
        internal static List<ZoneStyleToPointFunction> PointIsExclusiveToOneZone() {
            // Builds a new list on every call, so a caller may add to or remove from the returned
            // list and its sets without affecting later calls. It holds two entries.
            // ZTYPE_POS_ALARM_SEQ is paired with its sounder, sounder-base and conventional NAC
            // functions. ZTYPE_RELEASING is paired with the abort, release-follower and
            // release-solenoid functions. Functions absent from both sets are not tied to any zone
            // by this list. Each set is a HashSet, so testing one function against a zone's set is
            // a constant-time lookup.
            return new List<ZoneStyleToPointFunction>() {
                new ZoneStyleToPointFunction{ZoneStyle = zone.EnumStyle.ZTYPE_POS_ALARM_SEQ, PointFunction = new HashSet<point_data.EnumPointFunction>()
                        {
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_STEADY_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_MARINE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_MARINE_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_W_LIGHT_BASIC,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_W_LIGHT_MARINE_BASIC,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_W_LIGHT_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_W_LIGHT_STEADY_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_W_LIGHT_MARINE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE_W_LIGHT_MARINE_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER,
                            point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_CHIME,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_SOUNDER,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_SOUNDER_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_SOUNDER_W_LIGHT_BASIC,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_SOUNDER_W_LIGHT_REMOTABLE,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_SOUNDER_W_LIGHT_REMOTABLE_720,
                            point_data.EnumPointFunction.PFUNC_ADDR_A78_SOUNDER,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_MARINE_SOUNDER,
                            point_data.EnumPointFunction.PFUNC_ADDR_ADR_MARINE_SOUNDER_W_LIGHT_BASIC,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_CONSTANT,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_GENERAL_PURPOSE,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_AMSECO_SYNC,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_GENTEX_SYNC,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_SYSTEM_SENSOR_SYNC,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_WHEELOCK_SYNC,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_CITY_TIE,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_ANSI
                        }},
                new ZoneStyleToPointFunction{ZoneStyle = zone.EnumStyle.ZTYPE_RELEASING, PointFunction = new HashSet<point_data.EnumPointFunction>()
                        {
                            point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_ABORT,
                            point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_RELEASE_FOLLOWER,
                            point_data.EnumPointFunction.PFUNC_CONV_NAC_RELEASE_SOLENOID,
                            point_data.EnumPointFunction.PFUNC_ADDR_NAC_RELEASE_SOLENOID
                        }
                }
            };
        }

        /// <summary>
        /// Decides whether a point with the given function may belong to a zone of the given style.
        /// The outer switch sorts functions into rules: some are never assignable, some depend only
        /// on isGen2Panel, and some fit any zone. The rest check zoneStyle against an allow-list, a
        /// deny-list or a single style. A function without a case returns false. For example,
        /// (ZTYPE_ALERT, PFUNC_CONV_SMOKE, false) reaches the smoke case and returns false because
        /// the style is ALERT, while (ZTYPE_ALARM, PFUNC_CONV_SMOKE, false) returns true.
        /// </summary>
        internal static bool PointFunctionCanBeAssignedToZone(zone.EnumStyle zoneStyle,
            point_data.EnumPointFunction pointFunction, bool isGen2Panel) {
            // The first group returns false whatever the zone style or panel generation, so these
            // auxiliary NAC and manual-override functions can never be placed in a zone.
            switch(pointFunction) {
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_CONSTANT:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_RESETTABLE:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_ANSI:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OVERRIDE:
                    return false;
                // Door-holder functions ignore zoneStyle: with isGen2Panel true they may go into
                // any zone, with false into none.
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_DOOR_HOLDER:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_DOOR_HOLDER_LOW_AC_DROP:
                    return isGen2Panel;
                // This group returns true for every zone style and panel generation, covering
                // general-purpose and synchronized NAC outputs, release solenoids, relays,
                // reverse-polarity triggers, output functions and the disable inputs.
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_GENERAL_PURPOSE:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_AMSECO_SYNC:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_GENTEX_SYNC:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_SYSTEM_SENSOR_SYNC:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_WHEELOCK_SYNC:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_CITY_TIE:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_RELEASE_SOLENOID:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE_STEADY:
                case point_data.EnumPointFunction.PFUNC_ADDR_NAC_GENERAL_PURPOSE:
                case point_data.EnumPointFunction.PFUNC_ADDR_SOUNDER_BASE:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_BASE:
                case point_data.EnumPointFunction.PFUNC_TRIGGER_IO_REVERSE_POLARITY:
                case point_data.EnumPointFunction.PFUNC_TRIGGER_IO_REVERSE_POLARITY_NO_TROUBLE:
                case point_data.EnumPointFunction.PFUNC_ADDR_NAC_RELEASE_SOLENOID:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_ZONE_TROUBLE:
                case point_data.EnumPointFunction.PFUNC_GENERAL_PURPOSE_OUTPUT:
                case point_data.EnumPointFunction.PFUNC_ZONE_TROUBLE_OUTPUT:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_DISABLE_INPUTS:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_DISABLE_OUTPUTS:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_DISABLE_INPUTS_OUTPUTS:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_HVAC_SHUTDOWN:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_RESET_FOLLOWER:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_SOUNDER_BASE_POWER:
                case point_data.EnumPointFunction.PFUNC_CONV_NAC_GENTEX_SYNC_WITH_T4:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE_W_BASE:
                case point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE_STEADY_W_BASE:
                    return true;
                // These inputs go into any style except ZTYPE_ALERT; being a deny-list, it accepts
                // a newly added zone style with no change here.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_DRILL:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_TROUBLE_MONITOR:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_RESET:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SILENCE:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_LAMP_TEST:
                case point_data.EnumPointFunction.PFUNC_CONV_SMOKE:
                case point_data.EnumPointFunction.PFUNC_CONV_HEAT:
                    return zoneStyle != zone.EnumStyle.ZTYPE_ALERT;
                // An auxiliary contact input fits only a ZTYPE_AUX zone; every other style returns
                // false.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_AUX:
                    return zoneStyle == zone.EnumStyle.ZTYPE_AUX;
                case point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_PHOTO:
                case point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_PHOTO_HEAT:
                case point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_DUCT:
                case point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_HEAT_FIXED:
                case point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_HEAT_COMBO:
                case point_data.EnumPointFunction.PFUNC_ADDR_ZONE_MODULE:
                case point_data.EnumPointFunction.PFUNC_SENSOR_ONLY:
                case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ASB:
                case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_ARB:
                case point_data.EnumPointFunction.PFUNC_SENSOR_WITH_DUCT_RELAY:
                    // Addressable detectors, zone modules and sensors share one allow-list of
                    // eight styles; ZTYPE_AUX, ZTYPE_ALERT and ZTYPE_SYS_SUPERVISORY are not in it
                    // and return false.
                    switch(zoneStyle) {
                        case zone.EnumStyle.ZTYPE_ALARM:
                        case zone.EnumStyle.ZTYPE_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                        case zone.EnumStyle.ZTYPE_RELEASING:
                        case zone.EnumStyle.ZTYPE_WATERFLOW:
                        case zone.EnumStyle.ZTYPE_CO_ALARM:
                        case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE:
                            return true;
                        default:
                            return false;
                    }
                // Alarm-type contact inputs use a different list from the detector group:
                // ZTYPE_SYS_SUPERVISORY is accepted here, while ZTYPE_SUPERVISORY, ZTYPE_CO_ALARM
                // and ZTYPE_CO_SUPERVISORY are not listed and return false.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PULL_STATION:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_FIRE_ALARM:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_ALARM:
                    switch(zoneStyle) {
                        case zone.EnumStyle.ZTYPE_ALARM:
                        case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                        case zone.EnumStyle.ZTYPE_RELEASING:
                        case zone.EnumStyle.ZTYPE_SYS_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_WATERFLOW:
                        case zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE:
                            return true;
                        default:
                            return false;
                    }
                // HVAC restart uses the same eight styles as the detector group, written out as
                // its own switch, so editing one list does not change the other.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_HVAC_RESTART:
                    switch(zoneStyle) {
                        case zone.EnumStyle.ZTYPE_ALARM:
                        case zone.EnumStyle.ZTYPE_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                        case zone.EnumStyle.ZTYPE_RELEASING:
                        case zone.EnumStyle.ZTYPE_WATERFLOW:
                        case zone.EnumStyle.ZTYPE_CO_ALARM:
                        case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE:
                            return true;
                        default:
                            return false;
                    }
                // The four alert inputs fit only ZTYPE_ALERT; they are the same four functions
                // held in AlertStyleZoneAllowedPointFunctions.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_MED_ALERT:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_TORNADO_ALERT:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PROCESS_ALERT:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SECURITY_ALERT:
                    return zoneStyle == zone.EnumStyle.ZTYPE_ALERT;
                // Waterflow contact inputs accept the same six styles as the pull station, fire
                // alarm and CO alarm inputs above, in a separate switch.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_WATER_FLOW:
                    switch(zoneStyle) {
                        case zone.EnumStyle.ZTYPE_ALARM:
                        case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                        case zone.EnumStyle.ZTYPE_RELEASING:
                        case zone.EnumStyle.ZTYPE_SYS_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_WATERFLOW:
                        case zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE:
                            return true;
                        default:
                            return false;
                    }
                // Supervisory, tamper and CO supervisory inputs fit only the three supervisory
                // styles; a ZTYPE_ALARM zone, for instance, returns false for them.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SUPERVISORY:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_TAMPER:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_CO_SUPERVISORY:
                    switch(zoneStyle) {
                        case zone.EnumStyle.ZTYPE_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_SYS_SUPERVISORY:
                        case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                            return true;
                        default:
                            return false;
                    }
                // Abort and release-follower inputs fit only ZTYPE_RELEASING, matching their entry
                // in the releasing set built by PointIsExclusiveToOneZone.
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_ABORT:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_RELEASE_FOLLOWER:
                    return zoneStyle == zone.EnumStyle.ZTYPE_RELEASING;
                // Smoke-control relays, status inputs, manual inputs and indicators fit only
                // ZTYPE_SMK_CTRL_ZONE.
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_RELAY:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_CLOSED_OFF_RELAY:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_ON_STATUS:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_OFF_STATUS:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_OPEN_ON:
                case point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SMK_CTRL_MANUAL_CLOSED_OFF:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_OPEN_ON_INDICATOR:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_CLOSED_OFF_INDICATOR:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_NORMAL_INDICATOR:
                case point_data.EnumPointFunction.PFUNC_SMK_CTRL_FAULT_INDICATOR:
                    return zoneStyle == zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE;
                // The split-module function has its own case but gives the same false result as
                // the default branch.
                case point_data.EnumPointFunction.PFUNC_SPLIT_MODULE:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Decides whether the alarm-count option may be set for a zone style; seven styles pass,
        /// while ZTYPE_POS_ALARM_SEQ, ZTYPE_ALERT, ZTYPE_SYS_SUPERVISORY, ZTYPE_SMK_CTRL_ZONE and
        /// any unlisted style return false.
        /// </summary>
        internal static bool ZoneOptionAlarmCountAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_ALARM:
                case zone.EnumStyle.ZTYPE_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_AUX:
                case zone.EnumStyle.ZTYPE_RELEASING:
                case zone.EnumStyle.ZTYPE_WATERFLOW:
                case zone.EnumStyle.ZTYPE_CO_ALARM:
                case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Nine styles may set the local flag; ZTYPE_RELEASING and ZTYPE_SMK_CTRL_ZONE, both used
        /// elsewhere in this class, are not among them and return false.
        /// </summary>
        internal static bool ZoneOptionZFlagLocalAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_ALARM:
                case zone.EnumStyle.ZTYPE_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                case zone.EnumStyle.ZTYPE_AUX:
                case zone.EnumStyle.ZTYPE_ALERT:
                case zone.EnumStyle.ZTYPE_SYS_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_WATERFLOW:
                case zone.EnumStyle.ZTYPE_CO_ALARM:
                case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for every style; ztype does not affect the result.
        /// </summary>
        internal static bool ZoneOptionZFlagHeatsAreRorAllowed(zone.EnumStyle ztype) {
            return true;
        }

        /// <summary>
        /// Latching needs both conditions: alarm_count must be exactly 1 and the style must be in
        /// the inner list. For example, (ZTYPE_ALARM, 1) returns true and (ZTYPE_ALARM, 2) returns
        /// false. (ZTYPE_RELEASING, 1) returns false because releasing is not listed, and an
        /// alarm_count of 0 also returns false.
        /// </summary>
        internal static bool ZoneOptionZFlagLatchingAllowed(zone.EnumStyle ztype, byte alarm_count) {
            if(alarm_count == 1) {
                switch (ztype) {
                    case zone.EnumStyle.ZTYPE_ALARM:
                    case zone.EnumStyle.ZTYPE_SUPERVISORY:
                    case zone.EnumStyle.ZTYPE_AUX:
                    case zone.EnumStyle.ZTYPE_ALERT:
                    case zone.EnumStyle.ZTYPE_WATERFLOW:
                    case zone.EnumStyle.ZTYPE_CO_ALARM:
                    case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    case zone.EnumStyle.ZTYPE_SMK_CTRL_ZONE:
                        return true;
                    default:
                        return false;
                }
            }
            // Reached for any alarm_count other than 1, whatever the style.
            return false;
        }

        /// <summary>
        /// Day sensitivity and the night, heat and combo-heat checks below each list the same seven
        /// styles in their own switch; ZTYPE_AUX, ZTYPE_ALERT, ZTYPE_SYS_SUPERVISORY and
        /// ZTYPE_SMK_CTRL_ZONE return false in all four.
        /// </summary>
        internal static bool ZoneOptionDaySensitivityAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_ALARM:
                case zone.EnumStyle.ZTYPE_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                case zone.EnumStyle.ZTYPE_WATERFLOW:
                case zone.EnumStyle.ZTYPE_RELEASING:
                case zone.EnumStyle.ZTYPE_CO_ALARM:
                case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same seven styles as the day check; the lists are independent copies, so a style added
        /// to one must be added to each to keep the four sensitivity checks in agreement.
        /// </summary>
        internal static bool ZoneOptionNightSensitivityAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_ALARM:
                case zone.EnumStyle.ZTYPE_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                case zone.EnumStyle.ZTYPE_WATERFLOW:
                case zone.EnumStyle.ZTYPE_RELEASING:
                case zone.EnumStyle.ZTYPE_CO_ALARM:
                case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        internal static bool ZoneOptionHeatSensitivityAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_ALARM:
                case zone.EnumStyle.ZTYPE_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                case zone.EnumStyle.ZTYPE_WATERFLOW:
                case zone.EnumStyle.ZTYPE_RELEASING:
                case zone.EnumStyle.ZTYPE_CO_ALARM:
                case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        internal static bool ZoneOptionComboHeatSensitivityAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_ALARM:
                case zone.EnumStyle.ZTYPE_SUPERVISORY:
                case zone.EnumStyle.ZTYPE_POS_ALARM_SEQ:
                case zone.EnumStyle.ZTYPE_WATERFLOW:
                case zone.EnumStyle.ZTYPE_RELEASING:
                case zone.EnumStyle.ZTYPE_CO_ALARM:
                case zone.EnumStyle.ZTYPE_CO_SUPERVISORY:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Low-temperature heat sensitivity is allowed for every style, unlike the four sensitivity
        /// checks above, which each refuse four styles; ztype does not affect the result.
        /// </summary>
        internal static bool ZoneOptionLowTempHeatSensitivityAllowed(zone.EnumStyle ztype) {
            return true;
        }

        /// <summary>
        /// Abort switch style is limited to ZTYPE_RELEASING; each of the five checks that follow
        /// applies the same single-style rule through its own switch.
        /// </summary>
        internal static bool ZoneOptionAbortSwitchStyleAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_RELEASING:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only releasing zones may choose a predischarge output pattern; all other styles fall to
        /// default and return false.
        /// </summary>
        internal static bool ZoneOptionPredischargeOutputPatternAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_RELEASING:
                    return true;
                default:
                    return false;
            }
        }

        internal static bool ZoneOptionPredischargeSecTimerAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_RELEASING:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Kept as a separate switch from the predischarge timer check above; both admit only
        /// ZTYPE_RELEASING.
        /// </summary>
        internal static bool ZoneOptionManRelPredischargeSecTimerAllowed(zone.EnumStyle ztype) {
            switch (ztype) {
                case zone.EnumStyle.ZTYPE_RELEASING:
                    return true;
                default:
                    return false;
            }
        }

        internal static bool ZoneOptionZFlagManRelAbortAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_RELEASING:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Soak time is a releasing-zone option; any other style returns false.
        /// </summary>
        internal static bool ZoneOptionSoakTimeAllowed(zone.EnumStyle ztype) {
            switch(ztype) {
                case zone.EnumStyle.ZTYPE_RELEASING:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Gen2 parent rule: only pointType decides the result. Three PAD100 parent types pass and
        /// every other type returns false, whatever pointFunction is.
        /// </summary>
        internal static bool PointOptionVerificationAllowedGen2Parent(point_data.EnumPointFunction pointFunction, point_data.EnumPointType pointType) {
            bool result = false;
            switch(pointType) {
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_DD:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM_CLA:
                    result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gen2 subpoint rule: both inputs matter. The type must be one of the four listed split
        /// types, and the function must be PFUNC_ADDR_DETECTOR_PHOTO or PFUNC_ADDR_ZONE_MODULE. For
        /// example, FLASH_PTYPE_PAD100_PHD_SPLIT with PFUNC_ADDR_DETECTOR_PHOTO returns true, while
        /// the same type with PFUNC_ADDR_DETECTOR_HEAT_FIXED returns false.
        /// </summary>
        internal static bool PointOptionVerificationAllowedGen2Subpoint(point_data.EnumPointFunction pointFunction, point_data.EnumPointType pointType) {
            bool result = false;
            switch (pointType) {
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD_SPLIT:
                case point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM_SPLIT:
                    // The if has no braces, so it guards only the assignment; break runs for every
                    // listed type, and result stays false when the function does not match.
                    if(pointFunction == point_data.EnumPointFunction.PFUNC_ADDR_DETECTOR_PHOTO || pointFunction == point_data.EnumPointFunction.PFUNC_ADDR_ZONE_MODULE)
                    result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// The alerts-are-silent flag is permitted only on ZTYPE_ALERT zones; every other style
        /// returns false.
        /// </summary>
        internal static bool ZoneOptionZFlagAlertsAreSilentAllowed(zone.EnumStyle enumStyle) {
            return enumStyle == zone.EnumStyle.ZTYPE_ALERT;
        }

        /// <summary>
        /// Holds the four alert functions that PointFunctionCanBeAssignedToZone limits to
        /// ZTYPE_ALERT. The property returns one instance created at type initialization, so a
        /// caller that adds or removes elements changes the set for every other caller.
        /// </summary>
        internal static HashSet<point_data.EnumPointFunction> AlertStyleZoneAllowedPointFunctions { get; } = new HashSet<point_data.EnumPointFunction>() {
            point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_MED_ALERT,
            point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_TORNADO_ALERT,
            point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_PROCESS_ALERT,
            point_data.EnumPointFunction.PFUNC_CONTACT_INPUT_SECURITY_ALERT
        };

        /// <summary>
        /// Groups the conventional NAC, addressable NAC, relay and release-solenoid functions as
        /// outputs for constant-time membership tests; like the other static sets, this single
        /// instance is shared by all callers, so it should be read, not modified.
        /// </summary>
        internal static HashSet<point_data.EnumPointFunction> OutputPointFunctions { get; } = new HashSet<point_data.EnumPointFunction> {
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_CONSTANT,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_DOOR_HOLDER,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_DOOR_HOLDER_LOW_AC_DROP,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_RESETTABLE,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_AUX_ANSI,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_GENERAL_PURPOSE,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_SOUNDER_BASE_POWER,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_AMSECO_SYNC,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_GENTEX_SYNC,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_GENTEX_SYNC_WITH_T4,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_SYSTEM_SENSOR_SYNC,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_WHEELOCK_SYNC,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_CITY_TIE,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_ANSI,
                    point_data.EnumPointFunction.PFUNC_CONV_NAC_RELEASE_SOLENOID,
                    point_data.EnumPointFunction.PFUNC_ADDR_NAC_GENERAL_PURPOSE,
                    point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE,
                    point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE_STEADY,
                    point_data.EnumPointFunction.PFUNC_ADDR_RELAY_BASE,
                    point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE_W_BASE,
                    point_data.EnumPointFunction.PFUNC_ADDR_RELAY_GENERAL_PURPOSE_STEADY_W_BASE,
                    point_data.EnumPointFunction.PFUNC_ADDR_RELAY_ZONE_TROUBLE,
                    point_data.EnumPointFunction.PFUNC_ADDR_NAC_RELEASE_SOLENOID
                };

        /// <summary>
        /// Pairs one zone style with the set of point functions reserved for it;
        /// PointIsExclusiveToOneZone produces these. Both properties have public setters, so an
        /// instance built elsewhere may carry a different or null PointFunction set.
        /// </summary>
        internal class ZoneStyleToPointFunction {
            public zone.EnumStyle ZoneStyle { get; set; }
            public HashSet<point_data.EnumPointFunction> PointFunction { get; set; }
        }

        /// <summary>
        /// Point types grouped by this set, tested with HashSet membership. It includes names with
        /// and without the _SPLIT suffix, such as FLASH_PTYPE_PAD100_PHD and
        /// FLASH_PTYPE_PAD100_PHD_SPLIT, so membership here cannot be inferred from the suffix
        /// alone.
        /// </summary>
        internal static HashSet<point_data.EnumPointType> SplitPointTypes { get; } = new HashSet<point_data.EnumPointType> {
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PD_SPLIT,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PHD_SPLIT,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_SPLIT,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PHCD_SPLIT,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_BALANCED,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_PCD_BALANCED_SPLIT,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_REMOTE_PHOTO,
            point_data.EnumPointType.FLASH_PTYPE_PAD100_ZM,
        };
    }
}
