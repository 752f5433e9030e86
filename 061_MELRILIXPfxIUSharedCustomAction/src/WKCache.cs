using System;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics.Eventing.Reader;
using System.ServiceProcess;

namespace MELRILIX.Pfx.IUSharedCustomAction
{
    public class WKCache
    {
        /// <summary>
        /// Values mirror the Windows Installer INSTALLSTATE codes; ADVERTISED and REMOVED share 1.
        /// </summary>
        public enum InstallState
        {
            INSTALLSTATE_NOTUSED = -7,		// component disabled
            INSTALLSTATE_BADCONFIG = -6,		// configuration data corrupt
            INSTALLSTATE_INCOMPLETE = -5,		// installation suspended or in progress
            INSTALLSTATE_SOURCEABSENT = -4,		// run from source, source is unavailable
            INSTALLSTATE_MOREDATA = -3,		// return buffer overflow
            INSTALLSTATE_INVALIDARG = -2,		// invalid function argument
            INSTALLSTATE_UNKNOWN = -1,		// unrecognized product or feature
            INSTALLSTATE_BROKEN = 0,		// broken
            INSTALLSTATE_ADVERTISED = 1,		// advertised feature
            INSTALLSTATE_REMOVED = 1,		// component being removed (action state, not settable)
            INSTALLSTATE_ABSENT = 2,		// uninstalled (or action state absent but clients remain)
            INSTALLSTATE_LOCAL = 3,		// installed on local drive
            INSTALLSTATE_SOURCE = 4,		// run from source, CD or net
            INSTALLSTATE_DEFAULT = 5,		// use default, local or source
        }

        private const int XP_MAJOR_VERSION = 5;

        #region Saas product codes
        const string SAAS_DATA_MIGRATION_PRODUCT_CODE = "{f3a69de6-ea1d-4073-8edb-099866297825}";
        const string SAAS_DOCUMENT_PRODUCT_CODE = "{50573fec-fdca-4b22-8b0b-790fb527664a}";
        const string SAAS_PRACTICE_PRODUCT_CODE = "{b651d34d-9e02-42fb-89ec-be76aa4a5431}";
        const string SAAS_TAXRUNTIME_PRODUCT_CODE = "{478ac9a2-e34d-417a-8026-08aa80646a4b}";
        const string SAAS_WORKSTREAM_PRODUCT_CODE = "{406421a4-9fe1-4865-abd7-f3c4b4288530}";
        const string SAAS_COMMON_PRODUCT_CODE = "{e9d7c2e6-0d1a-41a6-a0ae-682acc721690}";
        const string SAAS_REPORT_ENGINE_PRODUCT_CODE = "{af1e4761-08ac-4bf2-a990-95329dea2688}";
        const string SAAS_STATUS_TRACKER_PRODUCT_CODE = "{08370789-51e5-4d38-8aae-3c65f4d5d8f3}";
        const string SAAS_DATASCAN_PRODUCT_CODE = "{a1131f3e-4365-4588-a7d8-1ec118643ad9}";
        const string SAAS_PRACTICE_MANAGEMENT_CODE = "{63326818-0be4-44ab-8e15-453bbe9657f1}";
        #endregion

        #region OnPremise product codes
        const string OP_DATA_MIGRATION_PRODUCT_CODE = "{baafce30-e655-489c-ab2d-00f8edbc366A}";
        const string OP_DOCUMENT_PRODUCT_CODE = "{e9833428-7c35-4c28-838f-1b6525af5d69}";
        const string OP_DOCUMENT_SERVER_PRODUCT_CODE = "{5c898bd6-5ac9-4ff3-b7fd-8ce14779b03e}";
        const string OP_STATUS_TRACKER_PRODUCT_CODE = "{8f326cf5-dde4-419f-8b21-16b543c9cccb}";
        const string OP_REPORT_MANAGER_PRODUCT_CODE = "{334f118d-9fe0-4fa5-8aca-02666adfacdb}";
        #endregion

        Session _session;

        /// <summary>
        /// Calls the Windows Installer API directly to query the product state by product code.
        /// </summary>
        [DllImport("msi.dll", EntryPoint = "MsiQueryProductStateW", CharSet = CharSet.Unicode)]
        private static extern InstallState MsiQueryProductState(string productCode);

        public WKCache(Session session)
        {
            _session = session;
        }

        private bool ProductsInstalled()
        {
            /* The goal here is to check whether any known related products are 
             * present on the machine. This is done since the uninstaller has been configured to remove the 
             * AllUsersProfileDirectory means that the uninstaller will clear out all data from all related
             * products installed on the machine.
             * 
             * This is a basic implementation of a check to determine the installation state of a product that 
             * has not been broken or removed. Note that there are other calls that we can make to determine the
             * installation state of the application (as is exposed here through MsiQueryProductState), however
             * we might have to make multiple calls (to determine whether the product is being installed, removed,
             * broken, etc.), so at this point in time we would need to enumerate all different states that the product
             * could be in. Hence the below check is a less dynamic one, but gets the job done quickly. 
             */

            string[] productCodes = new string[] { 
                SAAS_DATA_MIGRATION_PRODUCT_CODE,
                SAAS_DOCUMENT_PRODUCT_CODE, 
                SAAS_PRACTICE_PRODUCT_CODE, 
                SAAS_TAXRUNTIME_PRODUCT_CODE, 
                SAAS_WORKSTREAM_PRODUCT_CODE, 
                SAAS_COMMON_PRODUCT_CODE, 
                SAAS_REPORT_ENGINE_PRODUCT_CODE, 
                SAAS_STATUS_TRACKER_PRODUCT_CODE, 
                SAAS_DATASCAN_PRODUCT_CODE,
                SAAS_PRACTICE_MANAGEMENT_CODE,
                OP_DATA_MIGRATION_PRODUCT_CODE,
                OP_DOCUMENT_PRODUCT_CODE,
                OP_DOCUMENT_SERVER_PRODUCT_CODE,
                OP_STATUS_TRACKER_PRODUCT_CODE,
                OP_REPORT_MANAGER_PRODUCT_CODE
            };

            foreach (string productCode in productCodes)
            {
                InstallState installState = MsiQueryProductState(productCode);
                // Only DEFAULT (5) and ABSENT (2) count as installed; LOCAL, SOURCE, ADVERTISED
                // and every negative state count as not installed.
                if (installState == InstallState.INSTALLSTATE_DEFAULT ||
                    installState == InstallState.INSTALLSTATE_ABSENT)
                {
                    return true;
                }
            }
            return false;
        }

        public bool DeleteAllUsersProfileDirectory()
        {
            // The shared folder under CommonApplicationData holds data for all listed products, so
            // it is deleted only when none of them reports an installed state.
            if (ProductsInstalled() == false)
            {
                try
                {
                    //Delete the ELDETEC directory only if none of the related products are installed.
                    string allUsersProfileDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ELDETEC");
                    _session.Log("Deleting " + allUsersProfileDirectory);
                    // A recursive delete; when the folder is missing the exception is logged and
                    // false is returned, so false means either products remain or the delete
                    // failed.
                    Directory.Delete(allUsersProfileDirectory, true);
                }
                catch (Exception ex)
                {
                    _session.Log("Exception: " + ex.Message);
                    return false;
                }
            }
            else
            {
                _session.Log("Products still installed. Skip deleting ELDETEC cache.");
                return false;
            }

            return true;
        }



    }
}
