using System;
using System.Linq;
using MELRILIX.Pfx.TPI.SDK.Client.Interfaces;
using MELRILIX.Pfx.TPI.SDK.Client.Interfaces.CCW;
using MELRILIX.Pfx.TPI.SDK.Interfaces;
using System.Runtime.InteropServices;
using System.Xml;
using IClientBase = MELRILIX.Pfx.TPI.SDK.Interfaces.IClientBase;
using IExpression = MELRILIX.Pfx.TPI.SDK.Client.Interfaces.IExpression;
using MELRILIX.Pfx.TPI.SDK.Client.CCW;

namespace MELRILIX.Pfx.TPI.SDK.Client.CCW
{
    /// <summary>
    /// Client Management class. The primary CCW wrapper around the client management SDK.
    /// </summary>
    [Guid("59778B11-47C7-4EFD-840E-50591587E271")]
    [ClassInterface(ClassInterfaceType.None)]    
    public class PfxClient: IPfxClient
    {
        #region protected members
        /// <summary>
        /// Stays null until SetSessionGuid runs, so every other member throws
        /// NullReferenceException if called first. COM callers must set the session before doing
        /// anything else.
        /// </summary>
        private MELRILIX.Pfx.TPI.SDK.Client.PfxClient clientManager;
        #endregion

        #region public members
        /// <summary>
        /// default constructor.
        /// </summary>
        public PfxClient() { }
        /// <summary>
        /// Each call builds a fresh manager for the given session, replacing the previous one.
        /// Nothing carries over between sessions held by this wrapper.
        /// </summary>
        public void SetSessionGuid(string pfxSessionGuid)
        {
            // The session guid is handed to the SDK manager unchanged, and no check on its format
            // is made here.
            clientManager = new MELRILIX.Pfx.TPI.SDK.Client.PfxClient(pfxSessionGuid);
        
        }

        /// <summary>
        /// Adds a client or clients that are specified in the data set of the request.
        /// </summary>
        /// <param name="request">A valid ImportRequestBased</param>
        /// <returns><see cref="ISdkResult"/> a result object containing information about the success or failure of the method call.</returns>
        public ISdkResult Add(IImportRequestBase request)
        {
            return clientManager.Add(request);
        }

        /// <summary>
        /// Adds a client using a set of specific client information.
        /// </summary>
        /// <param name="emailAddress"></param>
        public void AddClientUsingClientManager(string emailAddress)
        {
            clientManager.AddClientUsingClientManager(emailAddress);
        }

        /// <summary>
        /// Add a given set of clients.
        /// </summary>
        /// <param name="templateFilePath"></param>
        /// <returns><see cref="ISdkResult"/> result object containing information about the status of the call.</returns>
        public ISdkResult AddClients(string templateFilePath)
        {
            return clientManager.AddClients(templateFilePath);
        }

        public ISdkResult AddClients(string excelFilePath, ClientType clientType, string templateFilePath, bool silentMode)
        {
            return clientManager.AddClients(excelFilePath, clientType, templateFilePath, silentMode);
        }

        public ISdkResult AddClientsWithXML(string xmlClientList, ClientType clientType, string templateFilePath, bool silentMode)
        {
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the document are not
            // fetched. Only the content of the file itself is parsed.
            doc.XmlResolver = null;
            // xmlClientList is passed to XmlDocument.Load, so it must be a file path or URI, not
            // XML text. Malformed content throws XmlException here, before the manager is called.
            doc.Load(xmlClientList);
            return clientManager.AddClients(doc, clientType, templateFilePath, silentMode);
        }

        /// <summary>
        /// Creates a template from a request object of information.
        /// </summary>
        /// <param name="request"></param>
        public void CreateTemplate(IImportRequestBase request)
        {
            clientManager.CreateTemplate(request);
        }

        public void CreateTemplate(string excelFilePath, ClientType clientType, string templateFilePath)
        {
            clientManager.CreateTemplate(excelFilePath, clientType, templateFilePath);
        }

        public void CreateTemplateWithXml(string xmlClientList, ClientType clientType, string templateFilePath)
        {
            var doc = new XmlDocument();
            // External references are not resolved, as with the add path.
            doc.XmlResolver = null;
            doc.Load(xmlClientList);
            clientManager.CreateTemplate(doc, clientType, templateFilePath);
        }

        /// <summary>
        /// Exports the data that matches the conditions specified in the request parameter.
        /// </summary>
        /// <param name="request">A valid <see cref="IExportRequestBase"/> object.</param>
        /// <returns><see cref="IExportResultBase"/> the data matching the request specified by the request parameter.</returns>
        public IExportResultBase Export(IExportRequestBase request)
        {
            return clientManager.Export(request);
        }

        /// <summary>
        /// Exports the data matching the export type. <see cref="ExportType"/>
        /// </summary>
        /// <param name="exportType"></param>
        /// <returns><see cref="IClientBase"/> an array of client objects.</returns>
        public IClientBase[] ExportClients(ExportType exportType, IExpression[] filterCriteria)
        {
            // An element that is not an Expression becomes null in this list rather than being
            // dropped, so the count always matches the input. A null filterCriteria array throws
            // ArgumentNullException from Select.
            var expressions = filterCriteria.Select(e => e as Expression).ToList();
            var list = clientManager.ExportClients(exportType, expressions);
            // The manager may return null, and that is passed on as null rather than an empty
            // array. COM callers must check for it.
            if (null != list)
            {
                return list.ToArray();
            }

            return null;
        }

        public ISdkExportResult ExportClients(ClientType clientType, ExportType exportType, string templateFilePath, string outputFilePath, bool silentMode)
        {
            return clientManager.ExportClients(clientType, exportType, templateFilePath, outputFilePath, silentMode);
        }

        /// <summary>
        /// Updates the specifed clients in the data of the request object.
        /// </summary>
        /// <param name="request">A valid <see cref="IImportRequestBase"/> object.</param>
        /// <returns><see cref="ISdkResult"/> an object containing information about the outcome of the call.</returns>
        public ISdkResult Update(IImportRequestBase request)
        {
            return clientManager.Update(request);
        }

        /// <summary>
        /// Updates a specified set of clients.
        /// </summary>
        /// <param name="templateFilePath"></param>
        /// <returns><see cref="ISdkResult"/> an object containing information about the outcome of the call.</returns>
        public ISdkResult UpdateClients(string templateFilePath)
        {
            return clientManager.UpdateClients(templateFilePath);
        }

        public ISdkResult UpdateClients(string excelFilePath, ClientType clientType, string templateFilePath, bool silentMode)
        {
            return clientManager.UpdateClients(excelFilePath, clientType, templateFilePath, silentMode);
        }

        public ISdkResult UpdateClientsWithXml(string xmlClientList, ClientType clientType, string templateFilePath, bool silentMode)
        {
            var doc = new XmlDocument();
            // Resolution is disabled here as well, so update, add and template creation all treat
            // the XML file the same way.
            doc.XmlResolver = null;
            doc.Load(xmlClientList);
            return clientManager.UpdateClients(doc, clientType, templateFilePath, silentMode);
        }
        #endregion
    }
}
