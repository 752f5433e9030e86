using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Deployment.WindowsInstaller;

namespace MELRILIX.Pfx.IUSharedCustomAction
{
    /// <summary>
    /// The class to read, update and search variables from VariablesList.xml and replace them in Configuration files
    /// </summary>
    public class VariablesListXml
    {
        private string _filePath;
        private NameValueCollection _configVariableList;
        private List<string> _configFileList;

        /// <summary>
        /// The constructor for the VariablesListXml class.
        /// </summary>
        /// <param name="path">The path for the xml file</param>
        public VariablesListXml(string path)
        {
            _filePath = path;
            _configVariableList = new NameValueCollection();
            _configFileList = new List<string>();
        }

        /// <summary>
        /// Updates the Value in the config variables
        /// </summary>
        /// <param name="searchString"> The Name/Value to be searched </param>
        /// <param name="newValue"> The value to be updated </param>
        /// <param name="searchByValueAttribute"> true - search by value attribute, false - search by name attribute </param>
        public void SetConfigVariable(string searchString, string newValue, bool searchByValueAttribute)
        {
            XDocument doc = XDocument.Load(_filePath);
            string attributeName = searchByValueAttribute ? "value" : "Name";

            // The Name or value attribute must be present on every ConfigVariable element, or
            // reading its Value throws NullReferenceException; a value is matched as a substring,
            // a Name exactly, so a search for "{Port}" does not hit "{PortSsl}".
            IEnumerable<XAttribute> value = from node
                                            in doc.Descendants("ConfigVariable")
                                            where searchByValueAttribute ? node.Attribute(attributeName).Value.Contains(searchString) : node.Attribute(attributeName).Value == searchString
                                            select node.Attribute("value");

            // replaces only the input search string with new value in the attribute
            if (searchByValueAttribute)
            {
                // The query is lazy and yields attributes rather than elements, so editing their
                // values during the loop does not change which nodes it visits.
                foreach (XAttribute node in value)
                {
                    string previous = node.Value;
                    node.Value = previous.Replace(searchString,  newValue);
                }
            }
            else
            {
                // replaces full string in the attribute with new value
                foreach (XAttribute node in value)
                {
                    node.Value = newValue;
                }
            }
            // The file is always written back, even when nothing matched.
            doc.Save(_filePath);
        }

        /// <summary>
        /// Gets the value for the Name attribute in the config variables
        /// </summary>
        /// <param name="nameAttribute"> The Name to be searched </param>
        /// <param name="value"> The searched value of the variable matching given Name </param>
        /// <returns> True if a matching variable exists, False otherwise </returns>
        public bool GetConfigVariable(string nameAttribute, out string value)
        {
            value = string.Empty;
            XDocument doc = XDocument.Load(_filePath);

            // An exact, case-sensitive match on Name, the same match that updates by Name use.
            IEnumerable<XAttribute> values = from node in doc.Descendants("ConfigVariable")
                                             where node.Attribute("Name").Value == nameAttribute
                                             select node.Attribute("value");

            if (values.Count() > 0)
            {
                // With duplicate names, the first one in document order wins.
                value = values.First().Value;
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Replaces all the configuration tokens defined by this object's ConfigVariableList in the Config Files defined under the root folder 
        /// path given.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="configFilePath"></param>
        public void ReplaceTokensInConfigFiles(Session session, string configFilePath)
        {
            string currentFile = string.Empty;
            try
            {

                if (!File.Exists(_filePath))
                {
                    session.Log(_filePath + " does not exist.");

                    throw new FileNotFoundException();
                }

                GetTokens();
                GetConfigFiles(configFilePath);

                foreach (string fileName in _configFileList)
                {
                    currentFile = fileName;
                    bool isContentChanged = false;
                    // The whole test skips a file when it lies under either backup folder or is
                    // itself a variable list; any path holding "\VariablesList_" is skipped too.
                    if (!(!fileName.Contains("\\UnVersioned Files\\") && 
                        !fileName.Contains("\\NGDeployInjectionRoot\\") &&
                        !fileName.Contains("\\DocumentVariableListEx.xml") &&
                        !fileName.Contains("\\DocumentVariableListEx_") && 
                        !fileName.Contains("\\VariablesList.xml") && 
                        !fileName.Contains("\\IUVariableListEx.xml") && 
                        !fileName.Contains("\\IUVariableListEx_")) || 
                        fileName.Contains("\\VariablesList_"))
                    {
                        // Skip config file finds in IU backup directory
                        session.Log(string.Format("SKIPPING FILE: {0}", fileName));
                        continue;
                    }

                    XmlDocument doc = new XmlDocument();
                    doc.Load(fileName);
                    XPathNavigator navigator = doc.CreateNavigator();
                    // Only attributes and text nodes containing a brace are visited, so values
                    // without a token are never rewritten.
                    XPathNodeIterator nodes = navigator.Select("(//@* | //*/text())[contains(., '{')]");
                    foreach (XPathNavigator node in nodes)
                    {

                        StringBuilder sb = new StringBuilder(node.Value);
                        // Keys are applied in file order, so a value inserted by an earlier key
                        // can itself be replaced by a later key in the same node.
                        foreach (string key in _configVariableList.AllKeys)
                        {
                            if (sb.ToString().Contains(key))
                            {
                                // Each key holds three values added in the order value, Sync,
                                // LocaleSync; index 0 is the replacement text.
                                string[] values = _configVariableList.GetValues(key);
                                node.SetValue(sb.Replace(key, values[0]).ToString());
                                isContentChanged = true;
                            }
                        }
                    }

                    // Files with no replacement are left untouched on disk.
                    if (isContentChanged)
                    {
                        doc.Save(fileName);
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                session.Log("UnauthorizedAccessException for " + currentFile);
                throw;
            }
            catch (SecurityException)
            {
                session.Log("SecurityException : The caller does not have the required permission for " + currentFile);
                throw;
            }
            catch (Exception)
            {
                session.Log(string.Format("Failed while processing the file {0}", currentFile));
                throw;
            }
        }

        private void GetTokens()
        {
            try
            {

                // Clearing first stops a repeated call from appending a second set of three values
                // under each key.
                _configVariableList.Clear();
                XmlDocument doc = new XmlDocument();
                doc.Load(_filePath);
                XPathNavigator navigator = doc.CreateNavigator();
                XPathNodeIterator nodes = navigator.Select("//ConfigVariable");

                foreach (XPathNavigator node in nodes)
                {
                    string key = node.GetAttribute("Name", string.Empty);
                    if (!string.IsNullOrEmpty(key))
                    {
                        // The value, Sync, LocaleSync order is relied on by index in both
                        // ReplaceTokensInConfigFiles and Sync; a missing attribute is stored as an
                        // empty string.
                        _configVariableList.Add(key, node.GetAttribute("value", string.Empty));
                        _configVariableList.Add(key, node.GetAttribute("Sync", string.Empty));
                        _configVariableList.Add(key, node.GetAttribute("LocaleSync", string.Empty));
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException("UnauthorizedAccessException for " + _filePath, ex);
            }
            catch (SecurityException ex)
            {
                throw new SecurityException("SecurityException : The caller does not have the required permission for " + _filePath, ex);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void GetConfigFiles(string configFilePath)
        {
            // The list is never cleared, so a second call adds duplicate paths, and a file
            // matching more than one pattern is listed more than once.
            string[] fileExtensions = { "*.config", "*.xml", "*.cfg" };

            foreach (string fileExtension in fileExtensions)
            {
                _configFileList.AddRange(Directory.GetFiles(configFilePath, fileExtension, SearchOption.AllDirectories));
            }
        }

        /// <summary>
        /// Adds a new Configuration variable in the VariablesList.xml
        /// </summary>
        /// <param name="name">The Name for the variable to be added</param>
        /// <param name="value">The value for the variable being added</param>
        public void AddConfigVariable(string name, string value)
        {
            XDocument doc = XDocument.Load(_filePath);
            XElement xmlElement = new XElement("ConfigVariable");
            xmlElement.SetAttributeValue("Name", name);
            xmlElement.SetAttributeValue("value", value);
            // The root must be named ConfigVariables, or Element returns null and this line
            // throws.
            doc.Element("ConfigVariables").Add(xmlElement);
            doc.Save(_filePath);
        }

        /// <summary>
        /// Removes the Variable with the given Name from the VariablesList.xml
        /// </summary>
        /// <param name="name">The Name of the Variable to be searched for removing</param>
        public void RemoveConfigVariable(string name)
        {
            XDocument doc = XDocument.Load(_filePath);

            IEnumerable<XElement> elements = from node in doc.Descendants("ConfigVariable")
                                             where node.Attribute("Name").Value == name
                                             select node;
            // The query is copied to an array first, because removing elements while enumerating
            // the lazy query would break the enumeration.
            foreach (XElement xmlElement in elements.ToArray())
            {
                xmlElement.Remove();
            }
            doc.Save(_filePath);
        }

        /// <summary>
        /// Synchronizes the VariablesList.xml with the given array of filepaths sync attribute
        /// </summary>
        /// <param name="destinationPath">The array of destinationPaths to be synchronized</param>
        public void Sync(string[] destinationPath)
        {
            GetTokens();

            foreach (string path in destinationPath)
            {
                if (File.Exists(path))
                {
                    VariablesListXml vlXML = new VariablesListXml(path);
                    string cultureName;

                    // A missing or one-character culture falls back to "US"; otherwise the two
                    // characters after an underscore are used, so "de_DE-Formal" gives "DE", and
                    // without an underscore the last two characters are used.
                    if (!vlXML.GetConfigVariable("{CultureName}", out cultureName) || cultureName.Length < 2)
                    {
                        cultureName = "US";
                    }
                    else
                    {
                        //Hardcoding to recognize the locale as its tagged as de_DE-Formal, de_DE-Informal
                        int underscore = cultureName.IndexOf('_');
                        cultureName = underscore >= 0 && cultureName.Length >= underscore + 3
                            ? cultureName.Substring(underscore + 1, 2)
                            : cultureName.Substring(cultureName.Length - 2);
                    }

                    //For each Key-Value in the _configVariableList, get value for Key from xml file
                    // IF it's not null
                    //  THEN get the attributes of all Keys in _configVariableList
                    //      IF SyncAttribute is true AND Culture-specific key not null in the file -> use the Culture-specific key
                    //      ELSE use the Key
                    foreach (string key in _configVariableList.AllKeys)
                    {
                        string[] attributes = _configVariableList.GetValues(key);
                        string value;
                        // This source list's entries are pushed into each destination: a missing
                        // entry is added, Sync=true overwrites, and LocaleSync=true overwrites
                        // only when a culture-specific entry exists here.
                        if (!vlXML.GetConfigVariable(key, out value))
                        {
                            //If no variable present add variable to xml
                            vlXML.AddConfigVariable(key, attributes[0]);
                            // For a new entry, this list's culture-specific value is preferred,
                            // then the destination's own variable whose Name equals the default
                            // value.
                            if (string.Compare(attributes[2], "true", true) == 0)
                            {
                                string outValue;
                                // Braces are stripped and the culture appended: "{Title}" with
                                // culture "DE" becomes "{Title_DE}".
                                string cultureSpecificKey = string.Format("{{{0}_{1}}}", key.Trim(new char[] { '{', '}' }), cultureName);
                                // The lookup runs on this list, not on the destination.
                                if (GetConfigVariable(cultureSpecificKey, out outValue))
                                {
                                    vlXML.SetConfigVariable(key, outValue, false);
                                }
                                else if (vlXML.GetConfigVariable(attributes[0], out outValue))
                                {
                                    vlXML.SetConfigVariable(key, outValue, false);
                                }
                            }
                        }
                        else if (string.Compare(attributes[1], "true", true) == 0)
                        {
                            vlXML.SetConfigVariable(key, attributes[0], false);
                        }
                        else if (string.Compare(attributes[2], "true", true) == 0)
                        {
                            string cultureSpecificKeyValue;
                            string cultureSpecificKeyName = string.Format("{{{0}_{1}}}", key.Trim(new char[] { '{', '}' }), cultureName);
                            if (GetConfigVariable(cultureSpecificKeyName, out cultureSpecificKeyValue))
                            {
                                vlXML.SetConfigVariable(key, cultureSpecificKeyValue, false);
                            }
                        }
                    }
                }
            }
        }
    }
}
