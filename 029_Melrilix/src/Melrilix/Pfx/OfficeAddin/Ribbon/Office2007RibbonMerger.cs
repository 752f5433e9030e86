/*
 * Merges the ribbon XML contributed by add-in modules into a host ribbon document in the 2006
 * customUI namespace and returns the result as a string. The host XML is parsed twice: one tree
 * collects the merge and the other is a checkpoint that always holds the last state that passed
 * schema validation. Each module is validated alone, folded into the working tree, and then the
 * whole tree is validated again. Any failure logs, warns the user and rolls back to the
 * checkpoint. Final cleanup drops empty tabs and menus and re-attaches the suite help group.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using Melrilix.Document.Ui.Resources;
using Melrilix.Pfx.OfficeAddin.Types;

namespace Melrilix.Pfx.OfficeAddin.Ribbon
{
    using OfficeAddin = Melrilix.Document.Ui.Resources.OfficeAddin;

    /// <summary>
    /// Merges the Office 2007 ribbon format. It keeps no instance state, so every call works only
    /// from its arguments and the static element names.
    /// </summary>
    class Office2007RibbonMerger : IRibbonMerger
    {
        /// <summary>
        /// Serves both as the namespace of every element looked up below and as the target
        /// namespace the embedded schema is registered under.
        /// </summary>
        const string ribbonxNamespace = "http://schemas.microsoft.com/office/2006/01/customui";
        /// <summary>
        /// Qualified names built once in the static constructor, so every lookup matches only
        /// elements in the customUI namespace and never an unqualified element of the same local
        /// name.
        /// </summary>
        static readonly XName officeMenuElementXName;
        static readonly XName menuElementXName;
        static readonly XName ribbonTabElementXName;
        static readonly XName ribbonTabsElementXName;
        static readonly XName ribbonElementXName;
        static readonly XName groupElementXName;

        static Office2007RibbonMerger()
        {
            // The doubled braces escape to literal braces, giving "{namespace}ribbon", which the
            // implicit string-to-XName conversion reads as namespace plus local name.
            ribbonElementXName = String.Format(CultureInfo.InvariantCulture
                                               , "{{{0}}}ribbon", ribbonxNamespace);
            officeMenuElementXName = String.Format(CultureInfo.InvariantCulture
                                                   , "{{{0}}}officeMenu", ribbonxNamespace);
            menuElementXName = String.Format(CultureInfo.InvariantCulture
                                             , "{{{0}}}menu", ribbonxNamespace);
            ribbonTabsElementXName = String.Format(CultureInfo.InvariantCulture
                                                   , "{{{0}}}tabs", ribbonxNamespace);
            ribbonTabElementXName = String.Format(CultureInfo.InvariantCulture
                                                  , "{{{0}}}tab", ribbonxNamespace);
            groupElementXName = String.Format(CultureInfo.InvariantCulture
                                              , "{{{0}}}group", ribbonxNamespace);
        }
        #region Implementation of IRibbonMerger

        /// <summary>
        /// The suppression covers the catch-all inside the loop, which keeps a failure in one
        /// module from ending the merge for the rest.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        string IRibbonMerger.GetMergedRibbon(string sourceRibbonXml, IEnumerable<PfxOfficeRibbon> ribbonsToMerge, RibbonType ribbonType)
        {
             // Parsed twice so the two trees share no nodes; edits to the working tree never reach
             // the checkpoint.
             var mergedRibbonXml = XDocument.Parse(sourceRibbonXml);
             var validXml = XDocument.Parse(sourceRibbonXml);
            //remove the help menu from preconfigured menu
            //Once the suite or modules provide help add its here again in the correct order
             var existingHelpMenu = mergedRibbonXml.Descendants(groupElementXName).FirstOrDefault(e => e.Attribute("id") != null && e.Attribute("id").Value == "rgroupCorePfxSuiteHelp");
             // Both trees come from the same string, so this finds the matching group whenever the
             // previous lookup does. Removing it from both keeps a rollback from bringing it back
             // early.
             var existingValidHelpMenu = validXml.Descendants(groupElementXName).FirstOrDefault(e => e.Attribute("id") != null && e.Attribute("id").Value == "rgroupCorePfxSuiteHelp");
             if (existingHelpMenu != null)
             {
                 // The detached element stays referenced by existingHelpMenu and is appended again
                 // after all modules are merged.
                 existingHelpMenu.Remove();
                 existingValidHelpMenu.Remove();
             }
            var schemaSet = new XmlSchemaSet();

            // The schema comes from a manifest resource in this assembly and is used for both the
            // per-module and the merged validation.
            using (var schemaStream = this.GetType().Assembly.GetManifestResourceStream("Melrilix.Pfx.OfficeAddin.Ribbon.customUI.xsd"))
                    schemaSet.Add(ribbonxNamespace, new XmlTextReader(schemaStream));
             var validationMessages = new StringBuilder();

             // Modules are merged in enumeration order, so earlier modules' tabs and menus come
             // first, and a later module whose label matches adds its children after theirs.
             foreach (var addinRibbon in ribbonsToMerge)
            {
                try
                {
                    // Cleared at the start of each iteration so messages from the previous module
                    // cannot mark this one as failed.
                    validationMessages.Length = 0;
                    var ribbons = addinRibbon.GetRibbons();

                    // Only a ribbon with version 0 and the requested type is used; when several
                    // match, the first wins.
                    var moduleRibbon = ribbons.Where(ribbon => ribbon.Version == 0 && ribbon.Type == ribbonType).FirstOrDefault();


                    //The module may be old and provides only one ribbon so check if it has the right version 
                    if (moduleRibbon == null)
                    {
                        Logger.WriteFormat("The addin [{0}] does not provide the ribbon version supported by the Office addin framework.",
                                              addinRibbon.GetType().Assembly.FullName);
                        continue;
                    }

                    var moduleRibbonXml = XDocument.Parse(moduleRibbon.Xml, LoadOptions.None);
                    validationMessages.Length = 0;
                    // The handler receives every schema message, and any message at all counts as
                    // failure, because success is judged only by whether the buffer is still
                    // empty.
                    moduleRibbonXml.Validate(schemaSet, (sender, validationArgs) =>
                    {
                        Logger.WriteFormat("Ribbon XML 2007 validation failed for module [{1}, {0} ]\n{2}\n{3}",
                          addinRibbon.AddinGuid,
                          addinRibbon.GetType().ToString(), validationArgs.Message, validationArgs.Exception.ToString());
                        validationMessages.AppendLine(validationArgs.Message);
                    });

                    if (validationMessages.Length > 0)
                    {
                        Logger.WriteFormat("Error: Module RibbonXml [{1}, {2}] \n------------------------------------------------------------------------------------------------------------------------\n{3}",
                                             mergedRibbonXml.ToString(),
                                             addinRibbon.GetType().ToString(), addinRibbon.AddinGuid, moduleRibbonXml.ToString());

                        Main.FrameworkUiService.DisplayWarningMessage(Branding.Common_MessageBoxTitle,
                                                       String.Format(CultureInfo.CurrentCulture, OfficeAddin.Ribbon_XmlInvalid, addinRibbon.AddinGuid, addinRibbon.GetType().ToString(), validationMessages.ToString()));
                        // Skips the module before anything is added, so the working tree is still
                        // equal to the checkpoint.
                        continue;
                    }

                    // If the module has no ribbon element, the chained lookup throws and the catch
                    // below skips the module.
                    var officeMenu = moduleRibbonXml.Root.Element(ribbonElementXName).Element(officeMenuElementXName);

                    if (officeMenu != null)
                    {
                        foreach (var menu in officeMenu.Elements(menuElementXName))
                        {
                            // Matching is an exact, case-sensitive comparison of label text. For
                            // example, two modules each with a menu labelled "Tools" give one menu
                            // holding both sets of children, while labels "Tools" and "tools" stay
                            // separate.
                            var existing = mergedRibbonXml.Root.Element(ribbonElementXName).Element(officeMenuElementXName).Elements(menuElementXName).Where(m => m.Attribute("label").Value == menu.Attribute("label").Value).FirstOrDefault();

                            if (existing == null)
                                mergedRibbonXml.Root.Element(ribbonElementXName).Element(officeMenuElementXName).Add(menu);
                            else
                                existing.Add(menu.Elements());
                        }
                    }

                    // A module without a tabs element throws here, after its office menu items may
                    // already be added. The catch then rolls those additions back.
                    foreach (var ribbonTab in moduleRibbonXml.Root.Element(ribbonElementXName).Element(ribbonTabsElementXName).Elements(ribbonTabElementXName))
                    {
                        XElement existing = null;
                        //we cannot really assume that all addins have labels since you can add tabs from the ribbonui code and not in the definition
                        if (ribbonTab.Attribute("label") != null)
                        {
                            existing = mergedRibbonXml.Root.Element(ribbonElementXName).Element(ribbonTabsElementXName)
                                               .Elements(ribbonTabElementXName).Where(m => m.Attribute("label").Value == ribbonTab.Attribute("label").Value)
                                               .FirstOrDefault();
                        }
                        // Tabs without a label always go in as new tabs, since no label comparison
                        // is possible.
                        if (existing == null)
                            mergedRibbonXml.Root.Element(ribbonElementXName).Element(ribbonTabsElementXName).Add(ribbonTab);
                        else
                            existing.Add(ribbonTab.Elements());
                    }

                    validationMessages.Length = 0;
                    // Revalidates the whole tree to catch content that is valid in each module
                    // alone but invalid once combined.
                    mergedRibbonXml.Validate(schemaSet, (sender, validationArgs) =>
                    {
                        Logger.WriteFormat("Ribbon XML 2007 validation failed for module [{1}, {0} ]\n{2}\n{3}",
                                                      addinRibbon.AddinGuid,
                                                      addinRibbon.GetType().ToString(), validationArgs.Message, validationArgs.Exception.ToString());
                        validationMessages.AppendLine(validationArgs.Message);
                    });

                    if (validationMessages.Length > 0)
                    {
                        Logger.WriteFormat("Error: Consolidated RibbonXml\n------------------------------\n {0} \n\n\n Error: Separate Module [{1}, {2}] RibbonXml\n------------------------------------------------------------\n{3}",
                                                     mergedRibbonXml.ToString(), addinRibbon.GetType().ToString(), addinRibbon.AddinGuid, moduleRibbonXml.ToString());

                        // Rolls back to a deep copy of the checkpoint, so later edits cannot
                        // corrupt the checkpoint itself.
                        mergedRibbonXml = new XDocument(validXml);

                        Main.FrameworkUiService.DisplayWarningMessage(Branding.Common_MessageBoxTitle,
                                                                    String.Format(CultureInfo.CurrentCulture, OfficeAddin.Ribbon_XmlInvalid, addinRibbon.AddinGuid, addinRibbon.GetType().ToString(), validationMessages.ToString()));
                    }
                    else
                        validXml = new XDocument(mergedRibbonXml);

                }
                catch (Exception ex)
                {
                    // Any exception skips this module only; mergedRibbonXml is reset to the last
                    // copy that passed validation, so partial additions are dropped.
                    mergedRibbonXml = new XDocument(validXml);
                    // The log gets the full exception text, while the user message below passes an
                    // empty string in that slot.
                    Logger.Write(String.Format(CultureInfo.InvariantCulture, OfficeAddin.Ribbon_MergeFailed, addinRibbon.GetType().ToString(), addinRibbon.AddinGuid, ex.ToString()));
                    Main.FrameworkUiService.DisplayWarningMessage(Branding.Common_MessageBoxTitle,
                                                                  String.Format(CultureInfo.CurrentCulture, OfficeAddin.Ribbon_MergeFailed, addinRibbon.GetType().ToString(), addinRibbon.AddinGuid, string.Empty));
                }
            }
            
            //remove any empty tabs
            foreach (var ribbonTab in mergedRibbonXml.Root.Element(ribbonElementXName).Element(ribbonTabsElementXName).Elements(ribbonTabElementXName).ToList())
            {
                // ToList takes a snapshot so removing tabs does not disturb the enumeration. A tab
                // counts as empty when it has no child elements, even if it has attributes.
                if (ribbonTab.Elements().Count() == 0)
                    ribbonTab.Remove();
                //the suite tab loses its label
                else if ((string)ribbonTab.Attribute("id") == "rtabCorePfxSuite")
                    ribbonTab.Attribute("label").Remove();

            }
            //remove any empty menu pops
            foreach (var ribbonTab in mergedRibbonXml.Root.Element(ribbonElementXName).Element(officeMenuElementXName).Elements(menuElementXName).ToList())
            {
                // Same snapshot-and-remove pass for office menus. A menu emptied by the merge is
                // dropped so no empty popup shows.
                if (ribbonTab.Elements().Count() == 0)
                    ribbonTab.Remove();
                else if ((string)ribbonTab.Attribute("id") == "mnuCorePfxSuite")//the suite menu loses its label
                    ribbonTab.Attribute("label").Remove();

            }

            //put the help menu last in list
            var helpTab = mergedRibbonXml.Root.Element(ribbonElementXName).Element(ribbonTabsElementXName).Elements(ribbonTabElementXName).FirstOrDefault(m => (string)m.Attribute("id") == "rtabCorePfxSuite");

            // A tab with id rtabCorePfxSuite may not survive the empty-tab cleanup; if no module
            // and no source tab gives it content, helpTab is null here and nothing is added. A null
            // existingHelpMenu adds nothing.
            if (helpTab != null)
                helpTab.Add(existingHelpMenu);

            // Serialised from the working tree, which after the final module equals the checkpoint
            // apart from the cleanup and help placement above.
            return mergedRibbonXml.ToString();
        }

        #endregion
    }
}
