/*
 * Table of error codes as numeric strings, grouped by service area into a 1000 range and a 2000
 * range. Each value in the class is distinct; the numbering skips 1009 to 1014, 1027 and 2007 to
 * 2009. The fields are public static and not readonly, so any code can reassign them at run time.
 * Because the codes are strings, they can be passed directly as names to message lookups such as
 * PfxResourceManager.GetString.
 */
namespace Melrilix.Prosystemfx.Common
{
	public class ExceptionConstants
	{
		/// <summary>
		/// Nothing to initialize: every member is static and set by its field initializer, so an
		/// instance holds no state.
		/// </summary>
		public ExceptionConstants()
		{
		}

        //Gen Exceptions
        public static string Communication_Exception = "1000";
        public static string Database_Exception = "1001";
        public static string Invalid_SecureID = "1002";
        public static string Unknown_Exception = "1003";

        // General application services        
        public static string GetApplicationVersionDetails_Error = "1004";
        public static string GetApplications_Error = "1005";
        public static string GetApplicationVersions_Error = "1006";
        public static string SaveApplicationVersion_Error = "1007";
        public static string DeleteApplicationVersion_Error = "1008";

        // Validations
        public static string Validation_Invalid_Description = "1015";
        public static string Validation_Invalid_Version = "1016";
        public static string Validation_Invalid_Release_Notes_URL = "1017";
        public static string Validation_Invalid_Release_Year = "1018";
        public static string Validation_Invalid_ApplicationID = "1019";
        public static string Validation_Version_Already_Exists = "1020";

        // email service
        public static string NewReleaseNotification_Error = "1021";
        public static string GetBatchEmails_Error = "1022";
        public static string GetEmailDetails_Error = "1023";
        public static string ReProcessMaster_Error = "1024";
        public static string ReSubmitEmail_Error = "1025";
        public static string Validation_EmptyBatchGuid = "1026";

        /// <summary>
        /// Code 1028 follows 1026 directly; 1027 is not assigned in this class.
        /// </summary>
        public static string GetTaxAccountApplications_Error = "1028";

        //Gen Services Errors
        public static string DatabaseError_RecordNotFound = "2001";
        public static string DatabaseError_Batch_NotProcessed = "2002";
        public static string DatabaseError_Batch_IsInQueue = "2003";
        public static string DatabaseError_Email_NotProcessed = "2004";
        public static string DatabaseError_Email_IsInQueue = "2005";
        public static string DatabaseError_Batch_IsInReProcessed = "2006";

        // Welcome, New Release & Pro-Sys Releases Notification
        public static string Validation_Invalid_OSDApplID = "2010";

        // IR/TR Organizer Update Notification
        public static string Validation_InvalidORCreditHold_Account = "2011";
        /// <summary>
        /// Per-notification variants of the OSD application ID check run from 2012 to 2015, after
        /// the general code 2010.
        /// </summary>
        public static string Validation_Welcome_Invalid_OSDApplID = "2012";
        public static string Validation_NewProduct_Invalid_OSDApplID = "2013";
        public static string Validation_OrderAck_Invalid_OSDApplID = "2014";
        public static string Validation_ReleaseNotification_Invalid_OSDApplID = "2015";

        public static string ResetPassword_Failed = "2016";
        public static string ForceChangePassword_Failed = "2017";

		/// <summary>
		/// The codes from 2018 to 2027 form one consecutive run with no gaps.
		/// </summary>
		public static string ProcessingOSDEmail_Failed = "2018";
        public static string NoEmailRecordsFoundForProcess = "2019";
        public static string SendOSDEmail_Error = "2020";
        public static string NoEmailMasterRecordsFoundForProcess = "2021";
        public static string RetryReachedMaxCount_Failed = "2022";
        public static string ProcessNewOSDEmailMasters_Error = "2023";
        public static string EmailMaster_GetBatchResult_Error = "2024";
        public static string Validation_Empty_Emails = "2025";
        public static string NoReleaseAvailableForSendingEmail = "2026";
        public static string MiscInfoEmpty = "2027";
	}
}
