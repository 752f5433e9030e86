/*
 * Turns the numbers of two error enums into prefixed error-code strings, throws exceptions that
 * carry those codes, and maps a code string back to readable text. Each code is the fixed prefix
 * followed by the enum member's number, so InvalidAccountNo (71002) becomes "PFXIUM71002". A
 * caller either takes the string from GetErrorCode or GetSqlServerErrorCode, or lets a Throw
 * method raise it. GetErrorMessage later splits such a string on the parameter separator and looks
 * up the first piece. The class holds no state, all its methods are static, and both enums are
 * nested inside it.
 */
#region

using System;

#endregion

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary>
    /// error code formattig is like PFXIUC12345,dd
    /// where first 3 alphbets are product code
    /// IU is for IU related error codes and component shortcode for other component codes
    /// followed by 3 digits used for service area ( Staging,Rerpository,Mapping etc., )
    /// followed by indiviual error codes
    /// dd is the optional parameters that will be used when formatting the error message
    /// </summary>
    public sealed class IUExceptionHelper
    {
        /// <summary>
        /// Shared by every code built here, for IU and SQL constants alike, so SQL codes such as
        /// 18006 also come out as "PFXIUM18006", which is the form GetErrorMessage matches in its
        /// case labels.
        /// </summary>
        private const string ErrorCodePrefix = "PFXIUM";
        /// <summary>
        /// Public so callers can build or split the same form. GetErrorMessage splits on it, and
        /// the parameter overload of ThrowValidationException puts it between code and parameter.
        /// </summary>
        public const char ErrorParameterSplitChar = ';';

        /// <summary>
        /// Returns the error code for the given IUErrorConstant
        /// </summary>
        /// <param name="exceptionConstants"></param>
        /// <returns></returns>
        public static string GetErrorCode(IUErrorConstant exceptionConstants)
        {
            // Looking up the name, parsing it and converting to Int64 turns the member into its
            // underlying number, e.g. BaseVersionNotExistInDB gives 71107. A value that is not a
            // defined member gets a null name from Enum.GetName, and Enum.Parse then throws
            // ArgumentNullException, so only named members produce a code.
            var constant = Convert.ToInt64(Enum.Parse(typeof(IUErrorConstant), Enum.GetName(typeof(IUErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            // Invariant culture keeps the digits free of culture-specific formatting, so the
            // result matches the literal case labels in GetErrorMessage.
            return ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        //Overload method
        public static string GetErrorCode(IUErrorConstant exceptionConstants, string parameter)
        {
            long constant = Convert.ToInt64(Enum.Parse(typeof(IUErrorConstant), Enum.GetName(typeof(IUErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            // The parameter follows a comma, e.g. InvalidAccountNo with "42" gives
            // "PFXIUM71002,42". A null parameter concatenates as empty and leaves a trailing
            // comma.
            return ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + parameter;

        }

        /// <summary>
        /// Same conversion as GetErrorCode, but over SqlErrorConstant, whose members carry explicit
        /// even numbers, so ConcurrencyViolationError yields "PFXIUM18002".
        /// </summary>
        public static string GetSqlServerErrorCode(SqlErrorConstant exceptionConstants)
        {
            var constant = Convert.ToInt64(Enum.Parse(typeof(SqlErrorConstant), Enum.GetName(typeof(SqlErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            return ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        //Overload method
        public static string GetSqlServerErrorCode(SqlErrorConstant exceptionConstants, string parameter)
        {
            long constant = Convert.ToInt64(Enum.Parse(typeof(SqlErrorConstant), Enum.GetName(typeof(SqlErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            // Joined with a comma like the IU overload: SqlConnectionError with "db1" gives
            // "PFXIUM18006,db1".
            return ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + parameter;
        }

        /// <summary>
        /// Always throws and never returns normally, so code after a call runs only if the
        /// exception is caught. The message is the bare code with no parameter.
        /// </summary>
        public static void ThrowConfigurationException(IUErrorConstant exceptionConstants)
        {
            var constant = Convert.ToInt64(Enum.Parse(typeof (IUErrorConstant), Enum.GetName(typeof (IUErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            throw new Exceptions.ConfigurationException(ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same conversion as above, but raises DataValidationException. The message is the bare
        /// code, so GetErrorMessage on it returns the parameterless text for that code.
        /// </summary>
        public static void ThrowValidationException(IUErrorConstant exceptionConstants)
        {
            var constant = Convert.ToInt64(Enum.Parse(typeof(IUErrorConstant), Enum.GetName(typeof(IUErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            throw new Exceptions.DataValidationException(ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        public static void ThrowValidationException(IUErrorConstant exceptionConstants, string parameter)
        {
            var constant = Convert.ToInt64(Enum.Parse(typeof(IUErrorConstant), Enum.GetName(typeof(IUErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            // Joins code and parameter with the split character, the form GetErrorMessage expects:
            // InvalidAccountNo with "A1" gives "PFXIUM71002;A1", which GetErrorMessage turns into
            // "Invalid Account number. A1".
            throw new Exceptions.DataValidationException(ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture) + ErrorParameterSplitChar + parameter);
        }

        public static void ThrowMalformedSqlException(SqlErrorConstant exceptionConstants)
        {
            var constant = Convert.ToInt64(Enum.Parse(typeof(SqlErrorConstant), Enum.GetName(typeof(SqlErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            // Raised with the bare SQL code, e.g. "PFXIUM18016" for MalformedSqlExpression.
            throw new MalformedSqlException(ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        //Overload method
        public static void ThrowMalformedSqlException(SqlErrorConstant exceptionConstants, string parameter)
        {
            var constant = Convert.ToInt64(Enum.Parse(typeof(SqlErrorConstant), Enum.GetName(typeof(SqlErrorConstant), exceptionConstants)), System.Globalization.CultureInfo.InvariantCulture);
            // Here the parameter follows a single space, e.g. InvalidSyntaxNear with "FROM" gives
            // "PFXIUM18018 FROM".
            throw new MalformedSqlException(ErrorCodePrefix + constant.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + parameter);
        }

        /// <summary>
        /// Takes a code string in the code;parameter form and returns display text. A null argument
        /// throws NullReferenceException at the Split call. An empty string falls to the default
        /// and comes back empty.
        /// </summary>
        public  static string GetErrorMessage(string errorCode)
         {
            // Splitting on ';' separates the code from its parameters. The first piece chooses the
            // case, and the array length chooses between the parameterised text and the plain
            // text.
            var errorCodeArr = errorCode.Split(ErrorParameterSplitChar);
            string errorMessage = string.Empty;
            // Case labels are exact, case-sensitive string matches on the prefixed code, so any
            // text after the code that ';' does not split off prevents a match and sends the
            // string to the default.
            switch (errorCodeArr[0])
            {
                case "PFXIUM71000":
                    // Exactly two pieces means one parameter. A parameter that itself contains ';'
                    // yields three or more pieces and drops to the plain text. Example:
                    // "PFXIUM71000;timeout" gives "Please check server log to get error detail.
                    // timeout".
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format ("Please check server log to get error detail. {0}",errorCodeArr[1]);
                    else
                        errorMessage = "Please check server log to get error detail.";
                    break;

                case "PFXIUM71001":
                    if (errorCodeArr.Length == 2)
                     errorMessage = string.Format("Account number is null or empty. {0}", errorCodeArr[1]);
                     else
                        errorMessage = "Account number is null or empty.";
                    break;

                case "PFXIUM71002":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Invalid Account number. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Invalid Account number.";
                    break;

                case "PFXIUM71101":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Segment Code is null or empty. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Segment Code is null or empty.";
                    break;

                case "PFXIUM71102":
                    errorMessage = "Segment Code is not configured in GatewayWebService config file. {0}";
                    break;

                case "PFXIUM71103":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Product token is null or empty. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Product token is null or empty.";
                    break;

                case "PFXIUM71104":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Invalid product token. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Invalid product token.";
                    break;

                // Example: "PFXIUM71107;2.1" gives "Base version is not available in DB. Base
                // version :2.1".
                case "PFXIUM71107":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Base version is not available in DB. Base version :{0}", errorCodeArr[1]);
                    else
                        errorMessage = "Base version is not available in DB.";
                    break;

                case "PFXIUM71108":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Invalid product version.", errorCodeArr[1]);
                    else
                        errorMessage = "Invalid product version.";
                    break;

                case "PFXIUM71109":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Storage path is not exist.", errorCodeArr[1]);
                    else
                        errorMessage = "Storage path is not exist.";
                    break;

                case "PFXIUM71110":
                    // This code needs two parameters: "PFXIUM71110;3.0;3.1" splits into three
                    // pieces and reports 3.0 as the provided version and 3.1 as the manifest
                    // version. With only one parameter the plain text is returned.
                    if (errorCodeArr.Length == 3)
                        errorMessage = string.Format("Mismatch in provided version and manifest file's version. Provided version :{0} ReleaseManifest version : {1}", errorCodeArr[1], errorCodeArr[2]);
                    else
                        errorMessage = "Mismatch in provided version and manifest file's version.";
                    break;

                case "PFXIUM71111":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("ProductKey not available in MappingList. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "ProductKey not available in MappingList.";
                    break;
                
                case "PFXIUM71112":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Product Token not available in MappingList. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Product Token not available in MappingList.";
                    break;

                case "PFXIUM71113":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("ReleaseManifest file not found. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "ReleaseManifest file not found.";
                    break;

                // This code and the next two put a CR LF before the parameter, so the parameter
                // prints on its own line.
                case "PFXIUM71114":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Invalid number of arguments. \r\n{0}", errorCodeArr[1]);
                    else
                        errorMessage = "Invalid number of arguments.";
                    break;

                case "PFXIUM71115":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Staging folder not exist. \r\n Staging folder: {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Staging folder not exist.";
                    break;

                case "PFXIUM71116":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("ReleaseManifest.xml file is not exist.. \r\n File Path: {0}", errorCodeArr[1]);
                    else
                        errorMessage = "ReleaseManifest.xml file is not exist.";
                    break;

                case "PFXIUM71117":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Invalid environment code:{0}", errorCodeArr[1]);
                    else
                        errorMessage = "Invalid environment code.";
                    break;

                case "PFXIUM71118":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Invalid ReleaseManifest file. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Invalid ReleaseManifest file.";
                    break;

                case "PFXIUM71201":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Provided product version is not available at Repository location. ", errorCodeArr[1]);
                    else
                        errorMessage = "Provided product version is not available at Repository location.";
                    break;

                case "PFXIUM71202":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Mismatch product version in Release manifest file. ", errorCodeArr[1]);
                    else
                        errorMessage = "Mismatch product version in Release manifest file.";
                    break;

                case "PFXIUM71203":
                    // Both placeholders are filled: "PFXIUM71203;Client;Office" gives "Client.msi
                    // file is not available at setup folder for Office". With one parameter the
                    // generic text is used.
                    if (errorCodeArr.Length == 3)
                        errorMessage = string.Format("{0}.msi file is not available at setup folder for {1}", errorCodeArr[1], errorCodeArr[2]);
                    else
                        errorMessage = "Msi file is not found at setup folder.";
                    break;

                case "PFXIUM71204":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("SetUp.exe file is not found at Product's setup folder. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "SetUp.exe file is not found at Product's setup folder.";
                    break;

                case "PFXIUM71205":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Setup folder is not available for :{0}", errorCodeArr[1]);
                    else
                        errorMessage = "Setup folder is not available.";
                    break;

                case "PFXIUM71206":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Directory not exist at repository location. <location>: {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Directory not exist at repository location.";
                    break;

                case "PFXIUM71207":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Data record is not available in Product table. Product Token : {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Product record is not available in Product table.";
                    break;

                case "PFXIUM71208":
                    // Needs two parameters, the provided ReleaseName first and the one read from
                    // ReleasePatchInfo.xml second, e.g. "PFXIUM71208;R1;R2" reports R1 as provided
                    // and R2 as found in the file.
                    if (errorCodeArr.Length == 3)
                        errorMessage = string.Format("Mismatch in ReleaseName between provided ReleaseName and ReleaseName inside ReleasePatchInfo.xml file. Provided: {0} ReleaseName inside ReleasePatchInfo.xml file: {1}", errorCodeArr[1], errorCodeArr[2]);
                    else
                        errorMessage = "Mismatch in ReleaseName between provided ReleaseName and ReleaseName inside ReleasePatchInfo.xml file.";
                    break;

                case "PFXIUM71209":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Patch folder is not found at Repository location for provided product version. ", errorCodeArr[1]);
                    else
                        errorMessage = "Patch folder is not found at Repository location for provided product version.";
                    break;

                case "PFXIUM71210":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Msp file is not found at Repository location. ", errorCodeArr[1]);
                    else
                        errorMessage = "Msp file is not found at Repository location.";
                    break;

                case "PFXIUM71211":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("PatchInfo.xml file is not found at Repository location. ", errorCodeArr[1]);
                    else
                        errorMessage = "PatchInfo.xml file is not found at Repository location.";
                    break;

                case "PFXIUM71212":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("PatchInfo.xml file is invalid at Repository location. ", errorCodeArr[1]);
                    else
                        errorMessage = "PatchInfo.xml file is invalid at Repository location.";
                    break;

                case "PFXIUM71213":
                    // Like 71203, this takes two parameters, the first becoming the exe file name:
                    // "PFXIUM71213;Db;Server" gives "Db.exe file is not available under setup
                    // folder for Server ".
                    if (errorCodeArr.Length == 3)
                        errorMessage = string.Format("{0}.exe file is not available under setup folder for {1} ", errorCodeArr[1], errorCodeArr[2]);
                    else
                        errorMessage = "Database Product Exe file is not found.";
                    break;

                case "PFXIUM71214":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("SetupInfo.xml file is not found at Repository location. ", errorCodeArr[1]);
                    else
                        errorMessage = "SetupInfo.xml file is not found at Repository location.";
                    break;

                case "PFXIUM71215":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("SetupInfo.xml file is invalid at Repository location. ", errorCodeArr[1]);
                    else
                        errorMessage = "SetupInfo.xml file is invalid at Repository location.";
                    break;
                
                // Cases jump from 71215 to 71407. Codes 71301 and 71302 and 71400 to 71406 have no
                // entry, nor do 71105 and 71106, so they return unchanged through the default.
                case "PFXIUM71407":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Office Guid is not configured for the current office. ", errorCodeArr[1]);
                    else
                        errorMessage = "Office Guid is not configured for the current office.";
                    break;

                case "PFXIUM71408":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Office Local Repository not Configured for the current office.", errorCodeArr[1]);
                    else
                        errorMessage = "Office Local Repository not Configured for the current office.";
                    break;

                case "PFXIUM71409":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Sync from Firm Repository to Local office Repository failed.", errorCodeArr[1]);
                    else
                        errorMessage = "Sync from Firm Repository to Local office Repository failed.";
                    break;

                case "PFXIUM71410":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Compute total size to be synced failed.", errorCodeArr[1]);
                    else
                        errorMessage = "Compute total size to be synced failed.";
                    break;

                case "PFXIUM71411":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("There are no releases to be synced.", errorCodeArr[1]);
                    else
                        errorMessage = "There are no releases to be synced.";
                    break;

                // The six SQL connection-type codes share one text. The other SqlErrorConstant
                // codes, such as 18000 or 18016, have no case and come back unchanged.
                case "PFXIUM18006":
                case "PFXIUM18008":
                case "PFXIUM18010":
                case "PFXIUM18012":
                case "PFXIUM18014":
                case "PFXIUM18032":
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Sql/Database connection error. To get more detail please check server log. {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Sql/Database connection error. To get more detail please check server log.";
                    break;

                case "PFXIUM71422":
                    // The parameterised form names the location, while the plain form asks for the
                    // folder to be deleted manually.
                    if (errorCodeArr.Length == 2)
                        errorMessage = string.Format("Unable to delete the directory from the repository location. <location>: {0}", errorCodeArr[1]);
                    else
                        errorMessage = "Unable to delete the directory from the repository location. Delete the folder from manually";
                    break;
                default:
                    // Any unmatched code is returned whole, parameters and separators included,
                    // e.g. "PFXIUM71105;x" comes back as "PFXIUM71105;x".
                    errorMessage = errorCode;
                    break;
            }
            // Every case assigns non-empty text and the default returns the input, so the result
            // is empty only when the input string was empty.
            return errorMessage;
         }

        /// <summary>
        /// Values count up by one from the explicit anchors, so a member's code is its anchor plus
        /// its offset: ProductCodeListEmpty is 71105 and DuplicateProductTokenInDB is 71106.
        /// Inserting or reordering a member shifts the numbers of every later member up to the next
        /// anchor, which changes the codes GetErrorMessage matches.
        /// </summary>
        public enum IUErrorConstant
        {
            /// <summary>
            /// Block 710xx; AccountNoNullOrEmpty and InvalidAccountNo follow as 71001 and 71002.
            /// </summary>
            Unknown = 71000,
            AccountNoNullOrEmpty,
            InvalidAccountNo,

            /// <summary>
            /// Block 711xx runs from 71101 to 71118, with InvalidReleaseManifestFile as 71118.
            /// </summary>
            SegmentCodeNullOrEmpty = 71101,
            SegmentCodeNotConfiguredInGatewayConfig,
            ProductTokenNullOrEmpty,
            InvalidProductToken,
            ProductCodeListEmpty,
            DuplicateProductTokenInDB,
            BaseVersionNotExistInDB,
            InvalidProductVersion,
            StoragePathNotExist,
            MismatchVersionInRepository,
            ProductKeyNotAvailableInMapping,
            ProductTokenNotAvailableInMapping,
            InvalidParameterReleaseManifestFilePath,
            InvalidNoOfArguments,
            StagingFolderNotExist,
            ReleaseManifestFileNotExist,
            InvalidSegmentCode,
            InvalidReleaseManifestFile,


            /// <summary>
            /// Block 712xx runs from 71201 to 71215, ending at InvalidSetupInfoXmlFile.
            /// </summary>
            InvalidProductVersionToCreateRelease = 71201,
            MismatchProductVersion,
            MsiFileNotFoundInSetUpFolder,
            SetUpExeFileNotFoundInSetUpFolder,
            SetUpFolderNotFound,
            DirectoryNotExistInRepository,
            RecordNotExistInProductTable,
            MismatchPatchReleaseGroupInfo,
            PatchFolderNotExist,
            MspFileNotExist,
            PatchInfoXmlFileNotExist,
            InvalidPatchInfoXmlFile,
            DatabaseProductExeFileNotExist,
            SetupInfoXmlFileNotExist,
            InvalidSetupInfoXmlFile,

            /// <summary>
            /// These are 71301 and 71302; GetErrorMessage has no case for either.
            /// </summary>
            IUComponentNotPublished = 71301,
            IUComponentReleaseInfoXmlNotFound,

            /// <summary>
            /// Counting from 71400, InvalidMaintenanceStatusForCO is 71406, so the explicit 71407
            /// on OfficeGuidNotConfigured continues the same run with no gap or clash.
            /// LocalOfficeSyncFailed, ComputeTotalSizeFailed and NoReleaseAvaliableToBeSynced then
            /// follow as 71409 to 71411.
            /// </summary>
            OfficeMaintenanceRecordNotExist = 71400,
            InvalidOfficeMaintenanceRecord,
            NoOfficeRecordFoundInDB,
            ProvidedIUComponentTypeNotSupported,
            ProvidedMaintenanceStatusNotSupported,
            ProductVersionNotExistInDB,
            InvalidMaintenanceStatusForCO,
            OfficeGuidNotConfigured = 71407,
            OfficeLocalRepositoryNotConfigured,
            LocalOfficeSyncFailed,
            ComputeTotalSizeFailed,
            NoReleaseAvaliableToBeSynced,

            /// <summary>
            /// The explicit 71422 leaves 71412 to 71421 unassigned in this enum. InvalidPageSize is
            /// 71423 and ServiceUserAccessFault is 71424.
            /// </summary>
            UnableToDeleteFolderFromRepository = 71422,
            InvalidPageSize,
            ServiceUserAccessFault

        }

        /// <summary>
        /// Every member has an explicit even value, so reordering members leaves the codes
        /// unchanged. GetSqlServerErrorCode and ThrowMalformedSqlException turn them into the same
        /// prefixed form as the IU codes.
        /// </summary>
        public enum SqlErrorConstant
        {
            ValidationError = 18000,
            ConcurrencyViolationError = 18002,
            SqlUserRaisedError = 18004,
            /// <summary>
            /// This member, the next four, and DatabaseError are the codes that GetErrorMessage
            /// reports as connection errors.
            /// </summary>
            SqlConnectionError = 18006,
            SqlRemoteConnectionError = 18008,
            EstablishingConnectionError = 18010,
            TransportLevelError = 18012,
            UnknownError = 18014,
            /// <summary>
            /// Its code "PFXIUM18016" has no text in GetErrorMessage, so it is displayed as the
            /// bare code.
            /// </summary>
            MalformedSqlExpression = 18016,
            InvalidSyntaxNear = 18018,
            QueryContainsReservedKeyword = 18020,
            InvalidOperandType = 18022,
            InvalidJoinType = 18024,
            QueryContainMultipleSelectClause = 18026,
            MissMatchedLeftOrRightParenthesis = 18028,
            ActiveReferencesExistError = 18030,
            DatabaseError = 18032
        }
    }
}
