/*
 * Reads the metadata of a Windows Installer patch (.msp) file once, at construction, through the
 * Windows Installer COM automation object, and exposes it as read-only properties. LoadMetaData
 * asks the installer for the patch XML, parses it and picks values out by fixed child positions.
 * Any failure is logged and swallowed, so every field not set before the failure keeps its default
 * (Guid.Empty or null).
 */
using System;
using System.Xml;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper.Msi
{
    public class MspFileHelper
    {
        private string _mspAbsoluteFilePath;
        private Guid _patchGUID;
        //upgrade Code
        private Guid _upgradeCode;
        //ProductCode
        private Guid _targetProductCode;
        //old product version
        private Version _targetVersion;
        //new product version
        private Version _updatedVersion;

        public MspFileHelper(string fileName)
        {
            _mspAbsoluteFilePath = fileName;
            // Loading happens eagerly here, so the properties only return fields that are already
            // filled.
            LoadMetaData();
        }

        /// <summary>
        /// Load Metadata from MSP File.
        /// </summary>
        private void LoadMetaData()
        {
            Type objType = null;
            //the installer object...
            WindowsInstaller.Installer objInstaller = null;
            // If the ProgID is not registered, GetTypeFromProgID returns null, nothing is read and
            // no error is logged.
            try
            {
                //create installer object...
                objType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
                //assert...
                if (objType != null)
                {
                    objInstaller = (WindowsInstaller.Installer)(Activator.CreateInstance(objType));
                   
                    //invoke related method.
                    var fileData = objInstaller.ExtractPatchXMLData(_mspAbsoluteFilePath);
                    //build xml document
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(fileData);
                    //get document root.
                    XmlElement root = doc.DocumentElement;
                    _patchGUID = new Guid(root.Attributes.GetNamedItem("PatchGUID").Value);
                    // Values are taken by position, not by name. The first child's second and
                    // third children hold the target and updated versions, its sixth child holds
                    // the upgrade code, and the root's second child holds the product code. A
                    // different layout throws or yields the wrong values.
                    var strVersion = root.ChildNodes[0].ChildNodes[1].InnerText;
                    _targetVersion = new Version(strVersion);

                    strVersion = root.ChildNodes[0].ChildNodes[2].InnerText;
                    _updatedVersion = new Version(strVersion);

                    strVersion = root.ChildNodes[0].ChildNodes[5].InnerText;
                    _upgradeCode = new Guid(strVersion);

                    strVersion = root.ChildNodes[1].InnerText;
                    _targetProductCode = new Guid(strVersion);

                }
            }
            catch (System.Exception error)
            {
                //log error to file...
                LogHelper.LogHelperInstance.WriteErrorLog("MspFileHelper.GetPatchFileInfo", error);
            }
            finally
            {
                // The COM object is released even when parsing failed, and then a full garbage
                // collection is forced.
                if (objInstaller != null)
                {
                    //release com object...
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(objInstaller);
                }

                //trigger finalizer.
                GC.Collect();
            }
        }

        public Guid PatchGUID
        {
            get { return _patchGUID; }
        }
        public Guid TargetProductCode
        {
            get { return _targetProductCode; }
        }
        public Version TargetVersion
        {
            get { return _targetVersion; }
        }
        public Version UpdatedVersion
        {
            get { return _updatedVersion; }
        }
    }
}
