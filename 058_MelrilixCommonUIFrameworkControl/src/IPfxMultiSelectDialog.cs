/*
 * Contract for configuring a two-panel multi-select dialog: panel labels, title and instruction
 * texts, help context, left-pane scroll width, and whether the pagination control, help icon, Add
 * and Replace buttons are hidden.
 */
namespace Melrilix.CommonUIFramework.Controls.Interface
{
    public interface IPfxMultiSelectDialog
    {
        string LeftPanelLabel { get;set;}

        string RightPanelLabel { get;set;}

        bool IsPaginationControlHidden { get;set;}

        double LeftPaneHorizontalScrollBarWidth { get;set;}


        string TitleBarText { get; set; }

        string MainInstructionText { get; set; }

        string SecondaryInstructionText { get;set;}

        string HelpContextID { get; set; }

        bool IsHelpIconHidden { get; set; }

        bool IsAddButtonHidden { get; set; }

        bool IsReplaceButtonHidden { get; set; }
             
    }
}
