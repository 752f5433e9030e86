/*
 * Decides whether a hosted account's pod assignment differs from the caller's current pod and
 * skips the lookup on OP installs. Every failure becomes a quiet default instead of an exception.
 */
using System;
using System.Configuration;
using MELRILIX.Synelio.AccountRouting.DirectoryServiceClient;

namespace Melrilix.Pfx.OfficeAddin.Library.Authentication
{
    public class PodHelper
    {
        private static bool _isOpInstalled;

        /// <summary>
        /// True if OP Installed; otherwise, False.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool IsOpInstalled
        {
            // Re-reads the OPInstall setting on every access, so the field only holds the last
            // value. A missing key gives false, and unparsable text is caught and also gives
            // false.
            get
            {
                try
                {
                    _isOpInstalled =
                        System.Convert.ToBoolean(ConfigurationManager.AppSettings["OPInstall"]);
                }
                catch
                {
                    _isOpInstalled = false;
                }

                return _isOpInstalled;
            }
        }

        /// <summary>
        /// Determines pod change for hosted model.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool IsPodChanged(string accountNumber, ref string currentPod)
        {
            var isChanged = false;
            try
            {
                // OP installs and null or empty account numbers return false without touching
                // currentPod.
                if (IsOpInstalled || string.IsNullOrEmpty(accountNumber))
                {
                    return false;
                }

                var newPod = GetPodName(accountNumber, currentPod);

                // The comparison is ordinal and case-sensitive, so "PodA" against "poda" counts as
                // a change. A null lookup result against a non-null current pod also counts, and
                // currentPod becomes null.
                if (newPod != currentPod)
                {
                    currentPod = newPod;
                    isChanged = true;
                }
            }
            catch
            {
                // Any exception clears currentPod to null, and false is returned because isChanged
                // is set only after the lookup and the assignment.
                currentPod = null;
            }

            return isChanged;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static string GetPodName(string accountNumber, string currentPodName)
        {
            var podName = string.Empty;
            try
            {
                podName = DirectoryServiceHelper.Instance.GetPodAssignmentForAccount(accountNumber, false, null);
            }
            catch
            {
                // A failed lookup reports the current pod back, so IsPodChanged sees no change
                // instead of an error.
                podName = currentPodName;
            }

            return podName;
        }
    }
}
