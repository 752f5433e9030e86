/*
 * Maps identifiers and numeric codes to display text. Descriptions and Lookup turn keys into
 * spaced labels. TypeName and TypeDescription choose a row from one of two positional tables,
 * _ptypes or _functions, depending on the function code; they return column 0 for the short name
 * and column 1 for the description. ZoneName maps zone type codes through a dictionary. All tables
 * are filled at construction, and no method here modifies them, although Descriptions is a
 * writable internal field.
 */
using System.Collections.Generic;

namespace Fenrevel.DacrReport
{
    internal class StringCache
    {
        /// <summary>
        /// Uses the default case-sensitive string comparer, so keys must match exactly: "FireDrill"
        /// finds "Fire Drill", but "firedrill" does not. A duplicate key in this initializer would
        /// throw when the class is constructed, because each entry is added with Add.
        /// </summary>
        internal Dictionary<string, string> Descriptions = new Dictionary<string, string>
        {
            {"4x20Keypad", "4x20 Keypad"},
            {"AlarmLedZone", "Alarm Led Zone"},
            {"CA6075", "CA-6075"},
            {"CA6500", "CA-6500"},
            {"DactCom", "Dact Com"},
            {"DactCommunicationsFail", "Dact Communications Fail"},
            {"DactLine", "Dact Line"},
            {"DactPrimaryTargetTroubleAccount", "Dact Primary Target Trouble Account"},
            {"DactSecondaryTargetTroubleAccount", "Dact Secondary Target Trouble Account"},
            {"DateChanged", "Date Changed"},
            {"Drv50", "DRV-50"},
            {"Fcb1000", "FCB-1000"},
            {"Fib1000", "FIB-1000"},
            {"FireDrill", "Fire Drill"},
            {"FireDrillBegin", "Fire Drill Begin"},
            {"FireDrillEnd", "Fire Drill End"},
            {"GeneralPurposeOutput", "General Purpose Output"},
            {"IPPrimaryTargetTroubleAccount", "IP Primary Target Trouble Account"},
            {"IPReportingEthernetTrouble", "IP Reporting Ethernet Trouble"},
            {"IPSecondaryTargetTroubleAccount", "IP Secondary Target Trouble Account"},
            {"Idc6", "IDC-6"},
            {"Led16", "LED-16"},
            {"LocalProgramSuccessful", "Local Program Successful"},
            {"MC1000Client", "MC-1000 Client"},
            {"MC1000Host", "MC-1000 Host"},
            {"Nce", "NCE"},
            {"PanelTrouble", "Panel Trouble"},
            {"PanelRevisionTrouble", "Panel Revision Trouble"},
            {"NetworkTrouble", "Network Trouble"},
            {"ReportingPanelTrouble", "Reporting Panel Trouble"},
            {"Ncf", "NCF"},
            {"PCConnectSupervisionTrouble", "PC Connect Supervision Trouble"},
            {"Pad100Slce", "Pad 100 SLCE"},            
            {"PeriodicTestNormal", "Periodic Test Normal"},
            {"PeriodicTestOffNormal", "Periodic Test Off Normal"},
            {"Psn1000", "PSN-1000"},
            {"RA6075", "RA-6075"},
            {"RA6500", "RA-6500"},
            {"RemoteProgramFailed", "Remote Program Failed"},
            {"RemoteProgramSuccessful", "Remote Program Successful"},
            {"Rly5", "RLY-5"},
            {"SLCE-127", "SLCE-127"},
            {"Spg1000", "SPG-1000"},
            {"Spg1000PrinterOffLine", "SPG-1000 Printer OffLine"},
            {"Spg1000PrinterOutOfPaper", "SPG-1000 Printer Out Of Paper"},
            {"SupvLedZone", "Supv Led Zone"},
            {"SystemAlarm", "System Alarm"},
            {"SystemManualTest", "System Manual Test"},
            {"SystemPowerUp", "System Power Up"},
            {"SystemReset", "System Reset"},
            {"SystemSupervisory", "System Supervisory"},
            {"SystemTrouble", "System Trouble"},
            {"TimeChanged", "Time Changed"},
            {"TrblLedZone", "Trbl Led Zone"},
            {"UD1000", "UD-1000"},
            {"UD2000", "UD-2000"},
            {"Zone", "Zone"},
            {"ZoneTroubleOutput", "Zone Trouble Output"}
        };

        /// <summary>
        /// Indexed directly by type code 0x00 to 0x1a, 27 rows, so a row's position is its code and
        /// inserting or removing a row shifts every later code. Column 0 is the name and column 1
        /// the description. The bound type &lt; 0x1b in TypeName and TypeDescription has to match
        /// this row count.
        /// </summary>
        private readonly string[][] _ptypes =
        {
            new[] {"Unused", "Unused"},                         // 00 ..
            new[] {"PAD-PD", "Detector Smoke Photo"},            // 01 ..
            new[] {"PAD-HD", "Detector Heat"},                  // 02 ..
            new[] {"PAD-CD", "Detector CO"},                    // 03 ..
            new[] {"PAD-PHD", "Detector Photo Heat"},            // 04 ..
            new[] {"PAD-PHD (Split)", "Detector Photo Heat"},            // 05 ..
            new[] {"N/A", "N/A"},                               // 06 ..
            new[] {"N/A", "N/A"},                               // 07 ..
            new[] {"N/A", "N/A"},                               // 08 ..
            new[] {"N/A", "N/A"},                               // 09 ..
            new[] {"PAD-DD", "Detector Duct"},                  // 0a ..
            new[] {"PAD100-SIM/MIM", "Input Module"},          // 0b ..
            new[] {"PAD100-RM", "Releasing Module"},            // 0c ..
            new[] {"PAD100-NAC", "Notification Appliance Circuit"},            // 0d ..
            new[] {"PAD100-TRTI", "PAD100-TRTI"},        // 0e ..
            new[] {"PAD100-TRTI CL-A", "PAD100-TRTI CL-A"},        // 0f ..
            new[] {"PAD100-DIM", "Dual Input Monitor Module"},               // 10 ..
            new[] {"PAD100-DIM CL-A", "Dual Input Monitor Module"},               // 11 ..
            new[] {"PAD100-OROI", "PAD100-OROI"},                               // 12 ..
            new[] {"PAD100-ZM", "Zone Module Input"},                 // 13 ..
            new[] {"PAD100-ZM CL-A", "Zone Module Input"},                 // 14 ..
            new[] {"PAD100-LED", "PAD100-LED"},                       // 15 ..
            new[] {"PAD100-LEDK", "PAD100-LEDK"},                     // 16 ..
            new[] {"PAD100-SM", "PAD100-SM"},                     // 17 ..
            new[] {"N/A", "N/A"},                               // 18 ..
            new[] {"N/A", "N/A"},                               // 19 ..
            new[] {"N/A", "N/A"},                               // 1a ..
        };

        /// <summary>
        /// Indexed directly by function code, with 70 rows for codes 0 to 69. The trailing comments
        /// stop at 0x1f; after that, "Trigger IO Reverse Polarity" is 0x20 (32) and "Smoke Control
        /// - Fault Indicator" is 69. The check function &lt; 70 in both methods has to match the
        /// row count, so new rows go at the end. Unlike _ptypes, an "N/A" row here is returned
        /// exactly as stored.
        /// </summary>
        private readonly string[][] _functions =
        {
            new[] {"N/A", "N/A"},                   // 00 ..
            new[] {"Conv NAC General Purpose", "Notification Applicance Circuit"},                 // 01: Conv NAC Conventional 
            new[] {"Conv NAC AMSECO Sync", "Notification Applicance Circuit"},                                 // 02: Conv NAC Amseco Pyra-Comm Sync
            new[] {"Conv NAC Gentex Sync", "Notification Applicance Circuit"},                               // 03: Conv NAC Gentex Sync
            new[] {"Conv NAC System Sensor Sync", "Notification Applicance Circuit"},                               // 04: Conv NAC System Sensor Sync
            new[] {"Conv NAC Wheelock Sync", "Notification Applicance Circuit"},                                 // 05: Conv NAC Wheelock Sync
            new[] {"Conv NAC Aux Constant", "Notification Applicance Circuit"},                            // 06: Conv NAC Aux Constant
            new[] {"Conv NAC Aux Resettable", "Notification Applicance Circuit"},                             // 07: Conv NAC Aux Resettable
            new[] {"Conv NAC Aux Door Holder", "Conv NAC Aux Door Holder"},              // 08: Conv NAC Aux Door Holder
            new[] {"Conv NAC Aux Door Holder Low AC Drop", "Conv NAC Aux Door Holder Low AC Drop"},       // 09: Conv NAC Aux Door Holder Low AC Drop
            new[] {"Conv NAC Aux ANSI", "Notification Applicance Circuit"},                            // 0a: Conv NAC ANSI M\W\H
            new[] {"Conv NAC City Tie", "Notification Applicance Circuit"},                            // 0b: Conv NAC City Tie
            new[] {"Conv NAC Release Solenoid", "Notification Applicance Circuit"},                            // 0c: Conv NAC Release Solenoid
            new[] {"Addr Detector Photo", "Detector Smoke Photo"},                    // 0d: Addr Detector Photo
            new[] {"Addr Detector Photo Heat", "Detector Photo Heat"},                    // 0e: Addr Detector Photo Heat
            new[] {"Addr Detector Duct", "Detector Duct"},                    // 0f: Addr Detector Duct
            new[] {"Addr Detector Heat Fixed", "Detector Heat"},                    // 10: Addr Detector Heat Fixed
            new[] {"Addr Detector Heat Combo", "Detector Heat"},                    // 11: Addr Detector Heat Combo
            new[] {"Contact Input Pull Station", "Pull Station"},               // 12: Contact Input Pull Station
            new[] {"Contact Input Water Flow", "Water Flow"},                    // 13: Contact Input Water Flow
            new[] {"Contact Input Supervisory", "Input Supervisory"},               // 14: Contact Input Supervisory
            new[] {"Contact Input Tamper", "Input Tamper"},                     // 15: Contact Input Tamper
            new[] {"Contact Input Fire Drill", "Input Fire Drill"},                 // 16: Contact Input Fire Drill
            new[] {"Contact Input Trouble Monitor", "Input Trouble"},           // 17: Contact Input Trouble Monitor
            new[] {"Contact Input Aux", "Input Aux"},                        // 18: Contact Input Aux
            new[] {"Contact Input Abort", "Input Abort"},                      // 19: Contact Input Abort
            new[] {"Contact Input Release Follower", "Input Release Follower"},             // 1a: Contact Input Release Follower
            new[] {"Addr Relay General Purpose", "Relay General Purpose"},             // 1b: Addr Relay General Purpose
            new[] {"Addr NAC General Purpose", "Addr NAC General Purpose"},             // 1c: Addr NAC General Purpose
            new[] {"Addr Zone Module", "Zone Input Module"},                      // 1d: Addr Zone Module
            new[] {"Addr Sounder Base", "Sounder"},                        // 1e: Addr Sounder Base
            new[] {"Addr Relay Base", "Relay Output"},                          // 1f: Addr Relay Base
            new[] {"Trigger IO Reverse Polarity", "Trigger IO Reverse Polarity"},
            new[] {"Trigger IO Reverse Polarity No Trouble", "Trigger IO Reverse Polarity No Trouble"},
            new[] {"Contact Input Reset", "Input Reset"},
            new[] {"Contact Input Silence", "Input Silence"},
            new[] {"Addr NAC Release Solenoid", "Addr NAC Release Solenoid"},
            new[] {"Addr Relay Zone Trouble", "Input Zone Trouble"},
            new[] {"General Purpose Output", "Output General Purpose"},
            new[] {"Zone Trouble Output", "Output Zone Trouble"},
            new[] {"Contact Input Fire Alarm", "Fire Alarm Input"},
            new[] {"Contact Input Disable Inputs", "Contact Input Disable Inputs"},
            new[] {"Contact Input Disable Outputs", "Contact Input Disable Outputs"},
            new[] {"Contact Input Disable Inputs and Outputs", "Contact Input Disable Inputs and Outputs"},
            new[] {"Contact Input Lamp Test", "Contact Input Lamp Test"},
            new[] {"Conventional Smoke", "Detector Conventional Smoke"},
            new[] {"Conventional Heat", "Detector Conventional Heat"},
            new[] {"Contact Input CO Alarm", "CO Alarm Input"},
            new[] {"Contact Input CO Supervisory", "CO Supervisory Input"},
            new[] {"Contact Input HVAC Restart", "Contact Input HVAC Restart"},
            new[] {"Addr Relay HVAC Shutdown", "HVAC Shutdown Relay Output"},
            new[] {"Addr Relay Reset Follower", "Addr Relay Reset Follower"},
            new[] {"Contact Input Medical Alert", "Input Medical Alert"},
            new[] {"Contact Input Tornado Alert", "Input Tornado Alert"},
            new[] {"Contact Input Process Alert", "Input Process Alert"},
            new[] {"Contact Input Security Alert", "Input Security Alert"},
            new[] {"Conv NAC Sounder Base Power", "Conv NAC Sounder Base Power"},
            new[] {"Conv NAC Gentex Sync with T4", "Conv NAC Gentex Sync with T4"},
            new[] {"Programmable Relay", "Output Relay"},
            new[] {"Smoke Control - Open/On Relay", "Smoke Control - Open/On Relay"},
            new[] {"Smoke Control - Closed/Off Relay", "Smoke Control - Closed/Off Relay"},
            new[] {"Smoke Control - Open/On Status Input", "Smoke Control - Open/On Status Input"},
            new[] {"Smoke Control - Closed/Off Status Input", "Smoke Control - Closed/Off Status Input"},
            new[] {"Smoke Control - Manual Override", "Smoke Control - Manual Override"},
            new[] {"Smoke Control - Manual Open/On", "Smoke Control - Manual Open/On"},
            new[] {"Smoke Control - Manual Closed/Off", "Smoke Control - Manual Closed/Off"},
            new[] {"Smoke Control - Open/On Indicator", "Smoke Control - Open/On Indicator"},
            new[] {"Smoke Control - Closed/Off Indicator", "Smoke Control - Closed/Off Indicator"},
            new[] {"Smoke Control - Normal Indicator", "Smoke Control - Normal Indicator"},
            new[] {"Smoke Control - Fault Indicator", "Smoke Control - Fault Indicator"},
        };

        /// <summary>
        /// Keyed by zone type code. The keys are sparse, with no 0x0a, 0x0b or 0x10 to 0xf9, and
        /// are listed out of numeric order, which a dictionary ignores. A duplicate key would throw
        /// at construction.
        /// </summary>
        private readonly Dictionary<int, string> _zoneNames = new Dictionary<int, string>
        {
            {0x01, "Alarm"},
            {0x02, "Supervisory"},
            {0x03, "Pos Alarm Seq"},
            {0x04, "Aux"},
            {0x05, "Releasing"},
            {0x06, "Fire Drill"},
            {0x0c, "Waterflow"},
            {0x07, "Sys Alarm"},
            {0x08, "Sys Superv."},
            {0x09, "Sys Trouble"},
            {0x0d, "CO Alarm"},
            {0x0e, "CO Supervisory"},
            {0x0f, "Smoke Control"},
            {0xfa, "Medical Alert"},
            {0xfb, "Tornado Alert"},
            {0xfc, "Process Alert"},
            {0xfd, "Security Alert"},
        };

        /// <summary>
        /// Throws KeyNotFoundException for a name that is not a key in Descriptions. For example,
        /// "SLCE127" fails because only "SLCE-127" is present.
        /// </summary>
        public string Lookup(string name)
        {
            return Descriptions[name];
        }

        /// <summary>
        /// A function of 100 or more with a type below 0x1b reads _ptypes[type]. Otherwise a
        /// function below 70 reads _functions[function], and anything else gives "???". Examples:
        /// (0x0b, 100) gives "PAD100-SIM/MIM", (0x07, 100) gives an empty string, (5, 0x13) gives
        /// "Contact Input Water Flow", and both (0x1b, 100) and (0, 80) give "???". Callers must
        /// pass non-negative codes, because a negative value indexes an array and throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string TypeName(int type, int function)
        {
            if (function >= 100 && type < 0x1b)
            {
                // String != compares values, so every "N/A" row matches, while row 0 "Unused"
                // passes through unchanged.
                if (_ptypes[type][0] != "N/A")
                    return _ptypes[type][0];

                // The reserved rows 0x06 to 0x09 and 0x18 to 0x1a produce an empty string rather
                // than "N/A".
                return string.Empty;
            }

            // Below 100 the type is ignored: (0x02, 0x10) gives "Addr Detector Heat Fixed", not
            // the _ptypes row for 0x02.
            if (function < 70)
                return _functions[function][0];

            // Reached when the function is 70 to 99, or when it is 100 or more with a type of 0x1b
            // or above.
            return "???";
        }

        /// <summary>
        /// Follows the same branches as TypeName but reads column 1, so any change to the bounds or
        /// tables has to be made in both methods. Examples: (0x0b, 120) gives "Input Module", (0,
        /// 0x1e) gives "Sounder", and (0, 75) gives "???".
        /// </summary>
        public string TypeDescription(int type, int function)
        {
            if (function >= 100 && type < 0x1b)
            {
                if (_ptypes[type][1] != "N/A")
                    return _ptypes[type][1];

                return string.Empty;
            }

            // Function 0 returns "N/A" here, because this branch does no "N/A" check.
            if (function < 70)
                return _functions[function][1];

            return "???";
        }

        /// <summary>
        /// An unknown code gives "???" instead of throwing, unlike Lookup. For example, 0x0c gives
        /// "Waterflow", 0xfa gives "Medical Alert", and 0x0a gives "???".
        /// </summary>
        public string ZoneName(int type)
        {
            if (_zoneNames.ContainsKey(type))
                return _zoneNames[type];

            return "???";
        }
    }
}
