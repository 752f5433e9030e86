/*
 * Requires implementers to expose two settable strings, one each for item start and end members.
 */
namespace OBMENO.Controls.TimelineControls
{
    interface IDataManager
    {
        string ItemStartMember { get; set; }
        string ItemEndMember { get; set; }
    }
}
