using System.Windows.Controls;

namespace MELRILIX.CommonUIFramework.Controls.Buttons
{
    /// <summary>
    /// Common button behaviors for ALL buttons. 
    /// </summary>
    /// <remarks>
    /// Used because our buttons derive from System.Windows.Controls.Button and we 
    /// support additional button types (other UI libraries) such as EncompassButton.
    /// </remarks>
    public abstract class SynelioCommonButtonBase: Button
    {
        #region Overrides
        
        /// <summary>
        /// Handle the <see cref="System.Windows.Controls.Primitives.ButtonBase.Click"/> event
        /// </summary>
        /// <remarks>
        /// Publiishes analytics when the button is clicked
        /// </remarks>
        protected override void OnClick()
        {
            // The base call runs first, so Click handlers and commands run before analytics are
            // published.
            base.OnClick();
            PublishAnalytics();
        }
        
        #endregion //Overrides

        #region Methods

        /// <summary>
        /// Publish the button's Content as an Analytic
        /// </summary>
        protected virtual void PublishAnalytics()
        {
            // Content is sent as it stands and may not be a string. Derived buttons can override
            // this to publish something else or nothing.
            Analytics.PublishAnalytics<Button>(this, this.Content, true, false);
        }
        #endregion //Methods
    }
}
