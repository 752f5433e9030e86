using System;
using System.Collections.Generic;
using System.Linq;
using Aml.Engine.CAEX;
using Aml.Toolkit.ViewModel;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// One paste option: what the user sees (Option) and the handler that carries it out.
    /// </summary>
    public class PasteAction
    {
        public PasteOptionViewModel Option { get; set; }

        /// <summary>
        /// Pastes the source onto the target node.
        /// </summary>
        public Action<CAEXWrapper, AMLNodeViewModel, PasteAction> Paste { get; set; }

        /// <summary>
        /// A new action with the same handler and a copy of the option.
        /// </summary>
        public PasteAction Copy() => new PasteAction { Option = Option?.Copy(), Paste = Paste };
    }

    /// <summary>
    /// The paste options of a source and target pair, with the one taken by default.
    /// </summary>
    public class PasteActionList : List<PasteAction>
    {
        /// <summary>
        /// A list of the actions; the action at index allowMoving, if there is one, is the default.
        /// </summary>
        public PasteActionList(IEnumerable<PasteAction> actions, int allowMoving = -1) : base(actions)
        {
            DefaultAction = allowMoving >= 0 && allowMoving < Count ? this[allowMoving] : null;
        }

        /// <summary>
        /// A list that holds the action, which is also the default.
        /// </summary>
        public PasteActionList(PasteAction action) : base(new[] { action })
        {
            DefaultAction = action;
        }

        public PasteAction DefaultAction { get; set; }
    }
}
