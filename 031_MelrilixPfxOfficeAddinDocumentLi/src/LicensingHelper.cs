/*
 * Decides whether a feature code is switched on by fetching every feature setting from the common
 * service and taking the first entry for that code whose tax year is the all-years marker. A
 * missing entry counts as enabled. Otherwise the setting's value, status, beta flag and account
 * list decide the result. Any exception is tracked, passed to the UI service and reported as
 * disabled.
 */
#define CODE_ANALYSIS

using MELRILIX.Document.UI.Common.UIClasses;
using MELRILIX.Pfx.MDS.DataContracts;
using MELRILIX.Pfx.MDS.Service.Common;
using Melrilix.Pfx.OfficeAddin.Tracker;
using System;
using System.Linq;

namespace Melrilix.Pfx.OfficeAddin.Document.Library
{
    public class LicensingHelper
    {
        /// <summary>
        /// Tax year that marks a setting as applying to every year; only entries with this year are
        /// looked at.
        /// </summary>
        private const short ALLYEARS = 9999;
        
#pragma warning disable CA1031 // Do not catch general exception types
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
#pragma warning restore CA1031 // Do not catch general exception types
        public bool IsFeatureEnabled(string featureCode, IUiService uiService)
        {
            try
            {
                FeatureCollection featuresettings = new FeatureCollection();
                if (string.IsNullOrEmpty(featureCode))
                {
                    return false;
                }

                var client = new CommonServiceClient();

                Feature featureSetting = client.GetAllFeatureSettings().Where(taxfeaturesetting => taxfeaturesetting.FeatureCode == featureCode && taxfeaturesetting.TaxYear == ALLYEARS).FirstOrDefault();

                if (featureSetting == null)
                {
                    return true;
                }

                // A non-empty value with Status false enables the feature; Status true falls
                // through to the beta check.
                if (!string.IsNullOrEmpty(featureSetting.FeatureValue) && !featureSetting.Status)
                {
                    return true;
                }

                // Beta features turn on only for the current account when it appears in the
                // setting's list.
                if (featureSetting.IsAvailableforBetaTesting && IsAccountOverridden(featureSetting))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exceptions)
            {
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo("Melrilix.Pfx.OfficeAddin.Document.Library.OpenFromDocument.OpenFromDocument - Error", false);
                UserActivityTracker<IDocumentActivityTracker>.AddTrackingInfo(exceptions.ToString(), false);
                uiService.Handle(exceptions);
                return false;
            }
        }

        private bool IsAccountOverridden(Feature taxFeatureSettings)
        {
            if (!string.IsNullOrEmpty(taxFeatureSettings.Accounts))
            {
                // Accounts holds comma-separated integers, so "12,34" gives [12, 34]; a
                // non-numeric entry throws, and the caller's catch then returns false.
                var lstAccounts = taxFeatureSettings.Accounts.Split(',').Select(int.Parse).ToList();
                return lstAccounts.Exists(a => a.Equals(Convert.ToInt32(DocumentHelper.GetAccountNumber())));
            }

            return false;
        }


    }
}
