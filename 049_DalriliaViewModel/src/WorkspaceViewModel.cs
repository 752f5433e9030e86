namespace Dalrilia.ViewModel
{
    using System;
    using System.Windows;

    using Dalrilia.Common;
    using Dalrilia.DataAccessLayer;
    using Dalrilia.Model;

    /// <summary>
    /// Base class from which all Workspace ViewModels will derive
    /// </summary>
    public abstract class WorkspaceViewModel : ViewModelBase
    {
        /// <summary>
        /// Occurs when this workspace is requesting to be close.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceViewModel" /> class.
        /// </summary>
        /// <param name="e">Associated NSL object</param>
        public WorkspaceViewModel(object e)
            : base(e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceViewModel" /> class without a model object.
        /// </summary>
        public WorkspaceViewModel()
            : base(null)
        {
        }

        /// <summary>
        /// Called when [request close].
        /// </summary>
        public virtual void OnRequestClose()
        {
            // The handler is copied to a local so a subscriber that unsubscribes between the null
            // check and the call cannot cause a null reference.
            EventHandler eh = RequestClose;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }

            // Listeners are notified before disposal, so they can still read this instance's state
            // while handling RequestClose.
            this.Dispose();
        }
    }
}
