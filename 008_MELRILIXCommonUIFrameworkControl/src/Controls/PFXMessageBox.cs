/*
 * Shows message boxes by kind through PFXMessageBoxN. Each short Show overload fills in the
 * missing title, detail, image, showCancel or default position and forwards to the seven-argument
 * Show. That Show picks the button set with ButtonsOf, joins message and detail, and maps a
 * 0-based default position through ButtonOrder. ImageOf supplies the image where none is given.
 * ShowCustomMessageBox uses the same ButtonOrder table with 1-based positions, and
 * PFXMessageBoxCustomButtons only carries a caption and two flags.
 */
using System;
using System.Collections.Generic;

namespace MELRILIX.CommonUIFramework.Controls
{
    /// <summary>
    /// One button in a message box with custom buttons (PFXMessageBoxN.Show).
    /// </summary>
    public class PFXMessageBoxCustomButtons
    {
        /// <summary>
        /// A button is neither default nor cancel unless the caller says so, and both flags can be
        /// set at once.
        /// </summary>
        public PFXMessageBoxCustomButtons(string caption, bool isDefault = false, bool isCancel = false)
        {
            Caption = caption;
            IsDefault = isDefault;
            IsCancel = isCancel;
        }

        public string Caption { get; set; }

        public bool IsDefault { get; set; }

        public bool IsCancel { get; set; }
    }

    /// <summary>
    /// Message boxes by kind: the kind gives the buttons and, unless one is given, the image; a
    /// detail text follows the message after a blank line. showCancel adds a Cancel button, and
    /// defaultButton is the position (from 0) of the default button, or -1 for the usual one.
    /// </summary>
    public static partial class PFXMessageBox
    {
        /// <summary>
        /// Lists, for each button set, its buttons in position order, so an index into the array is
        /// a default-button position; e.g. YesNoCancel with position 1 gives No. Every set that
        /// ButtonsOf can return is a key here, so the lookup in Show does not throw.
        /// </summary>
        private static readonly Dictionary<PFXMessageBoxButtons, PFXMessageBoxDefaultButton[]> ButtonOrder = new Dictionary<PFXMessageBoxButtons, PFXMessageBoxDefaultButton[]>
        {
            { PFXMessageBoxButtons.OK, new[] { PFXMessageBoxDefaultButton.OK } },
            { PFXMessageBoxButtons.OKCancel, new[] { PFXMessageBoxDefaultButton.OK, PFXMessageBoxDefaultButton.Cancel } },
            { PFXMessageBoxButtons.YesNo, new[] { PFXMessageBoxDefaultButton.Yes, PFXMessageBoxDefaultButton.No } },
            { PFXMessageBoxButtons.YesNoCancel, new[] { PFXMessageBoxDefaultButton.Yes, PFXMessageBoxDefaultButton.No, PFXMessageBoxDefaultButton.Cancel } },
            { PFXMessageBoxButtons.SaveDontSave, new[] { PFXMessageBoxDefaultButton.Save, PFXMessageBoxDefaultButton.DontSave } },
            { PFXMessageBoxButtons.SaveDontSaveCancel, new[] { PFXMessageBoxDefaultButton.Save, PFXMessageBoxDefaultButton.DontSave, PFXMessageBoxDefaultButton.Cancel } },
            { PFXMessageBoxButtons.DeleteDontDelete, new[] { PFXMessageBoxDefaultButton.Delete, PFXMessageBoxDefaultButton.DontDelete } },
            { PFXMessageBoxButtons.DeleteDontDeleteCancel, new[] { PFXMessageBoxDefaultButton.Delete, PFXMessageBoxDefaultButton.DontDelete, PFXMessageBoxDefaultButton.Cancel } },
            { PFXMessageBoxButtons.RemoveDontRemove, new[] { PFXMessageBoxDefaultButton.Remove, PFXMessageBoxDefaultButton.DontRemove } },
            { PFXMessageBoxButtons.RemoveDontRemoveCancel, new[] { PFXMessageBoxDefaultButton.Remove, PFXMessageBoxDefaultButton.DontRemove, PFXMessageBoxDefaultButton.Cancel } },
        };

        public static PFXMessageBoxResult Show(string message, PFXMessageBoxType type)
        {
            // No title, no detail and the kind's own image.
            return Show(type, string.Empty, message, null, ImageOf(type), false, -1);
        }

        public static PFXMessageBoxResult Show(PFXMessageBoxType type, string title, string message, bool showCancel)
        {
            return Show(type, title, message, null, ImageOf(type), showCancel, -1);
        }

        public static PFXMessageBoxResult Show(PFXMessageBoxType type, string title, string message, string detail)
        {
            return Show(type, title, message, detail, ImageOf(type), false, -1);
        }

        public static PFXMessageBoxResult Show(PFXMessageBoxType type, string title, string message, string detail, PFXMessageBoxImage image)
        {
            return Show(type, title, message, detail, image, false, -1);
        }

        /// <summary>
        /// Same as the overload above but with showCancel added; here the image comes after
        /// showCancel, while in the full overload it comes before it.
        /// </summary>
        public static PFXMessageBoxResult Show(PFXMessageBoxType type, string title, string message, string detail, bool showCancel, PFXMessageBoxImage image)
        {
            return Show(type, title, message, detail, image, showCancel, -1);
        }

        public static PFXMessageBoxResult Show(PFXMessageBoxType type, string title, string message, string detail, PFXMessageBoxImage image, bool showCancel, int defaultButton)
        {
            PFXMessageBoxButtons buttons = ButtonsOf(type, showCancel);
            // A null or empty detail leaves the message as it is; otherwise, e.g., "Saved" and "2
            // rows" give Saved, two line breaks, then 2 rows.
            string text = string.IsNullOrEmpty(detail) ? message : message + Environment.NewLine + Environment.NewLine + detail;
            PFXMessageBoxDefaultButton[] order = ButtonOrder[buttons];
            // Positions outside the array, such as the usual -1 or 2 for a two-button set, use the
            // Show call without a default button.
            IPFXMessageBoxResult result = defaultButton >= 0 && defaultButton < order.Length
                ? PFXMessageBoxN.Show(text, title, buttons, image, order[defaultButton])
                : PFXMessageBoxN.Show(text, title, buttons, image);
            return result.resultType;
        }

        /// <summary>
        /// YesNo and DefaultConfirmtion share a button set; each kind not listed, such as Error or
        /// Information, gets OK, or OK and Cancel when showCancel is set.
        /// </summary>
        private static PFXMessageBoxButtons ButtonsOf(PFXMessageBoxType type, bool showCancel)
        {
            switch (type)
            {
                case PFXMessageBoxType.YesNo:
                case PFXMessageBoxType.DefaultConfirmtion:
                    return showCancel ? PFXMessageBoxButtons.YesNoCancel : PFXMessageBoxButtons.YesNo;
                case PFXMessageBoxType.SaveConfirmation:
                    return showCancel ? PFXMessageBoxButtons.SaveDontSaveCancel : PFXMessageBoxButtons.SaveDontSave;
                case PFXMessageBoxType.DeleteConfirmation:
                    return showCancel ? PFXMessageBoxButtons.DeleteDontDeleteCancel : PFXMessageBoxButtons.DeleteDontDelete;
                case PFXMessageBoxType.RemoveItemConfirmation:
                    return showCancel ? PFXMessageBoxButtons.RemoveDontRemoveCancel : PFXMessageBoxButtons.RemoveDontRemove;
                default:
                    return showCancel ? PFXMessageBoxButtons.OKCancel : PFXMessageBoxButtons.OK;
            }
        }

        /// <summary>
        /// Kinds without a case get no image; the overloads that take an image do not call this.
        /// </summary>
        private static PFXMessageBoxImage ImageOf(PFXMessageBoxType type)
        {
            switch (type)
            {
                case PFXMessageBoxType.Error:
                    return PFXMessageBoxImage.Error;
                case PFXMessageBoxType.Warning:
                case PFXMessageBoxType.OkWarning:
                    return PFXMessageBoxImage.Warning;
                case PFXMessageBoxType.Information:
                case PFXMessageBoxType.InformationOk:
                    return PFXMessageBoxImage.Information;
                case PFXMessageBoxType.YesNo:
                case PFXMessageBoxType.DefaultConfirmtion:
                case PFXMessageBoxType.SaveConfirmation:
                case PFXMessageBoxType.DeleteConfirmation:
                case PFXMessageBoxType.RemoveItemConfirmation:
                    // Each confirming kind shows the question image, whatever its buttons.
                    return PFXMessageBoxImage.Question;
                default:
                    return PFXMessageBoxImage.None;
            }
        }
    }
}
