using System;
using System.Runtime.InteropServices;
using MELRILIX.Pfx.PSI.ComInterop;
using MELRILIX.Pfx.TPI.SDK.Client.Exception;
using MELRILIX.Pfx.TPI.SDK.Client.Interfaces;
using MELRILIX.Pfx.TPI.SDK.Common;
using MELRILIX.Pfx.TPI.SDK.Exceptions;
using System.Collections.Generic;
using System.Xml;
using MELRILIX.Pfx.TPI.SDK.Firm;
using MELRILIX.Pfx.TPI.SDK.Security;
using System.Diagnostics.CodeAnalysis;


namespace MELRILIX.Pfx.TPI.SDK.Client
{
    /// <summary>
    /// Class with methods to handle adding clients using Excel, using Xml and for determining
    /// and validating the Clients Excel Template.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class PfxClient : IPfxClient
    {
        #region Private Members

        ClientIntegrationClass clientIntegration;
        String PfxSessionGuid = string.Empty;
        int TargetProcessorID;
        /// <summary>
        /// Every call this class makes into ClientIntegrationClass passes this as the source
        /// processor. Only TargetProcessorID changes with the session's platform.
        /// </summary>
        int SourceProcessorID = 101;//Local machine based would have exe processor id as 101

        PfxFirm firmSDK;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PfxClient"/> class.
        /// </summary>
        /// <param name="pfxSessionGuid">The pfx session GUID.</param>
        public PfxClient(String pfxSessionGuid)
        {
            // The session GUID is stored first because the target-platform lookup and PfxFirm
            // below both take it.
            PfxSessionGuid = pfxSessionGuid;
            clientIntegration = new ClientIntegrationClass();
            // The target ID is the local source ID (101) plus the platform ID returned for this
            // session. For example, platform 2 gives 103. It has to be computed after
            // PfxSessionGuid is set, because the lookup uses the session.
            TargetProcessorID = 101 + Authentication.GetTargetPlatformID(PfxSessionGuid);
            // The firm lookup-type getters below all go through this one PfxFirm instance for the
            // same session.
            firmSDK = new PfxFirm(PfxSessionGuid);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Method for adding Clients. Data will be fetched based on supplied template and will be added as clients.
        /// We can use GetClientTemplateSettings method to get Template settings.
        /// </summary>
        /// <param name="templateFilePath">Full path of the template file.</param>
        /// <returns></returns>
        public ISdkResult AddClients(string templateFilePath)
        {
            string Result;
            try
            {
                Result = string.Empty;
                // The template path is passed through unchanged. Whether a null or empty path is
                // accepted is decided by the COM layer.
                Result = clientIntegration.AddClientsWithTemplate(SourceProcessorID, TargetProcessorID, PfxSessionGuid, templateFilePath);
                // Every result-returning method here maps an empty or null reply to null instead
                // of an empty SdkResult.
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients using Excel. Data will be fetched based on the given inputs and will be added as clients.
        /// THIS METHOD HAS BEEN DEPRECATED. USE AddClients WITHOUT SPECIFYING officeGuid & businessGuid.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// officeGuid & businessGuid params will be ignored in future release
        /// </summary>
        /// <param name="excelFilePath">Full path of the Excel file</param>
        /// <param name="clientType">Client type of the Excel</param>
        /// <param name="officeGuid">Office guid or identifier which fetches all the clients under that office. Pass null or empty string if addition of clients has to be made for entire Firm.</param>
        /// <param name="businessGuid">Business user guid or identifier which fetches all those clients assigned to that user. Pass null or empty string if processing has to be done for all users</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        [Obsolete("Use other AddClients without officeGuid, businessGuid parameters")]
        public ISdkResult AddClients(String excelFilePath, ClientType clientType, String officeGuid, String businessGuid, string templateFilePath, bool silentMode)
        {
            string Result = string.Empty;
            try
            {
                // Mode 1 means the data argument is an Excel file path. silentMode travels as 1 or
                // 0, not as a bool, across COM.
                Result = clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 1, excelFilePath, clientType.ToString(), officeGuid, businessGuid, templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients using Excel. Data will be fetched based on the given inputs and will be added as clients.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// </summary>
        /// <param name="excelFilePath">Full path of the Excel file</param>
        /// <param name="clientType">Client type of the Excel</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        public ISdkResult AddClients(String excelFilePath, ClientType clientType, string templateFilePath, bool silentMode)
        {
            string Result;
            try
            {
                Result = string.Empty;
                // The non-obsolete overloads send Guid.Empty strings for office and business,
                // which is "00000000-0000-0000-0000-000000000000", in place of caller values.
                Result = clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 1, excelFilePath, clientType.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients based on Xml file supplied as input. Data will be fetched based on the given inputs and will be added as clients.
        /// THIS METHOD HAS BEEN DEPRECATED. USE AddClients WITHOUT SPECIFYING officeGuid & businessGuid.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// officeGuid & businessGuid params will be ignored in future release
        /// </summary>
        /// <param name="xmlClientList">Xml containing the clients to be added</param>
        /// <param name="clientType">Client type of the Xml</param>
        /// <param name="officeGuid">Office guid or identifier which fetches all the clients under that office. Pass null or empty string if addition of clients has to be made for entire Firm.</param>
        /// <param name="businessGuid">Business user guid or identifier which fetches all those clients assigned to that user. Pass null or empty string if processing has to be done for all users</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        [Obsolete("Use other AddClients without officeGuid, businessGuid parameters")]
        public ISdkResult AddClients(XmlDocument xmlClientList, ClientType clientType, String officeGuid, String businessGuid, string templateFilePath, bool silentMode)
        {
            string Result = String.Empty;
            try
            {
                // A null document is rejected here. Otherwise OuterXml below would throw
                // NullReferenceException, and that would be reported under the same add-failed
                // code.
                if (xmlClientList == null)
                {
                    throw new InvalidDataException();
                }
                // Mode 2 means the data argument is the XML text itself, taken from OuterXml,
                // rather than a path.
                Result = clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 2, xmlClientList.OuterXml, clientType.ToString(), officeGuid, businessGuid, templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients based on Xml file supplied as input. Data will be fetched based on the given inputs and will be added as clients.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// </summary>
        /// <param name="xmlClientList">Xml containing the clients to be added</param>
        /// <param name="clientType">Client type of the Xml</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        public ISdkResult AddClients(XmlDocument xmlClientList, ClientType clientType, string templateFilePath, bool silentMode)
        {
            string Result;
            try
            {
                if (xmlClientList == null)
                {
                    throw new InvalidDataException();
                }
                Result = string.Empty;
                Result = clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 2, xmlClientList.OuterXml, clientType.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients based on the given data contract having the client data. Data will be fetched based on the given inputs and will be added as clients.
        /// THIS METHOD HAS BEEN DEPRECATED. USE AddClients WITHOUT SPECIFYING officeGuid & businessGuid.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// officeGuid & businessGuid params will be ignored in future release
        /// </summary>
        /// <typeparam name="T">Any valid data contract having clients</typeparam>
        /// <param name="dataContract">The data contract.</param>
        /// <param name="officeGuid">Office guid or identifier which fetches all the clients under that office. Pass null or empty string if addition of clients has to be made for entire Firm.</param>
        /// <param name="businessGuid">Business user guid or identifier which fetches all those clients assigned to that user. Pass null or empty string if processing has to be done for all users</param>
        /// <returns></returns>
        [Obsolete("Use other AddClients without officeGuid, businessGuid parameters")]
        public ISdkResult AddClients<T>(T dataContract, String officeGuid, String businessGuid)
        {
            ClientType cType;
            string Result, specificClientTypeData;

            try
            {
                // This initial value is overwritten through the out parameter on every path.
                cType = ClientType.CUSTOM;
                // An unrecognised contract type yields an empty string. The call below is then
                // skipped and null is returned.
                specificClientTypeData = GetSerializedDataContract<T>(dataContract, out cType);
                Result = string.Empty;
                if (!String.IsNullOrEmpty(specificClientTypeData))
                {
                    // Mode 3 is the data-contract mode. The template path is always empty and
                    // silent mode is always 1, so these overloads never show popups.
                    Result = clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 3, specificClientTypeData, cType.ToString(), officeGuid, businessGuid, String.Empty, 1);
                }
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients based on the given data contract having the client data. Data will be fetched based on the given inputs and will be added as clients.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// </summary>
        /// <typeparam name="T">Any valid data contract having clients</typeparam>
        /// <param name="dataContract">The data contract.</param>
        /// <returns></returns>
        public ISdkResult AddClients<T>(T dataContract)
        {
            ClientType cType;
            string Result, specificClientTypeData;

            try
            {
                cType = ClientType.CUSTOM;
                specificClientTypeData = GetSerializedDataContract(dataContract, out cType);
                Result = string.Empty;
                if (!String.IsNullOrEmpty(specificClientTypeData))
                {
                    // Same as the obsolete overload, but with Guid.Empty strings for office and
                    // business.
                    Result = clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 3, specificClientTypeData, cType.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), String.Empty, 1);
                }
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Creates the template from excel as input
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetch that corresponding office, user.
        /// </summary>
        /// <param name="excelFilePath">Full path of the Excel file</param>
        /// <param name="clientType">Client type of the Excel</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        public void CreateTemplate(String excelFilePath, ClientType clientType, string templateFilePath)
        {
            try
            {
                // Mode 4 is Excel input for template creation, matching
                // CreateTemplate(IImportRequestBase).
                clientIntegration.CreateTemplate(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 4, excelFilePath, clientType.ToString(), templateFilePath);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException = new PSISDKException(PSISDKExceptionConstants.ClientImport_CreateTemplate_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Creates the template from xml as input
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetch that corresponding office, user.
        /// </summary>
        /// <param name="xmlClientList">Xml containing the clients</param>
        /// <param name="clientType">Client type of the Xml</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        public void CreateTemplate(XmlDocument xmlClientList, ClientType clientType, String templateFilePath)
        {
            try
            {
                // This overload has no null check. A null xmlClientList throws
                // NullReferenceException on OuterXml, and it is reported as
                // ClientImport_CreateTemplate_Failed. Mode 5 is XML input.
                clientIntegration.CreateTemplate(SourceProcessorID, TargetProcessorID, PfxSessionGuid, 5, xmlClientList.OuterXml, clientType.ToString(), templateFilePath);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException = new PSISDKException(PSISDKExceptionConstants.ClientImport_CreateTemplate_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for adding Clients through MELRILIX Client Manager.
        /// It will fetch required clients and add them to clients database.
        /// To know the list of supported parameters in client Manager,
        /// Please refer AddClientUsingClientManager_SupportedParameters.doc
        /// located in TPI folder of SDK.
        /// </summary>
        /// <param name="emailAddress">Email id of the Responsible Individual to be fetched and added.</param>
        public void AddClientUsingClientManager(String emailAddress)
        {
            try
            {

                // The email address goes in the data slot as plain text with client type CUSTOM
                // and silent mode 1. Whatever string the COM call returns is discarded, so
                // failures show up only as exceptions.
                clientIntegration.AddClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (Int32)ServerMethodType.AddClientUsingClientManagerInput, emailAddress, ClientType.CUSTOM.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), string.Empty, 1);

            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating clients. Data will be fetched based on supplied template and will be updated as clients.
        /// Only clients present in firm will be eligible for update.
        /// We can use GetClientTemplateSettings method to get Template settings.
        /// </summary>
        /// <param name="templateFilePath">Full path of the template file.</param>
        /// <returns></returns>
        public ISdkResult UpdateClients(string templateFilePath)
        {
            string Result;
            try
            {
                Result = string.Empty;
                // Updates use their own template entry point. An empty reply maps to null, just as
                // for adds.
                Result = clientIntegration.UpdateClientsWithTemplate(SourceProcessorID, TargetProcessorID, PfxSessionGuid, templateFilePath);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating Clients using Excel. Data will be fetched based on the given inputs and will be updated as clients.
        /// Only clients present in firm will be eligible for update.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// </summary>
        /// <param name="excelFilePath">Full path of the Excel file</param>
        /// <param name="clientType">Client type of the Excel</param>
        /// <param name="officeGuid">Office guid or identifier which fetches all the clients under that office. Pass null or empty string if updates of clients has to be made for entire Firm.</param>
        /// <param name="businessGuid">Business user guid or identifier which fetches all those clients assigned to that user. Pass null or empty string if processing has to be done for all users</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        [Obsolete("Use other UpdateClients without officeGuid, businessGuid parameters")]
        public ISdkResult UpdateClients(String excelFilePath, ClientType clientType, String officeGuid, String businessGuid, string templateFilePath, bool silentMode)
        {
            string Result;
            try
            {
                Result = string.Empty;
                // (0 + 7) is simply 7, the Excel update mode. The update XML mode is 8, whereas
                // adds use 1 and 2.
                Result = clientIntegration.UpdateClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (0 + 7), excelFilePath, clientType.ToString(), officeGuid, businessGuid, templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating Clients using Excel. Data will be fetched based on the given inputs and will be added as clients.
        /// Only clients present in firm will be eligible for update.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// </summary>
        /// <param name="excelFilePath">Full path of the Excel file</param>
        /// <param name="clientType">Client type of the Excel</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        public ISdkResult UpdateClients(String excelFilePath, ClientType clientType, string templateFilePath, bool silentMode)
        {
            string Result;
            try
            {
                Result = string.Empty;
                Result = clientIntegration.UpdateClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (0 + 7), excelFilePath, clientType.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating Clients based on Xml file supplied as input. Data will be fetched based on the given inputs and will be updated as clients.
        /// Only clients present in firm will be eligible for update.
        /// THIS METHOD HAS BEEN DEPRECATED. USE UpdateClients WITHOUT SPECIFYING officeGuid & businessGuid.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// officeGuid & businessGuid params will be ignored in future release
        /// </summary>
        /// <param name="xmlClientList">Xml containing the clients to be updated</param>
        /// <param name="clientType">Client type of the Xml</param>
        /// <param name="officeGuid">Office guid or identifier which fetches all the clients under that office. Pass null or empty string if updates of clients has to be made for entire Firm.</param>
        /// <param name="businessGuid">Business user guid or identifier which fetches all those clients assigned to that user. Pass null or empty string if processing has to be done for all users</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        [Obsolete("Use other UpdateClients without officeGuid, businessGuid parameters")]
        public ISdkResult UpdateClients(XmlDocument xmlClientList, ClientType clientType, String officeGuid, String businessGuid, string templateFilePath, bool silentMode)
        {
            string Result;
            try
            {
                if (xmlClientList == null)
                {
                    throw new InvalidDataException();
                }
                Result = String.Empty;
                // Mode 8 is XML update input. As with adds, a null document is rejected first so
                // that OuterXml is never read on null.
                Result = clientIntegration.UpdateClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (0 + 8), xmlClientList.OuterXml, clientType.ToString(), officeGuid, businessGuid, templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating Clients based on Xml file supplied as input. Data will be fetched based on the given inputs and will be updated as clients.
        /// Only clients present in firm will be eligible for update.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// </summary>
        /// <param name="xmlClientList">Xml containing the clients to be updated</param>
        /// <param name="clientType">Client type of the Xml</param>
        /// <param name="templateFilePath">The template file path. If null or empty will use the default template</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        public ISdkResult UpdateClients(XmlDocument xmlClientList, ClientType clientType, string templateFilePath, bool silentMode)
        {
            string Result;
            try
            {
                if (xmlClientList == null)
                {
                    throw new InvalidDataException();
                }
                Result = String.Empty;
                Result = clientIntegration.UpdateClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (0 + 8), xmlClientList.OuterXml, clientType.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), templateFilePath, silentMode ? 1 : 0);
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating Clients based on the given data contract having the client data. Data will be fetched based on the given inputs and will be updated as clients.
        /// Only clients present in firm will be eligible for update.
        /// THIS METHOD HAS BEEN DEPRECATED. USE UpdateClients WITHOUT SPECIFYING officeGuid & businessGuid.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// officeGuid & businessGuid params will be ignored in future release
        /// </summary>
        /// <typeparam name="T">Any valid data contract having clients</typeparam>
        /// <param name="dataContract">The data contract.</param>
        /// <param name="officeGuid">Office guid or identifier which fetches all the clients under that office. Pass null or empty string if updates of clients has to be made for entire Firm.</param>
        /// <param name="businessGuid">Business user guid or identifier which fetches all those clients assigned to that user. Pass null or empty string if processing has to be done for all users</param>
        /// <returns></returns>
        [Obsolete("Use other UpdateClients without officeGuid, businessGuid parameters")]
        public ISdkResult UpdateClients<T>(T dataContract, String officeGuid, String businessGuid)
        {
            ClientType cType;
            string Result, specificClientTypeData;

            try
            {
                cType = ClientType.CUSTOM;
                specificClientTypeData = GetSerializedDataContract<T>(dataContract, out cType);
                Result = string.Empty;
                if (!String.IsNullOrEmpty(specificClientTypeData))
                {
                    // Data-contract updates use the named UpdateClientUsingDataContract value
                    // rather than a literal. They always run silently with an empty template path.
                    Result = clientIntegration.UpdateClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (Int32)ServerMethodType.UpdateClientUsingDataContract, specificClientTypeData, cType.ToString(), officeGuid, businessGuid, String.Empty, 1);
                }
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for updating Clients based on the given data contract having the client data. Data will be fetched based on the given inputs and will be updated as clients.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client based on template supplied.
        /// Only clients present in firm will be eligible for update.
        /// </summary>
        /// <typeparam name="T">Any valid data contract having clients</typeparam>
        /// <param name="dataContract">The data contract.</param>
        /// <returns></returns>
        public ISdkResult UpdateClients<T>(T dataContract)
        {
            ClientType cType;
            string Result, specificClientTypeData;

            try
            {
                cType = ClientType.CUSTOM;
                specificClientTypeData = GetSerializedDataContract(dataContract, out cType);
                Result = string.Empty;
                if (!String.IsNullOrEmpty(specificClientTypeData))
                {
                    // This is the same as the obsolete overload, but with Guid.Empty strings for
                    // office and business.
                    Result = clientIntegration.UpdateClientsWithData(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (Int32)ServerMethodType.UpdateClientUsingDataContract, specificClientTypeData, cType.ToString(), Guid.Empty.ToString(), Guid.Empty.ToString(), String.Empty, 1);
                }
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Gets 10 years e-file details client based on the export type specified
        /// </summary>
        /// <param name="exportType">Type of the export - combination of tax years and tax forms to export.</param>
        /// <param name="filterCriteria">List of expressions to be filter the clients.</param>
        /// <returns></returns>
        public List<ClientBase> ExportClients(ExportType exportType, List<Expression> filterCriteria)
        {
            string filterCondition, Result;
            try
            {
                // The filter list goes out as XmlSerializer output, but the reply is read with the
                // DataContract serializer. The two formats must stay as the COM layer expects
                // them. A null list is passed to the serializer as is.
                filterCondition = XslHelper.XmlSerialization(typeof(List<Expression>), filterCriteria);
                // The export type is sent as its underlying integer value, so the enum values must
                // match what the COM side expects.
                Result = clientIntegration.ExportClients(SourceProcessorID, TargetProcessorID, PfxSessionGuid, (Int32)exportType, filterCondition);
                // An empty reply returns null, not an empty list.
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<List<ClientBase>>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_ExportClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method for exporting clients using templates. Client data will be exported using the given template file.
        /// Pfx Web service internally uses the authentication info passed to fetch those values and fetches the client base on the template settings.
        /// </summary>
        /// <param name="clientType">Entity type</param>
        /// <param name="exportType">Export type</param>
        /// <param name="templateFilePath">Template file path</param>
        /// <param name="outputFilePath">Output file path</param>
        /// <param name="silentMode">if set to true [suppress popups].</param>
        /// <returns></returns>
        public ISdkExportResult ExportClients(ClientType clientType, ExportType exportType, string templateFilePath, string outputFilePath, bool silentMode)
        {
            string Result;
            try
            {
                Result = clientIntegration.ExportClientsWithTemplate(SourceProcessorID, TargetProcessorID, PfxSessionGuid, clientType.ToString(), (Int32)exportType, templateFilePath, outputFilePath, silentMode ? 1 : 0);
                // This reply is read with DeserializeObject rather than the DataContract
                // deserializer used by the other methods, so its format differs from SdkResult
                // replies.
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObject<SdkExportResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_ExportClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Retrieves the firm Email types.
        /// </summary>
        /// <returns>Collection of FirmEmailType</returns>
        public List<FirmEmailType> GetFirmEmailTypes()
        {
            // The firm getters other than GetEmployeePlanSubEntityTypes are not wrapped. Any
            // exception from PfxFirm reaches the caller unchanged.
            return firmSDK.GetFirmEmailTypes();
        }

        /// <summary>
        /// Retrieves the firm Address types.
        /// </summary>
        /// <returns>Collection of FirmAddressType</returns>
        public List<FirmAddressType> GetFirmAddressTypes()
        {
            return firmSDK.GetFirmAddressTypes();
        }

        /// <summary>
        /// Retrieves the firm Phone types.
        /// </summary>
        /// <returns>Collection of FirmPhoneType</returns>
        public List<FirmPhoneType> GetFirmPhoneTypes()
        {
            return firmSDK.GetFirmPhoneTypes();
        }

        /// <summary>
        /// Retrieves the firm IM types.
        /// </summary>
        /// <returns>Collection of FirmInstantMessengerType</returns>
        public List<FirmInstantMessengerType> GetFirmInstantMessengerTypes()
        {
            return firmSDK.GetFirmInstantMessengerTypes();
        }

        /// <summary>
        /// Retrieves the Employee plan sub entity types.
        /// </summary>
        /// <returns>Collection of EmployeePlanSubEntityType</returns>
        public List<EmployeePlanSubEntityType> GetEmployeePlanSubEntityTypes()
        {
            try
            {
                // Only this getter converts non-SDK exceptions, using the
                // ClientImport_EmpPlanSubTypes_Failed code.
                return firmSDK.GetEmployeePlanSubEntityTypes();
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_EmpPlanSubTypes_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Retrieves the Client staff assignment role.
        /// </summary>
        /// <returns>Collection of FirmClientStaffAssignment</returns>
        public List<FirmClientStaffAssignment> GetClientStaffAssignmentTypes()
        {
            return firmSDK.GetClientStaffAssignmentTypes();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each branch below is a separate if, not an else-if. If an object matched more than one
        /// list type, the last matching branch would set both xmlData and clientType. An object of
        /// none of these types returns an empty string with clientType CUSTOM. Callers treat that
        /// as "nothing to send", skip the COM call and return null.
        /// </summary>
        private string GetSerializedDataContract<T>(T dataContract, out ClientType clientType)
        {
            string xmlData = string.Empty;
            // The out parameter must be assigned on every path. CUSTOM is therefore the result for
            // unrecognised input, not only for ClientCustomList.
            clientType = ClientType.CUSTOM;

            ClientCorpList ccl = dataContract as ClientCorpList;
            if (ccl != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientCorpList), ccl);
                clientType = ClientType.CORP;
            }

            ClientIndividualList cil = dataContract as ClientIndividualList;
            if (cil != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientIndividualList), cil);
                clientType = ClientType.INDIVID;
            }

            ClientFiduciaryList cfl = dataContract as ClientFiduciaryList;
            if (cfl != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientFiduciaryList), cfl);
                clientType = ClientType.FIDUCIARY;
            }

            ClientPartnershipList cpl = dataContract as ClientPartnershipList;
            if (cpl != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientPartnershipList), cpl);
                clientType = ClientType.PARTNER;
            }

            ClientSoleProprietorshipList cspp = dataContract as ClientSoleProprietorshipList;
            if (cspp != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientSoleProprietorshipList), cspp);
                clientType = ClientType.SPROP;
            }

            ClientEmployeePlanList cepl = dataContract as ClientEmployeePlanList;
            if (cepl != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientEmployeePlanList), cepl);
                clientType = ClientType.EMPLOYEEPLAN;
            }

            ClientExemptOrganizationList ceol = dataContract as ClientExemptOrganizationList;
            if (ceol != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientExemptOrganizationList), ceol);
                clientType = ClientType.EXEMPTORG;
            }

            // ClientCustomList maps to CUSTOM, the same value as the fallback. Callers cannot tell
            // a custom list from an unrecognised type by clientType alone, only by whether xmlData
            // is empty.
            ClientCustomList ccust = dataContract as ClientCustomList;
            if (ccust != null)
            {
                xmlData = XslHelper.XmlSerialization(typeof(ClientCustomList), ccust);
                clientType = ClientType.CUSTOM;
            }

            return xmlData;
        }

        /// <summary>
        /// This returns true only for a string that parses to a non-empty GUID. Both the empty
        /// string and the literal text "null" count as not given. Text that is not in GUID format
        /// makes the Guid constructor throw rather than return false.
        /// </summary>
        private bool CheckGuidIsValid(string GivenGuid)
        {
            if (GivenGuid != string.Empty && GivenGuid != "null")
            {
                Guid TempGuid = new Guid(GivenGuid);
                // A well-formed all-zero GUID is also treated as not given. This matches the
                // Guid.Empty strings that the newer overloads send for office and business.
                if (TempGuid != Guid.Empty)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        #endregion

        #region MELRILIX Client Import 1.0.0.4 Public Methods
        /// <summary>
        /// Used to Create template file for ClientExcel imports. Template file will be located in the Client Import Inputs folder
        /// as a .cxjz file.
        /// </summary>
        /// <param name="request">Object containing the PSI Object values to which client data import is to be done.</param>
        public void CreateTemplate(IImportRequestBase request)
        {
            try
            {
                string RequestXml = string.Empty;

                // Dispatch uses exact type equality. A subclass of ImportClientExcelRequest or
                // ImportClientXmlRequest matches neither branch. Any request type other than these
                // two does nothing and returns without error.
                if (request.GetType() == typeof(ImportClientExcelRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientExcelRequest), request);

                    clientIntegration.CreateTemplate(
                        SourceProcessorID, TargetProcessorID, PfxSessionGuid, 4,
                        RequestXml, ((ImportClientExcelRequest)request).ClientType.ToString(), "1.0.0.3"
                        );
                }
                else if (request.GetType() == typeof(ImportClientXmlRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientXmlRequest), request);

                    // Mode 5 is XML input, matching the XmlDocument-based CreateTemplate.
                    clientIntegration.CreateTemplate(
                        SourceProcessorID, TargetProcessorID, PfxSessionGuid, 5,
                        RequestXml, ((ImportClientXmlRequest)request).ClientType.ToString(), "1.0.0.3"
                        );
                }
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException = new PSISDKException(PSISDKExceptionConstants.ClientImport_CreateTemplate_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Method to Add Clients into the server.
        /// </summary>
        /// <param name="request">Any Object or Class inherited from IImportRequestBase. Use ImportClientExcelRequest,
        /// ImportClientUsingClientManagerRequest, ImportClientXmlRequest or a Data Contract extending
        /// ImportClientDataContractRequestBase</param>
        /// <returns>Response object. If null, check events in Event Manager. On success, will contain the List
        /// of Response Object, containing client data that has been successfully imported.</returns>
        public ISdkResult Add(IImportRequestBase request)
        {
            string Result, RequestXml;

            try
            {
                Result = string.Empty;
                RequestXml = string.Empty;

                // Dispatch is by exact runtime type, so the order of the branches does not matter
                // for the concrete request classes. A null request throws NullReferenceException
                // here, which is reported as ClientImport_AddClients_Failed. A type that matches
                // no branch leaves Result empty, makes no server call and returns null.
                if (request.GetType() == typeof(ImportWithTemplateRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportWithTemplateRequest), request);

                    Result = clientIntegration.AddClientsWithData(
                                SourceProcessorID,
                                TargetProcessorID,
                                PfxSessionGuid,
                                (Int32)ServerMethodType.AddClients,
                                RequestXml,
                                ClientType.CUSTOM.ToString(),
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3",
                                0
                             );
                }
                else if (request.GetType() == typeof(ImportClientExcelRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientExcelRequest), request);

                    // Mode 1 is the same Excel mode the older path-based AddClients uses. Here the
                    // data slot holds the serialized request rather than a file path.
                    Result = clientIntegration.AddClientsWithData(
                                SourceProcessorID, TargetProcessorID,
                                PfxSessionGuid, 1,
                                RequestXml, ((ImportClientExcelRequest)request).ClientType.ToString(),
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3", 0
                              );
                }
                else if (request.GetType() == typeof(ImportClientXmlRequest))
                {
                    // The cast to ImportXmlRequest succeeds because the runtime type was just
                    // checked as ImportClientXmlRequest. A request without XmlData is rejected
                    // before anything is serialized or sent.
                    if (((ImportXmlRequest)request).XmlData == null)
                    {
                        throw new InvalidDataException();
                    }

                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientXmlRequest), request);

                    // Mode 2 is the XML mode, as in AddClients(XmlDocument, ...).
                    Result = clientIntegration.AddClientsWithData(
                                SourceProcessorID, TargetProcessorID,
                                PfxSessionGuid, 2,
                                RequestXml, ((ImportClientXmlRequest)request).ClientType.ToString(),
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3", 0
                             );
                }
                else if (request.GetType().BaseType == typeof(ImportClientDataContractRequestBase))
                {
                    // The request is serialized against the base type with the DataContract
                    // serializer, unlike the other branches, which use XmlSerialization with the
                    // concrete type.
                    RequestXml = XslHelper.DataContractSerialization(typeof(ImportClientDataContractRequestBase), request);
                    // An empty serialization skips the server call, and the method then returns
                    // null.
                    if (!string.IsNullOrEmpty(RequestXml))
                    {
                        // The client type is sent as an empty string and silent mode as 1. The
                        // type information has to travel inside RequestXml.
                        Result = clientIntegration.AddClientsWithData(
                                    SourceProcessorID, TargetProcessorID,
                                    PfxSessionGuid, (Int32)ServerMethodType.AddClientUsingDataContract,
                                    RequestXml, string.Empty,
                                    Guid.Empty.ToString(), Guid.Empty.ToString(),
                                    "1.0.0.3", 1
                                 );
                    }
                }
                else if (request.GetType() == typeof(ImportClientUsingClientManagerRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientUsingClientManagerRequest), request);

                    // Client-manager requests are also sent silently (1) with an empty client
                    // type.
                    Result = clientIntegration.AddClientsWithData(
                                SourceProcessorID, TargetProcessorID,
                                PfxSessionGuid,
                                (Int32)ServerMethodType.AddClientUsingClientManagerInput,
                                RequestXml, string.Empty,
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3", 1
                             );
                }

                // An empty or null reply from the COM layer becomes null rather than an empty
                // SdkResult. Callers must check for null before reading the result.
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_AddClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Used to update Client Data in the server.
        /// </summary>
        /// <param name="request">Any Object or Class inherited from IImportRequestBase. Use ImportClientExcelRequest or ImportClientXmlRequest
        /// or a Data Contract extending ImportClientDataContractRequestBase</param>
        /// <returns>ISdkResult value containing an object with open and public properties of successful imports (Retrieved via Sdk.Result)</returns>
        public ISdkResult Update(IImportRequestBase request)
        {
            string Result, RequestXml;

            try
            {
                Result = string.Empty;
                RequestXml = string.Empty;

                // This mirrors Add, using the update modes.
                if (request.GetType() == typeof(ImportWithTemplateRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportWithTemplateRequest), request);

                    Result = clientIntegration.UpdateClientsWithData(
                                SourceProcessorID,
                                TargetProcessorID,
                                PfxSessionGuid,
                                (Int32)ServerMethodType.UpdateClients,
                                RequestXml,
                                ClientType.CUSTOM.ToString(),
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3",
                                0
                             );
                }
                else if (request.GetType() == typeof(ImportClientExcelRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientExcelRequest), request);

                    Result = clientIntegration.UpdateClientsWithData(
                                SourceProcessorID, TargetProcessorID,
                                PfxSessionGuid, (int)ServerMethodType.UpdateClientUsingExcelInput,
                                RequestXml, ((ImportClientExcelRequest)request).ClientType.ToString(),
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3", 0
                               );
                }
                else if (request.GetType() == typeof(ImportClientXmlRequest))
                {
                    // XML update requests need XmlData, just as in Add. This check runs before
                    // serialization so that nothing is sent for such a request.
                    if (((ImportXmlRequest)request).XmlData == null)
                    {
                        throw new InvalidDataException();
                    }

                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientXmlRequest), request);

                    Result = clientIntegration.UpdateClientsWithData(
                                SourceProcessorID, TargetProcessorID,
                                PfxSessionGuid, (int)ServerMethodType.UpdateClientUsingXMLInput,
                                RequestXml, ((ImportClientXmlRequest)request).ClientType.ToString(),
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3", 0
                             );
                }
                else if (request.GetType().BaseType == typeof(ImportClientDataContractRequestBase))
                {
                    RequestXml = XslHelper.DataContractSerialization(typeof(ImportClientDataContractRequestBase), request);
                    if (!string.IsNullOrEmpty(RequestXml))
                    {
                        Result = clientIntegration.UpdateClientsWithData(
                                    SourceProcessorID, TargetProcessorID,
                                    PfxSessionGuid, (int)ServerMethodType.UpdateClientUsingDataContract,
                                    RequestXml, string.Empty,
                                    Guid.Empty.ToString(), Guid.Empty.ToString(),
                                    "1.0.0.3", 1
                                 );
                    }
                }
                else if (request.GetType() == typeof(ImportClientUsingClientManagerRequest))
                {
                    RequestXml = XslHelper.XmlSerialization(typeof(ImportClientUsingClientManagerRequest), request);

                    Result = clientIntegration.UpdateClientsWithData(
                                SourceProcessorID, TargetProcessorID,
                                PfxSessionGuid,
                                (Int32)ServerMethodType.UpdateClientUsingClientManagerInput,
                                RequestXml, string.Empty,
                                Guid.Empty.ToString(), Guid.Empty.ToString(),
                                "1.0.0.3", 1
                             );
                }

                // An empty reply, an unmatched request type or an empty data-contract
                // serialization all come back as null.
                return string.IsNullOrEmpty(Result) ? null : XslHelper.DeserializeObjectUsingDataContractSerializer<SdkResult>(Result);
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                PSISDKException ConfigTemplateException =
                    new PSISDKException(PSISDKExceptionConstants.ClientImport_UpdateClients_Failed, ex);
                throw ConfigTemplateException;
            }
        }

        /// <summary>
        /// Used to export Client Data from the server.
        /// </summary>
        /// <param name="request">An ExportClientsRequest.</param>
        /// <returns>The SdkExportResult of the export; null for a request type that matches no branch.</returns>
        public IExportResultBase Export(IExportRequestBase request)
        {
            try
            {
                // Dispatch by exact runtime type, as in Add and Update.
                if (request.GetType() == typeof(ExportClientsRequest))
                {
                    var exportRequest = (ExportClientsRequest)request;
                    return ExportClients(exportRequest.ClientType, exportRequest.ExportType, exportRequest.TemplateFilePath, exportRequest.OutputFilePath, exportRequest.SilentMode);
                }
                return null;
            }
            catch (PSISDKException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new PSISDKException(PSISDKExceptionConstants.ClientImport_ExportClients_Failed, ex);
            }
        }
        #endregion
    }
}
