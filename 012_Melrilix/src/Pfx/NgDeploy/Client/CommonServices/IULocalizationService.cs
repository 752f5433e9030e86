/*
 * Looks up localized product titles, descriptions and other strings for the client from a resource
 * assembly that is loaded by name. The constructor picks a culture from the ProductCultureName app
 * setting, or from the current thread if that fails, and stores it in the static CultureName. Any
 * culture other than the three supported names maps to US English. GetProductTitle and
 * GetProductDescription turn a product key into a resource key and pass it to GetString. GetString
 * lazily creates one ResourceManager shared by every instance, switches the calling thread's
 * culture and reads the key. Because CultureName is static, each new instance resets it for all
 * instances, and GetString reads it again on every lookup.
 */
using Melrilix.Pfx.NGDeploy.Client.Common;
using Infrastructure.Interfaces;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using Melrilix.Pfx.NGDeploy.Shared.Helper;
namespace Melrilix.Pfx.NgDeploy.Client.CommonServices
{
    /// <summary>
    /// Localization service for melrilixIUClient
    /// </summary>
    public class IULocalizationService : IIULocalizationService
    {
        #region Private variables

        /// <summary>
        /// Static, so it is shared by every instance of the service. It stays null until the first
        /// GetString call, and GetString replaces it whenever a key comes back null or empty.
        /// </summary>
        private static ResourceManager resourceManager = null;
        /// <summary>
        /// Lock object for the double-checked creation of resourceManager in GetString; it is taken
        /// only while the field is still null.
        /// </summary>
        private static readonly object syncRoot = new Object();

        /// <summary>
        /// resource manager assembly
        /// </summary>
        public string ResourceAssembly
        {
            // Simple assembly name passed to Assembly.Load in LoadResourceManager, so that
            // assembly must be resolvable from this process.
            get { return "Melrilix.Pfx.IUCommonMessages"; }
        }

        /// <summary>
        /// Resource manager for classic IU messages (message files)
        /// </summary>
        public string ResourceFilename
        {
            // Base name the ResourceManager uses to find the neutral and satellite resources. It
            // is the root namespace plus the resource file name, without the .resources extension.
            get { return "Melrilix.Pfx.IUCommonMessages.IUCommonResources"; }
        }

        #endregion Private variables

        #region Public properties
        /// <summary>
        /// Static and shared across instances; every constructor call overwrites it. GetString
        /// passes its description to CultureInfo.CreateSpecificCulture, so that description has to
        /// be a culture name that .NET accepts.
        /// </summary>
        public static IUCultureName CultureName { get; set; }
        /// <summary>
        /// GetString compares this value's description with its productBrandName argument. On a
        /// match, it uses this description instead of CultureName's as the culture to switch to.
        /// </summary>
        public static IUCultureName ProductBrandName { get; set; }

        #endregion Public properties

        /// <summary>
        /// Resolves the culture once per instance and writes it to the shared static CultureName.
        /// The culture is only mapped to an enum here; the thread culture actually used for lookups
        /// is set later, on every GetString call.
        /// </summary>
        public IULocalizationService()
        {
            CultureInfo culture = new CultureInfo(Thread.CurrentThread.CurrentCulture.LCID);
            // A missing ProductCultureName key yields null, which the CultureInfo constructor
            // rejects, and an unknown culture name also throws. Both cases end up in the catch
            // block.
            try
            {
                //PERF_Anniversary_Performance Issue CultureName should call from config. Avoid calling Current Culture
                culture = new CultureInfo(ConfigurationManager.AppSettings["ProductCultureName"]);
            }
            catch (Exception)
            {
                // Fallback path: the thread's UI culture is aligned with its formatting culture,
                // and that culture is used for the mapping below. This is the only path in the
                // constructor that changes thread state.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                culture = Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

            // Matching is on the exact specific name. For example, "fr-CA" gives FrenchCanada, but
            // "fr-FR" or the neutral "fr" fall to the default and give EnglishUnitedStates.
            switch (culture.Name)
            {
                case "en-US":
                    CultureName = IUCultureName.EnglishUnitedStates;
                    break;
                case "en-CA":
                    CultureName = IUCultureName.EnglishCanada;
                    break;
                case "fr-CA":
                    CultureName = IUCultureName.FrenchCanada;
                    break;
                default:
                    CultureName = IUCultureName.EnglishUnitedStates;
                    break;
            }
            CultureName.GetDescription();
            ProductBrandName.GetDescription();
        }

        /// <summary>
        /// Builds a new ResourceManager each time it is called. Assembly.Load throws when the
        /// assembly cannot be found, so a missing resource assembly surfaces as an exception in
        /// GetString rather than as a null manager.
        /// </summary>
        private ResourceManager LoadResourceManager()
        {
            ResourceManager resourceManager = null;

            Assembly assembly = Assembly.Load(ResourceAssembly);
            if (assembly != null)
            {
                resourceManager = new ResourceManager(ResourceFilename, assembly);
            }
            return resourceManager;
        }


        /// <summary>
        /// Maps each listed product key to its "PFXIUM_Title_" resource key and reads it through
        /// GetString without a brand, so the culture comes from CultureName. A key not listed here
        /// returns string.Empty. A listed key can also yield an empty string when GetString fails
        /// or the resource is missing.
        /// </summary>
        public string GetProductTitle(IUProductKeyEnum iuProductKeyEnum)
        {
            string pgTitle = string.Empty;
            switch (iuProductKeyEnum)
            {
                case IUProductKeyEnum.AdvanceDealerInfo:
                    pgTitle = GetString("PFXIUM_Title_ADI");
                    break;
                case IUProductKeyEnum.CommonClient:
                    pgTitle = GetString("PFXIUM_Title_CommonClient");
                    break;
                case IUProductKeyEnum.DMClient:
                    pgTitle = GetString("PFXIUM_Title_DMClient");
                    break;
                case IUProductKeyEnum.DocClient:
                    pgTitle = GetString("PFXIUM_Title_DocClient");
                    break;
                case IUProductKeyEnum.IUMgr:
                    pgTitle = GetString("PFXIUM_Title_IUMgr");
                    break;
                case IUProductKeyEnum.Sdk:
                    pgTitle = GetString("PFXIUM_Title_SDK");
                    break;
                case IUProductKeyEnum.OIK14:
                    pgTitle = GetString("PFXIUM_Title_OIK14");
                    break;
                case IUProductKeyEnum.OIK15:
                    pgTitle = GetString("PFXIUM_Title_OIK15");
                    break;
                case IUProductKeyEnum.OIK23:
                    pgTitle = GetString("PFXIUM_Title_OIK23");
                    break;
                case IUProductKeyEnum.OIK25:
                    pgTitle = GetString("PFXIUM_Title_OIK25");
                    break;
                case IUProductKeyEnum.OIK35:
                    pgTitle = GetString("PFXIUM_Title_OIK35");
                    break;
                case IUProductKeyEnum.OIK41:
                    pgTitle = GetString("PFXIUM_Title_OIK41");
                    break;
                case IUProductKeyEnum.OIK43:
                    pgTitle = GetString("PFXIUM_Title_OIK43");
                    break;
                case IUProductKeyEnum.OIK45:
                    pgTitle = GetString("PFXIUM_Title_OIK45");
                    break;
                case IUProductKeyEnum.OIK53:
                    pgTitle = GetString("PFXIUM_Title_OIK53");
                    break;
                case IUProductKeyEnum.OIK55:
                    pgTitle = GetString("PFXIUM_Title_OIK55");
                    break;
                case IUProductKeyEnum.OIK63:
                    pgTitle = GetString("PFXIUM_Title_OIK63");
                    break;
                case IUProductKeyEnum.OIK65:
                    pgTitle = GetString("PFXIUM_Title_OIK65");
                    break;
                case IUProductKeyEnum.OIK73:
                    pgTitle = GetString("PFXIUM_Title_OIK73");
                    break;
                case IUProductKeyEnum.OIK75:
                    pgTitle = GetString("PFXIUM_Title_OIK75");
                    break;
                case IUProductKeyEnum.OIK83:
                    pgTitle = GetString("PFXIUM_Title_OIK83");
                    break;
                case IUProductKeyEnum.OIK85:
                    pgTitle = GetString("PFXIUM_Title_OIK85");
                    break;
                case IUProductKeyEnum.OIK93:
                    pgTitle = GetString("PFXIUM_Title_OIK93");
                    break;
                case IUProductKeyEnum.OIK95:
                    pgTitle = GetString("PFXIUM_Title_OIK95");
                    break;
                case IUProductKeyEnum.OIK103:
                    pgTitle = GetString("PFXIUM_Title_OIK103");
                    break;
                case IUProductKeyEnum.OIK105:
                    pgTitle = GetString("PFXIUM_Title_OIK105");
                    break;
                case IUProductKeyEnum.OIK113:
                    pgTitle = GetString("PFXIUM_Title_OIK113");
                    break;
                case IUProductKeyEnum.OIK115:
                    pgTitle = GetString("PFXIUM_Title_OIK115");
                    break;
                case IUProductKeyEnum.OIK123:
                    pgTitle = GetString("PFXIUM_Title_OIK123");
                    break;
                case IUProductKeyEnum.OIK125:
                    pgTitle = GetString("PFXIUM_Title_OIK125");
                    break;
                case IUProductKeyEnum.ClientCollaboration:
                    pgTitle = GetString("PFXIUM_Title_ClientCollaboration");
                    break;
                case IUProductKeyEnum.PGValidate:
                    pgTitle = GetString("PFXIUM_Title_Validate");
                    break;
                case IUProductKeyEnum.PGCommonClient:
                    pgTitle = GetString("PFXIUM_Title_OPCommonClient");
                    break;
                case IUProductKeyEnum.PGCommonDB:
                    pgTitle = GetString("PFXIUM_Title_OPCommonDB");
                    break;
                case IUProductKeyEnum.PGCommonServer:
                    pgTitle = GetString("PFXIUM_Title_OPCommonServer");
                    break;
                case IUProductKeyEnum.PGDMClient:
                    pgTitle = GetString("PFXIUM_Title_OPDMClient");
                    break;
                case IUProductKeyEnum.PGDocClient:
                    pgTitle = GetString("PFXIUM_Title_OPDocClient");
                    break;
                case IUProductKeyEnum.PGDocServer:
                    pgTitle = GetString("PFXIUM_Title_OPDocServer");
                    break;
                case IUProductKeyEnum.PGMDSCommonDB:
                    pgTitle = GetString("PFXIUM_Title_OPMDSCommonDB");
                    break;
                case IUProductKeyEnum.PGFTSServer:
                    pgTitle = GetString("PFXIUM_Title_OPFTSDOCDB");
                    break;
                case IUProductKeyEnum.PGDocumentPlatformServer:
                    pgTitle = GetString("PFXIUM_Title_OPDocumentPlatformDB");
                    break;
                case IUProductKeyEnum.PGReportEngineClient:
                    pgTitle = GetString("PFXIUM_Title_OPReportEngineClient");
                    break;
                case IUProductKeyEnum.PGWorkstreamClient:
                    pgTitle = GetString("PFXIUM_Title_OPWorkstreamClient");
                    break;
                case IUProductKeyEnum.PracticeClient:
                    pgTitle = GetString("PFXIUM_Title_PracticeClient");
                    break;
                case IUProductKeyEnum.PracticeManagementClient:
                    pgTitle = GetString("PFXIUM_Title_PracticeManagementClient");
                    break;
                case IUProductKeyEnum.RptEngineClient:
                    pgTitle = GetString("PFXIUM_Title_RptEngineClient");
                    break;
                case IUProductKeyEnum.TaxClient:
                    pgTitle = GetString("PFXIUM_Title_TaxClient");
                    break;
                case IUProductKeyEnum.WorkstreamClient:
                    pgTitle = GetString("PFXIUM_Title_WorkstreamClient");
                    break;
                case IUProductKeyEnum.StatusTracker:
                    pgTitle = GetString("PFXIUM_Title_StatusTracker");
                    break;
                case IUProductKeyEnum.PGStatusTracker:
                    pgTitle = GetString("PFXIUM_Title_OPStatusTracker");
                    break;
                case IUProductKeyEnum.PGReportManagerServer:
                    pgTitle = GetString("PFXIUM_Title_OPReportManagerServer");
                    break;
                case IUProductKeyEnum.DataScan:
                    pgTitle = GetString("PFXIUM_Title_DataScan");
                    break;
                case IUProductKeyEnum.DLMTAX:
                    pgTitle = GetString("PFXIUM_Title_DLMTAX");
                    break;
                case IUProductKeyEnum.DLMEngagement:
                    pgTitle = GetString("PFXIUM_Title_DLMEngagement");
                    break;
                case IUProductKeyEnum.DLMFixedAssets:
                    pgTitle = GetString("PFXIUM_Title_DLMFixedAssets");
                    break;
                case IUProductKeyEnum.DLMPracticeManagement:
                    pgTitle = GetString("PFXIUM_Title_DLMPracticeManagement");
                    break;
                case IUProductKeyEnum.DLMPlanning:
                    pgTitle = GetString("PFXIUM_Title_DLMPlanning");
                    break;
                case IUProductKeyEnum.DLMScan:
                    pgTitle = GetString("PFXIUM_Title_DLMScan");
                    break;
                case IUProductKeyEnum.DLMTrialBalance:
                    pgTitle = GetString("PFXIUM_Title_DLMTrialBalance");
                    break;
                case IUProductKeyEnum.DLMDocumentClient:
                    pgTitle = GetString("PFXIUM_Title_DLMDocumentClient");
                    break;
                case IUProductKeyEnum.DLMCorpSystemFixedAssets:
                    pgTitle = GetString("PFXIUM_Title_DLMCorpSystemFixedAssets");
                    break;
                case IUProductKeyEnum.DLMGFXTaxClient:
                    pgTitle = GetString("PFXIUM_Title_DLMGFXTaxClient");
                    break;
                case IUProductKeyEnum.DLMPracticeClient:
                    pgTitle = GetString("PFXIUM_Title_DLMPracticeClient");
                    break;
                case IUProductKeyEnum.DLMWorkpaperClient:
                    pgTitle = GetString("PFXIUM_Title_DLMWorkpaperClient");
                    break;
                case IUProductKeyEnum.DLMFixedAssetsManager:
                    pgTitle = GetString("PFXIUM_Title_DLMFixedAssetsManager");
                    break;
                case IUProductKeyEnum.CertifiedModuler:
                    pgTitle = GetString("PFXIUM_Title_CM");
                    break;
                case IUProductKeyEnum.DataServicePlatform:
                    pgTitle = GetString("PFXIUM_Title_DSP");
                    break;
                case IUProductKeyEnum.PGDataServicePlatform:
                    pgTitle = GetString("PFXIUM_Title_OPDSP");
                    break;
                case IUProductKeyEnum.FinancialPrepClient:
                    pgTitle = GetString("PFXIUM_Title_FinancialPrep");
                    break;
                case IUProductKeyEnum.AutoCheck:
                    pgTitle = GetString("PFXIUM_Title_AutoCheck");
                    break;
                case IUProductKeyEnum.KnowledgeCoach:
                    pgTitle = GetString("PFXIUM_Title_KnowledgeCoach");
                    break;
                case IUProductKeyEnum.MELRILIXEngagement:
                    pgTitle = GetString("PFXIUM_Title_Engagement");
                    break;
            }
            return pgTitle;
        }

        /// <summary>
        /// Maps product keys to description resource keys, following the same rules as
        /// GetProductTitle. Some keys share one description. Some reuse title resources. Many are
        /// listed explicitly with no lookup and return string.Empty.
        /// </summary>
        public string GetProductDescription(IUProductKeyEnum iuProductKeyEnum)
        {
            string pgDescription = string.Empty;
            switch (iuProductKeyEnum)
            {
                case IUProductKeyEnum.AdvanceDealerInfo:
                    pgDescription = GetString("PFXIUM_Desc_ADI");
                    break;
                case IUProductKeyEnum.CommonClient:
                    pgDescription = GetString("PFXIUM_Desc_CommonClient");
                    break;
                case IUProductKeyEnum.DMClient:
                    pgDescription = GetString("PFXIUM_Desc_DMClient");
                    break;
                case IUProductKeyEnum.DocClient:
                    pgDescription = GetString("PFXIUM_Desc_DocClient");
                    break;
                case IUProductKeyEnum.IUMgr:
                    pgDescription = GetString("PFXIUM_Desc_IUMgr");
                    break;
                case IUProductKeyEnum.Sdk:
                // Sdk and OIK14 fall through to one case and so return the same "PFXIUM_Desc_SDK"
                // text.
                case IUProductKeyEnum.OIK14:
                    pgDescription = GetString("PFXIUM_Desc_SDK");
                    break;
                // OIK15 and OIK23 share the "PFXIUM_Desc_SDK15" text.
                case IUProductKeyEnum.OIK15:
                case IUProductKeyEnum.OIK23:
                    pgDescription = GetString("PFXIUM_Desc_SDK15");
                    break;
                case IUProductKeyEnum.ClientCollaboration:
                    pgDescription = GetString("PFXIUM_Desc_ClientCollaboration");
                    break;
                case IUProductKeyEnum.PGCommonClient:
                    pgDescription = GetString("PFXIUM_Desc_OPCommonClient");
                    break;
                case IUProductKeyEnum.PGCommonDB:
                    pgDescription = GetString("PFXIUM_Desc_OPCommonDB");
                    break;
                case IUProductKeyEnum.PGCommonServer:
                    pgDescription = GetString("PFXIUM_Desc_OPCommonServer");
                    break;
                case IUProductKeyEnum.PGDMClient:
                    pgDescription = GetString("PFXIUM_Desc_OPDMClient");
                    break;
                case IUProductKeyEnum.PGDocClient:
                    pgDescription = GetString("PFXIUM_Desc_OPDocClient");
                    break;
                case IUProductKeyEnum.PGDocServer:
                    pgDescription = GetString("PFXIUM_Desc_OPDocServer");
                    break;
                case IUProductKeyEnum.PGMDSCommonDB:
                    pgDescription = GetString("PFXIUM_Desc_OPMDSCommonDB");
                    break;
                case IUProductKeyEnum.PGReportEngineClient:
                    pgDescription = GetString("PFXIUM_Desc_OPReportEngineClient");
                    break;
                case IUProductKeyEnum.PGWorkstreamClient:
                    pgDescription = GetString("PFXIUM_Desc_OPWorkstreamClient");
                    break;
                case IUProductKeyEnum.PracticeClient:
                    pgDescription = GetString("PFXIUM_Desc_PracticeClient");
                    break;
                case IUProductKeyEnum.PracticeManagementClient:
                    pgDescription = GetString("PFXIUM_Desc_PracticeManagementClient");
                    break;
                case IUProductKeyEnum.RptEngineClient:
                    pgDescription = GetString("PFXIUM_Desc_RptEngineClient");
                    break;
                case IUProductKeyEnum.TaxClient:
                    pgDescription = GetString("PFXIUM_Desc_TaxClient");
                    break;
                case IUProductKeyEnum.WorkstreamClient:
                    pgDescription = GetString("PFXIUM_Desc_WorkstreamClient");
                    break;
                case IUProductKeyEnum.StatusTracker:
                    pgDescription = GetString("PFXIUM_Desc_StatusTracker");
                    break;
                case IUProductKeyEnum.PGStatusTracker:
                    pgDescription = GetString("PFXIUM_Desc_OPStatusTracker");
                    break;
                case IUProductKeyEnum.PGReportManagerServer:
                    pgDescription = GetString("PFXIUM_Desc_OPReportManagerServer");
                    break;
                case IUProductKeyEnum.DataScan:
                    pgDescription = GetString("PFXIUM_Desc_DataScan");
                    break;
                // For DataServicePlatform, PGDataServicePlatform, FinancialPrepClient, AutoCheck
                // and KnowledgeCoach, the lookup uses the "PFXIUM_Title_" keys. Their description
                // is therefore the same string that GetProductTitle returns for them.
                case IUProductKeyEnum.DataServicePlatform:
                    pgDescription = GetString("PFXIUM_Title_DSP");
                    break;
                case IUProductKeyEnum.PGDataServicePlatform:
                    pgDescription = GetString("PFXIUM_Title_OPDSP");
                    break;
                case IUProductKeyEnum.FinancialPrepClient:
                    pgDescription = GetString("PFXIUM_Title_FinancialPrep");
                    break;
                case IUProductKeyEnum.AutoCheck:
                    pgDescription = GetString("PFXIUM_Title_AutoCheck");
                    break;
                case IUProductKeyEnum.KnowledgeCoach:
                    pgDescription = GetString("PFXIUM_Title_KnowledgeCoach");
                    break;
                // From here to the end of the switch, each listed key leaves pgDescription as
                // string.Empty. That is the same result as a key that is not listed at all.
                case IUProductKeyEnum.OIK25:
                    break;
                case IUProductKeyEnum.OIK35:
                    break;
                case IUProductKeyEnum.OIK41:
                    break;
                case IUProductKeyEnum.OIK43:
                    break;
                case IUProductKeyEnum.OIK45:
                    break;
                case IUProductKeyEnum.OIK53:
                    break;
                case IUProductKeyEnum.OIK55:
                    break;
                case IUProductKeyEnum.OIK63:
                    break;
                case IUProductKeyEnum.OIK65:
                    break;
                case IUProductKeyEnum.OIK73:
                    break;
                case IUProductKeyEnum.OIK75:
                    break;
                case IUProductKeyEnum.OIK83:
                    break;
                case IUProductKeyEnum.OIK85:
                    break;
                case IUProductKeyEnum.OIK93:
                    break;
                case IUProductKeyEnum.OIK95:
                    break;
                case IUProductKeyEnum.OIK103:
                    break;
                case IUProductKeyEnum.OIK105:
                    break;
                case IUProductKeyEnum.OIK113:
                    break;
                case IUProductKeyEnum.OIK115:
                    break;
                case IUProductKeyEnum.OIK123:
                    break;
                case IUProductKeyEnum.OIK125:
                    break;
                case IUProductKeyEnum.PGValidate:
                    break;
                case IUProductKeyEnum.AutoChecks:
                    break;
                case IUProductKeyEnum.CommonDB:
                    break;
                case IUProductKeyEnum.CommonServer:
                    break;
                case IUProductKeyEnum.DMClientd:
                    break;
                case IUProductKeyEnum.ReportEngineClient:
                    break;
                case IUProductKeyEnum.FTSServer:
                    break;
                case IUProductKeyEnum.PGFTSServer:
                    break;
            }
            return pgDescription;
        }


        /// <summary>
        /// Returns the localized text for resourceKey. It first makes sure the shared manager
        /// exists, then sets the calling thread's culture from either the brand or CultureName,
        /// then reads the key and retries once with a fresh manager if the text is empty. Every
        /// failure inside the try block becomes an empty string.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public string GetString(string resourceKey, string productBrandName = null)
        {
            // Double-checked creation: the outer check avoids taking the lock once the manager
            // exists, and the inner check stops two threads that both saw null from loading twice.
            // This block sits outside the try, so a load failure on the first call propagates to
            // the caller instead of returning "".
            if (resourceManager == null)
            {
                lock (syncRoot)
                {
                    if (resourceManager == null)
                    {
                        resourceManager = LoadResourceManager();
                    }
                }
            }

            try
            {
                // The brand culture is used only when productBrandName is non-blank and equals
                // ProductBrandName's description, compared case-insensitively. A null, blank or
                // different brand falls to CultureName. For example, GetString(key) with no brand
                // always uses CultureName's culture.
                if (!string.IsNullOrWhiteSpace(productBrandName) && productBrandName.Equals(Melrilix.Pfx.NGDeploy.Client.Common.ExtensionMethods.GetDescription(ProductBrandName), StringComparison.InvariantCultureIgnoreCase))
                {
                    CultureInfo createSpecificCulture = CultureInfo.CreateSpecificCulture(ProductBrandName.GetDescription());
                    // Both cultures are set on the calling thread and are not restored afterwards,
                    // so later formatting on that thread uses this culture too.
                    // ResourceManager.GetString without a culture argument reads CurrentUICulture,
                    // which is why that property is set before the lookup.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = createSpecificCulture;
                }
                else
                {
                    CultureInfo createSpecificCulture = CultureInfo.CreateSpecificCulture(CultureName.GetDescription());
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = createSpecificCulture;
                }
                // Read the specified string from the loaded ResourceManager.
                string value = resourceManager.GetString(resourceKey);
                // Reload the resource manager when a string is missing.
                if (String.IsNullOrEmpty(value))
                {
                    // The fresh manager replaces the shared static field for every instance.
                    // Because this reload is inside the try, an exception from Assembly.Load here
                    // is caught and turns into an empty return value.
                    resourceManager = LoadResourceManager();
                    value = resourceManager.GetString(resourceKey);
                }
                // If the retry also returns null, calling ToString throws NullReferenceException.
                // The catch below absorbs it, so a key missing from the resources comes back as
                // "".
                return value.ToString();
            }
            catch
            {
                // Any exception in the try block lands here, including CreateSpecificCulture
                // rejecting a description or a failed reload. Callers therefore cannot tell a
                // missing key from a lookup failure.
                return "";
            }
        }
        /// <summary>
        /// Dispose 
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization. The static resource manager is not released and stays
            // loaded for every other instance.
            GC.SuppressFinalize(this);
        }
    }
}
