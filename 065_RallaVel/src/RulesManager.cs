/*
 * Holds the allowed point functions for each kind of device and point as static lists built once
 * when the type initializes. Each list is made from five shared groups through Unused. The order
 * within a list follows the order of the groups passed in. Every property returns the same mutable
 * List instance on each access, so a change made through one caller is seen by all callers.
 */
using System.Collections.Generic;
using System.Linq;
using F = RallaVel.point_data.EnumPointFunction;

namespace RallaVel
{
    /// <summary>
    /// The point functions each kind of device point may take, from which PointFunctionLookup
    /// builds its name lists (it drops smoke or releasing functions where the panel has none).
    /// Each list starts with Unused. Inputs are contact inputs (and conventional detectors on
    /// detector circuits); outputs are conventional NAC or relay functions.
    /// </summary>
    internal static class RulesManager
    {
        /// <summary>
        /// Static field initializers run in textual order, so these arrays must stay above the
        /// properties that use them. If a property were moved above one of them, Unused would get a
        /// null group and SelectMany would throw during type initialization. Besides contact
        /// inputs, this group also holds the smoke control status and manual inputs.
        /// </summary>
        static readonly F[] ContactInputs =
        {
            F.PFUNC_CONTACT_INPUT_PULL_STATION, F.PFUNC_CONTACT_INPUT_WATER_FLOW, F.PFUNC_CONTACT_INPUT_SUPERVISORY,
            F.PFUNC_CONTACT_INPUT_TAMPER, F.PFUNC_CONTACT_INPUT_FIRE_DRILL, F.PFUNC_CONTACT_INPUT_TROUBLE_MONITOR,
            F.PFUNC_CONTACT_INPUT_AUX, F.PFUNC_CONTACT_INPUT_ABORT, F.PFUNC_CONTACT_INPUT_RELEASE_FOLLOWER,
            F.PFUNC_CONTACT_INPUT_RESET, F.PFUNC_CONTACT_INPUT_SILENCE, F.PFUNC_CONTACT_INPUT_FIRE_ALARM,
            F.PFUNC_CONTACT_INPUT_DISABLE_INPUTS, F.PFUNC_CONTACT_INPUT_DISABLE_OUTPUTS,
            F.PFUNC_CONTACT_INPUT_DISABLE_INPUTS_AND_OUTPUTS, F.PFUNC_CONTACT_INPUT_LAMP_TEST,
            F.PFUNC_CONTACT_INPUT_CO_ALARM, F.PFUNC_CONTACT_INPUT_CO_SUPERVISORY, F.PFUNC_CONTACT_INPUT_HVAC_RESTART,
            F.PFUNC_CONTACT_INPUT_MEDICAL_ALERT, F.PFUNC_CONTACT_INPUT_TORNADO_ALERT,
            F.PFUNC_CONTACT_INPUT_PROCESS_ALERT, F.PFUNC_CONTACT_INPUT_SECURITY_ALERT,
            F.PFUNC_SMOKE_CONTROL_OPEN_ON_STATUS_INPUT, F.PFUNC_SMOKE_CONTROL_CLOSED_OFF_STATUS_INPUT,
            F.PFUNC_SMOKE_CONTROL_MANUAL_OVERRIDE, F.PFUNC_SMOKE_CONTROL_MANUAL_OPEN_ON, F.PFUNC_SMOKE_CONTROL_MANUAL_CLOSED_OFF,
        };

        /// <summary>
        /// Where this group is used it is passed before ContactInputs, so smoke and heat come right
        /// after PFUNC_NC.
        /// </summary>
        static readonly F[] ConventionalDetectors = { F.PFUNC_CONVENTIONAL_SMOKE, F.PFUNC_CONVENTIONAL_HEAT };

        /// <summary>
        /// Besides the sync and auxiliary NAC functions, this group holds the release solenoid,
        /// sounder base power and reverse polarity triggers.
        /// </summary>
        static readonly F[] Nacs =
        {
            F.PFUNC_CONVENTIONAL_NAC_GP, F.PFUNC_CONVENTIONAL_NAC_AMSECO_SYNC, F.PFUNC_CONVENTIONAL_NAC_GENTEX_SYNC,
            F.PFUNC_CONVENTIONAL_NAC_GENTEX_SYNC_WITH_T4, F.PFUNC_CONVENTIONAL_NAC_SYSTEM_SENSOR_SYNC,
            F.PFUNC_CONVENTIONAL_NAC_WHEELOCK_SYNC, F.PFUNC_CONVENTIONAL_NAC_AUXILARY_CONSTANT,
            F.PFUNC_CONVENTIONAL_NAC_AUXILARY_RESETTABLE, F.PFUNC_CONVENTIONAL_NAC_AUXILARY_DOOR_HOLDER,
            F.PFUNC_CONVENTIONAL_NAC_AUXILARY_DOOR_HOLDER_LOW_AC_DROP, F.PFUNC_CONVENTIONAL_NAC_AUXILARY_ANSI,
            F.PFUNC_CONVENTIONAL_NAC_CITY_TIE, F.PFUNC_CONV_NAC_RELEASE_SOLENOID, F.PFUNC_CONV_NAC_SOUNDER_BASE_POWER,
            F.PFUNC_TRIGGER_REVERSE_POLARITY, F.PFUNC_TRIGGER_REVERSE_POLARITY_NO_TROUBLE,
        };

        /// <summary>
        /// Relays and Indicators both start with PFUNC_GENERAL_PURPOSE_OUTPUT. No list combines the
        /// two groups, so the function appears once in any list.
        /// </summary>
        static readonly F[] Relays =
        {
            F.PFUNC_GENERAL_PURPOSE_OUTPUT, F.PFUNC_ZONE_TROUBLE_OUTPUT, F.PFUNC_ADDR_RELAY_HVAC_SHUTDOWN,
            F.PFUNC_ADDR_RELAY_RESET_FOLLOWER, F.PFUNC_SMOKE_CONTROL_OPEN_ON_RELAY, F.PFUNC_SMOKE_CONTROL_CLOSED_OFF_RELAY,
        };

        static readonly F[] Indicators =
        {
            F.PFUNC_GENERAL_PURPOSE_OUTPUT, F.PFUNC_SMOKE_CONTROL_OPEN_ON_INDICTAOR, F.PFUNC_SMOKE_CONTROL_CLOSED_OFF_INDICATOR,
            F.PFUNC_SMOKE_CONTROL_NORMAL_INDICATOR, F.PFUNC_SMOKE_CONTROL_FAULT_INDICATOR,
        };

        /// <summary>
        /// Puts PFUNC_NC first, then each group's entries in the order given. For example,
        /// Unused(ConventionalDetectors, ContactInputs) yields PFUNC_NC, PFUNC_CONVENTIONAL_SMOKE,
        /// PFUNC_CONVENTIONAL_HEAT, then the contact inputs. With no groups the list holds only
        /// PFUNC_NC. Each call builds a new list.
        /// </summary>
        static List<F> Unused(params F[][] groups) => new[] { F.PFUNC_NC }.Concat(groups.SelectMany(g => g)).ToList();

        public static List<F> PointFunctionPLinkPwrSupplyDevType { get; } = Unused(Nacs);
        public static List<F> PointFunctionPLinkPwrSupplyDevTypeGen1 { get; } = Unused(Nacs);
        public static List<F> PointFunctionPLinkPwrSupplyDevType4064 { get; } = Unused(Nacs);
        /// <summary>
        /// Inputs come first and NACs follow them, so one point can be set either way.
        /// </summary>
        public static List<F> PointFunctionPLinkPwrSupplyDevTypeIoPoint1Number { get; } = Unused(ContactInputs, Nacs);
        public static List<F> PointFunctionPLinkPwrSupplyDevTypeIoPoint1NumberGen1 { get; } = Unused(ContactInputs, Nacs);
        public static List<F> PointFunctionPLinkSlcLoopDevType { get; } = Unused(Nacs);
        public static List<F> PointFunctionPLinkSlcLoopDevTypeGen1 { get; } = Unused(Nacs);
        public static List<F> PointFunctionPLinkPsn1000PowerSupplyDevTypeInput1Number { get; } = Unused(ContactInputs);
        public static List<F> PointFunctionPLinkPsn1000PowerSupplyDevTypeInputPoint1NumberGen1 { get; } = Unused(ContactInputs);
        public static List<F> PointFunctionPLinkPsn1000PowerSupplyDevTypeInputPoint1Number4064 { get; } = Unused(ContactInputs);
        /// <summary>
        /// Detector and contact input functions only; no NAC or relay function is offered here.
        /// </summary>
        public static List<F> PointFuctionPfc4064ConvDevTypePoint1And4Number { get; } = Unused(ConventionalDetectors, ContactInputs);
        public static List<F> PointFunctionPfc4064ConvDevTypePoint5Number { get; } = Unused(Nacs);
        public static List<F> PointFunctionsPLinkConvIdc6DevType { get; } = Unused(ConventionalDetectors, ContactInputs);
        public static List<F> PointFunctionPLinkConvIdc6DevTypeIpa { get; } = Unused(ConventionalDetectors, ContactInputs);
        public static List<F> PointFunctionPLinkConvIdc6DevType4064 { get; } = Unused(ConventionalDetectors, ContactInputs);
        /// <summary>
        /// Indicator functions, including the smoke control open, closed, normal and fault
        /// indicators.
        /// </summary>
        public static List<F> PointFunctionPLinkDrv50DevTypeAndOthers { get; } = Unused(Indicators);
        public static List<F> PointFunctionPLinkRly5DevType { get; } = Unused(Relays);
        public static List<F> PointFunctionsPLinkLed16DrvTypeAlarmAndSupervisory { get; } = Unused(Indicators);
        /// <summary>
        /// Offers only PFUNC_NC and the zone trouble output.
        /// </summary>
        public static List<F> PointFunctionsPLinkLed16DevTypeTrouble { get; } = Unused(new[] { F.PFUNC_ZONE_TROUBLE_OUTPUT });
        public static List<F> PointFunctionPfc6006SmpDevTypePoint1Number { get; } = Unused(ConventionalDetectors, ContactInputs);
        public static List<F> PointFunctionPfc6006SmpDevTypePoint2Number { get; } = Unused(ContactInputs);
        public static List<F> PointFunctionPfc6006SmpDevTypePoint3And8Number { get; } = Unused(Nacs);
    }
}
