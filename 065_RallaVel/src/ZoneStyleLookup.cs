/*
 * Maps each zone.EnumStyle value to its display label in two static sets shared by every caller.
 * One set covers 15 styles; the other has 13 and leaves out ZTYPE_RELEASING and
 * ZTYPE_SMOKE_CONTROL.
 */
using System.Collections.Generic;


namespace RallaVel;

class ZoneStyleLookup
{
    /// <summary>
    /// Indexing with a style that has no entry throws KeyNotFoundException. The dictionary is
    /// mutable, so any entry added or removed is seen by every caller.
    /// </summary>
    public static Dictionary<zone.EnumStyle, string> StyleCollection { get; } = new()
    {
        { zone.EnumStyle.ZTYPE_ALARM, "Alarm" },
        { zone.EnumStyle.ZTYPE_SUPERVISORY, "Supervisory" },
        { zone.EnumStyle.ZTYPE_CO_ALARM, "Pos Alarm Seq" },
        { zone.EnumStyle.ZTYPE_AUX, "Aux" },
        { zone.EnumStyle.ZTYPE_RELEASING, "Releasing" },
        { zone.EnumStyle.ZTYPE_DRILL, "Fire Drill" },
        { zone.EnumStyle.ZTYPE_SYSTEM_ALARM, "Sys Alarm" },
        { zone.EnumStyle.ZTYPE_SYSTEM_SUPERVISORY, "Sys Superv." },
        { zone.EnumStyle.ZTYPE_SYSTEM_FALUT, "Sys Trouble" },
        { zone.EnumStyle.ZTYPE_MANUAL_ALARM, "Manual Alarm Signal" },
        { zone.EnumStyle.ZTYPE_ALERT, "Alert" },
        { zone.EnumStyle.ZTYPE_WATERFLOW, "Waterflow" },
        { zone.EnumStyle.ZTYPE_CO_ALARM_ONLY, "CO Alarm" },
        { zone.EnumStyle.ZTYPE_CO_SUPERVISORY, "CO Superv." },
        { zone.EnumStyle.ZTYPE_SMOKE_CONTROL, "Smoke Control" },
    };
}

class ZoneStyleLookupNoReleasing
{
    /// <summary>
    /// Gives the same labels as ZoneStyleLookup for the 13 styles it keeps. Indexing it with either
    /// omitted style throws, while TryGetValue returns false.
    /// </summary>
    public static Dictionary<zone.EnumStyle, string> StyleCollection { get; } = new()
    {
        { zone.EnumStyle.ZTYPE_ALARM, "Alarm" },
        { zone.EnumStyle.ZTYPE_SUPERVISORY, "Supervisory" },
        { zone.EnumStyle.ZTYPE_CO_ALARM, "Pos Alarm Seq" },
        { zone.EnumStyle.ZTYPE_AUX, "Aux" },
        { zone.EnumStyle.ZTYPE_DRILL, "Fire Drill" },
        { zone.EnumStyle.ZTYPE_SYSTEM_ALARM, "Sys Alarm" },
        { zone.EnumStyle.ZTYPE_SYSTEM_SUPERVISORY, "Sys Superv." },
        { zone.EnumStyle.ZTYPE_SYSTEM_FALUT, "Sys Trouble" },
        { zone.EnumStyle.ZTYPE_MANUAL_ALARM, "Manual Alarm Signal" },
        { zone.EnumStyle.ZTYPE_ALERT, "Alert" },
        { zone.EnumStyle.ZTYPE_WATERFLOW, "Waterflow" },
        { zone.EnumStyle.ZTYPE_CO_ALARM_ONLY, "CO Alarm" },
        { zone.EnumStyle.ZTYPE_CO_SUPERVISORY, "CO Superv." }
    };
}
