/*
 * Supplies the display text for each point type as one static table from point_data.EnumPointType
 * values to readable names. Its 24 entries are built once, when the class is first used, and
 * callers read the table directly through TypeDict.
 */
using System;
using System.Collections.Generic;

namespace RallaVel
{
  class PointTypeToolTipLookup
  {
    /// <summary>
    /// Having only a getter stops the dictionary from being replaced, but its entries can still be
    /// changed. A duplicate key here would throw when the type initializes. Environment.NewLine
    /// puts the "Individually Mappable" note of those variants on a second line. Looking up a type
    /// with no entry makes the indexer throw KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public static Dictionary<point_data.EnumPointType, string> TypeDict { get; } = new Dictionary<point_data.EnumPointType, string>()
    {
      { point_data.EnumPointType.PDP_UNUSED_PT_TYPE,  "Unused" },
      { point_data.EnumPointType.PDP_PHOTO_DET_PT_TYPE,  "Photo Detector"},
      { point_data.EnumPointType.PDP_HEAT_DET_PT_TYPE,  "Heat Detector"},
      { point_data.EnumPointType.PDP_CO_DET_PT_TYPE,  "CO Detector"},
      { point_data.EnumPointType.PDP_PHOTO_HEAT_DET_PT_TYPE,  "Photo-Heat Detector"},
      { point_data.EnumPointType.PDP_PHOTO_HEAT_IND_DET_PT_TYPE,  "Photo-Heat Detector" + Environment.NewLine + "(Individually Mappable)"},
      { point_data.EnumPointType.PDP_PHOTO_CO_DET_PT_TYPE,  "Photo-CO Detector"},
      { point_data.EnumPointType.PDP_PHOTO_CO_IND_DET_PT_TYPE,  "Photo-CO Detector" + Environment.NewLine + "(Individually Mappable)"},
      { point_data.EnumPointType.PDP_PHOTO_HEAT_CO_DET_PT_TYPE,  "Photo-Heat-CO Detector"},
      { point_data.EnumPointType.PDP_PHOTO_HEAT_CO_IND_DET_PT_TYPE,  "Photo-Heat-CO Detector" + Environment.NewLine + "(Individually Mappable)"},
      { point_data.EnumPointType.PDP_DUCT_DET_PT_TYPE,  "Duct Detector"},
      { point_data.EnumPointType.PM_SINGLE_CLASS_B_IN_PT_TYPE,  "Single Class-B Contact Input"},
      { point_data.EnumPointType.PM_SINGLE_FORM_C_RELAY_OUT_PT_TYPE,  "Single Form-C Relay Output"},
      { point_data.EnumPointType.PM_SINGLE_NAC_OUT_PT_TYPE,  "Single NAC Output"},
      { point_data.EnumPointType.PM_TRTI_NAC_CLASS_B_IN_PT_TYPE,  "PAD100-TRTI Configured for Two Class-B Inputs"},
      { point_data.EnumPointType.PM_TRTI_NAC_CLASS_A_IN_PT_TYPE,  "PAD100-TRTI Configured for One Class-A Input"},
      { point_data.EnumPointType.PM_DIM_NAC_CLASS_B_IN_PT_TYPE,  "PAD100-DIM Configured for Two Class-B Inputs"},
      { point_data.EnumPointType.PM_DIM_NAC_CLASS_A_IN_PT_TYPE,  "PAD100-DIM Configured for One Class-A Input"},
      { point_data.EnumPointType.PM_CLASS_B_IN_FORM_C_RELAY_OUT_PT_TYPE,  "One Relay Output & One Contact Input"},
      { point_data.EnumPointType.PM_ZM_CLASS_B_IN_PT_TYPE,  "PAD100-ZM Configured for Two Class-B Zone Inputs" },
      { point_data.EnumPointType.PM_ZM_CLASS_A_IN_PT_TYPE,  "PAD100-ZM Configured for One Class-A Zone Input" },
      { point_data.EnumPointType.PM_LED_DRIVER_PT_TYPE,  "LED Indicator Module" },
      { point_data.EnumPointType.PM_LED_DRIVER_KEYSWITCH_PT_TYPE,  "LED Indicator Module w/ Keyswitch" },
      { point_data.EnumPointType.PM_SPEAKER_TWO_CHAN_PT_TYPE,  "Two Channel Speaker Module" }
    };
  }
}
