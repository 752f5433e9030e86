/*
 * Builds the upgrade welcome screen's header and body from localized strings looked up through the
 * Unity container. The container constructor fills the header inlines as intro text, a brand name
 * and the utility name, then fills the body with SaaS or on-premise wording chosen by the install
 * type in the application settings. Both texts add a different brand string when the culture is
 * custom, and an italic suffix otherwise. The Model and Container properties are set afterwards by
 * the presentation model, which makes itself this control's DataContext.
 */
#region INCLUDES
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Melrilix.Pfx.NgDeploy.Client.CommonServices;

#endregion

namespace Melrilix.Pfx.NgDeploy.Client.Upgrade
{
    /// <summary>
    /// This class implements the code behind welcome layout control
    /// </summary>
    public partial class WelcomeUILayout : UserControl, IUpgradeWelcomeLayout
    {
        #region Local Variables

        private IUnityContainer _container;

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor must be present for VS2010 design surface
        /// </summary>
        public WelcomeUILayout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Welcome Presentation Layout Constructor
        /// </summary>
        /// <param name="container">Container</param>
        /// <param name="_localizationService">Localization Service</param>
        public WelcomeUILayout(IUnityContainer container, IIULocalizationService _localizationService)
        {
            // XAML elements such as tbcHeader and WelcomeDetailsTextblock exist only after
            // InitializeComponent, so it has to run before any inline is added.
            InitializeComponent();
            // Every later string lookup goes through this container, so it must be set before the
            // Resolve calls below.
            this._container = container;

            // These three runs are built up front. Later text pieces start with a space so that
            // adjacent inlines don't run together.
            Run textRun1 = new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_InstallUIText1"));
            Italic textRun2 = new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx")));
            Run textRun3 = new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_UpgradeUtility"));

            // Clearing drops any inlines defined in the XAML, so the header holds only the runs
            // added here.
            if (tbcHeader.Inlines.Count > 0)
            {
                tbcHeader.Inlines.Clear();
            }

            tbcHeader.Inlines.Add(textRun1);
            if (IULocalizationService.CultureName == Melrilix.Pfx.NGDeploy.Client.Common.IUCultureName.custom)
            {
                tbcHeader.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
            }
            else
            {
                tbcHeader.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                tbcHeader.Inlines.Add(textRun2);

            }
            // The utility name always ends the header in both branches.
            tbcHeader.Inlines.Add(textRun3);

            // Cleared for the same reason as the header, so the body text is built only from code.
            if (WelcomeDetailsTextblock.Inlines.Count > 0)
            {
                WelcomeDetailsTextblock.Inlines.Clear();
            }

            // Only the exact string "SAASClient" selects SaaS wording; any other configured value
            // falls through to on-premise. The static field is initialized from app settings
            // before this constructor first runs.
            if (_IUClientType == "SAASClient")
            {
                #region SaaS
                // The body's first run has no leading space because it starts the paragraph.
                if (IULocalizationService.CultureName == Melrilix.Pfx.NGDeploy.Client.Common.IUCultureName.custom)
                {
                    WelcomeDetailsTextblock.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
                }
                else
                {
                    WelcomeDetailsTextblock.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                    WelcomeDetailsTextblock.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
                }

                WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UI_Upgrade_WelcomeText1")));
                // The bold run marks the Next button label inside the sentence.
                WelcomeDetailsTextblock.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UI_Next"))));
                WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UI_Upgrade_WelcomeText2")));
                #endregion SaaS
            }
            else
            {
                #region OnPremise 
                // On-premise text opens with its own sentence, so the brand run here takes a
                // leading space, unlike the SaaS branch.
                WelcomeDetailsTextblock.Inlines.Add(new Run(_container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_OPUpgrade_WelcomeText1")));
                if (IULocalizationService.CultureName == Melrilix.Pfx.NGDeploy.Client.Common.IUCultureName.custom)
                {
                    WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_MELRILIX")));
                }
                else
                {
                    WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_ProSystem")));
                    WelcomeDetailsTextblock.Inlines.Add(new Italic(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_fx"))));
                }
                WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_OPUpgrade_WelcomeText2")));
                // The on-premise body names both the Next and Cancel buttons in bold, each between
                // ordinary text runs.
                WelcomeDetailsTextblock.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIUM_UI_Next"))));
                WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_OPUpgrade_WelcomeText3")));
                WelcomeDetailsTextblock.Inlines.Add(new Bold(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_Cancel"))));
                WelcomeDetailsTextblock.Inlines.Add(new Run(" " + _container.Resolve<IIULocalizationService>().GetString("PFXIU_UI_OPUpgrade_WelcomeText4")));
                #endregion OnPremise 
            }
        }

        #endregion

        #region Properties

        public IWelcomePresentationModel Model
        {
            // Returns null if DataContext holds something that isn't an IWelcomePresentationModel.
            get { return DataContext as IWelcomePresentationModel; }
            // Setting the model replaces the DataContext, so XAML bindings resolve against the
            // presentation model.
            set { DataContext = value; }
        }

        /// <summary>
        /// Lets the presentation model supply the container after construction; this overwrites the
        /// one passed to the constructor.
        /// </summary>
        public IUnityContainer Container
        {
            get { return _container; }
            set { _container = value; }
        }
        // Get value from AppSettings
        private static string _IUClientType = ConfigurationManager.AppSettings["IUInsatllType"].ToString();
        #endregion
    }
}
