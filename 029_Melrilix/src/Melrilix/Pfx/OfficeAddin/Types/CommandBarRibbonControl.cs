/*
 * Wraps a legacy CommandBarControl so code written against IRibbonControl can handle command bar
 * clicks: Id reads the control's Parameter, Tag reads its Tag, and Context is always null.
 */
namespace Melrilix.Pfx.OfficeAddin.Types
{
    using Microsoft.Office.Core;

    /// <summary>
    /// Mocks the IRibbonControl interface so we can get at the Control parameter
    /// </summary>
    public class CommandBarRibbonControl : IRibbonControl
    {
        /// <summary>
        /// Id and Tag read this on every call, so they reflect later changes to the control.
        /// </summary>
        private CommandBarControl _source;

        public CommandBarRibbonControl(CommandBarControl source)
        {
            this._source = source;
        }

        public CommandBarControl Source
        {
            get
            {
                return _source;
            }
        }

        public object Context
        {
            get
            {
                return null;
            }
        }

        public string Id
        {
            get
            {
                return _source.Parameter;
            }
        }

        public string Tag
        {
            get
            {
                return _source.Tag;
            }
        }

        object IRibbonControl.Context
        {
            get { return this.Context; }
        }
    }
}
