namespace Microsoft.Office.Core
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This enumeration is used to mock the with the earlier versions of Office.
    /// This was taken from the VSTO code.
    /// </summary>
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoControlType")]
    public enum MsoControlType
    {
        /// <summary>
        /// Values must equal the Office type library constants, because they are passed to Office
        /// as integers.
        /// </summary>
        msoControlCustom = 0,
        msoControlButton = 1,
        msoControlEdit = 2,
        msoControlDropdown = 3,
        msoControlComboBox = 4,
        msoControlButtonDropdown = 5,
        msoControlSplitDropdown = 6,
        msoControlOCXDropdown = 7,
        msoControlGenericDropdown = 8,
        msoControlGraphicDropdown = 9,
        /// <summary>
        /// Popup is the type used for CommandBarPopup menus that hold child controls.
        /// </summary>
        msoControlPopup = 10, // 0x0000000A
        msoControlGraphicPopup = 11, // 0x0000000B
        msoControlButtonPopup = 12, // 0x0000000C
        msoControlSplitButtonPopup = 13, // 0x0000000D
        msoControlSplitButtonMRUPopup = 14, // 0x0000000E
        msoControlLabel = 15, // 0x0000000F
        msoControlExpandingGrid = 16, // 0x00000010
        msoControlSplitExpandingGrid = 17, // 0x00000011
        msoControlGrid = 18, // 0x00000012
        msoControlGauge = 19, // 0x00000013
        msoControlGraphicCombo = 20, // 0x00000014
        msoControlPane = 21, // 0x00000015
        msoControlActiveX = 22, // 0x00000016
        msoControlSpinner = 23, // 0x00000017
        msoControlLabelEx = 24, // 0x00000018
        msoControlWorkPane = 25, // 0x00000019
        msoControlAutoCompleteCombo = 26, // 0x0000001A
    }
}
