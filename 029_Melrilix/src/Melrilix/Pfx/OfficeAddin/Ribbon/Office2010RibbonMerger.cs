/*
 * Builds one ribbon XML string by merging each module's ribbon into a host ribbon document.
 * GetMergedRibbon keeps two copies of the host: a working document that receives each module's
 * tabs, groups and backstage categories, and a snapshot of the last accepted state. Each module's
 * XML is checked against the embedded customui14.xsd schema, merged, and then the whole result is
 * validated again. On a failed check or any exception, the working copy is restored from the
 * snapshot. After all modules are merged, empty tabs and core labels are stripped and the suite
 * help group is reattached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using Melrilix.Pfx.OfficeAddin.Types;
using System.Globalization;
using System.Xml;
using System.Text;
using Melrilix.Pfx.OfficeAddin.Ribbon;
using Melrilix.Document.Ui.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Melrilix.Pfx.OfficeAddin.Ribbon
{
    class Office2010RibbonMerger : IRibbonMerger
    {
        /// <summary>
        /// This is the namespace of the 2010 customUI schema. Every XName below is built from it,
        /// so the lookups find no elements in any other namespace.
        /// </summary>
        private const String ribbonxNamespace = "http://schemas.microsoft.com/office/2009/07/customui";

        /// <summary>The module ribbon version this merger takes.</summary>
        protected virtual OfficeVersion Version
        {
            // Only module ribbons whose Version equals this value are merged. A derived merger can
            // override it to select another version while reusing the same merge steps.
            get { return OfficeVersion.Office2010; }
        }

        #region XElement names

        /// <summary>
        /// The doubled braces escape to literal braces, so each string has the expanded
        /// {namespace}localName form that converts to an XName.
        /// </summary>
        private static readonly XName xNameBackstage = String.Format(CultureInfo.InvariantCulture, "{{{0}}}backstage", ribbonxNamespace);
        private static readonly XName xNameTab = String.Format(CultureInfo.InvariantCulture, "{{{0}}}tab", ribbonxNamespace);
        private static readonly XName xNamefirstColumn = String.Format(CultureInfo.InvariantCulture, "{{{0}}}firstColumn", ribbonxNamespace);
        private static readonly XName xNameTaskFormGroup = String.Format(CultureInfo.InvariantCulture, "{{{0}}}taskFormGroup", ribbonxNamespace);
        private static readonly XName xNameTabs = String.Format(CultureInfo.InvariantCulture, "{{{0}}}tabs", ribbonxNamespace);
        private static readonly XName xNameRibbon = String.Format(CultureInfo.InvariantCulture, "{{{0}}}ribbon", ribbonxNamespace);
        private static readonly XName xNameCatagory = String.Format(CultureInfo.InvariantCulture, "{{{0}}}category", ribbonxNamespace);
        private static readonly XName xNamegroup = String.Format(CultureInfo.InvariantCulture, "{{{0}}}group", ribbonxNamespace);
        #endregion

        /// <summary>
        /// A merger for 2010 specification of ribbon.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        string IRibbonMerger.GetMergedRibbon(String sourceRibbonXml, IEnumerable<PfxOfficeRibbon> ribbonsToMerge, RibbonType ribbonType)
        {
            // The source is parsed twice. consRibbonDoc is the working copy that modules are
            // merged into. origRibbonDoc is the rollback snapshot, replaced only after a module's
            // merge validates.
            var consRibbonDoc = XDocument.Parse(sourceRibbonXml);
            var origRibbonDoc = XDocument.Parse(sourceRibbonXml);
            
            // see if rgroupCorePfxSuiteHelp exists in OpenDocument; if so, remove it, so that we can put just one copy in later

            var toRemove = consRibbonDoc.Descendants(xNamegroup).FirstOrDefault(e => e.Attribute("id") != null && e.Attribute("id").Value == "rgroupCorePfxSuiteHelp");
            // Both documents come from the same text, so when the help group is found in one it is
            // also found in the other.
            var origToRemove = origRibbonDoc.Descendants(xNamegroup).FirstOrDefault(e => e.Attribute("id") != null && e.Attribute("id").Value == "rgroupCorePfxSuiteHelp");

            if (toRemove != null)
            {
                // The detached group stays in toRemove and is added back at the end to the
                // rtabCorePfxSuite tab, so it lands after every merged group.
                toRemove.Remove();
                origToRemove.Remove();
            }

            // The schema comes from an embedded resource. XmlSchemaSet.Add reads it at once, which
            // is why the stream can be disposed right after.
            var schemaStream = typeof(Office2010RibbonMerger).Assembly.GetManifestResourceStream("Melrilix.Pfx.OfficeAddin.Ribbon.customui14.xsd");
            XmlSchemaSet schemas;
            using (schemaStream)
            {
                schemas = new XmlSchemaSet();
                schemas.Add(ribbonxNamespace, new XmlTextReader(schemaStream));
            }

            // One builder serves both validation passes of every module, so it is cleared before
            // each pass.
            var validationMessages = new StringBuilder();
            foreach (var addinRibbon in ribbonsToMerge)
            {
                try
                {
                    // This target is looked up again for each module because consRibbonDoc may
                    // have been replaced by a copy in the previous iteration. Single throws unless
                    // exactly one backstage tab and task form group are both labelled "Pfx Suite";
                    // the catch below then skips this module.
                    var consTaskFormGroup = consRibbonDoc.Root.Element(xNameBackstage).Elements(xNameTab)
                                                              .SelectMany(tab => tab.Element(xNamefirstColumn).Elements(xNameTaskFormGroup), (tab, taskFormGroup) => new { tab, taskFormGroup })
                                                              .Where(a => a.tab.Attribute("label").Value == "Pfx Suite" && a.taskFormGroup.Attribute("label").Value == "Pfx Suite")
                                                              .Select(a => a.taskFormGroup).Single();

                    var ribbons = addinRibbon.GetRibbons();
                    // Only the first ribbon of this merger's version and the requested type is
                    // used; any others the module returns are ignored.
                    var ribbonDetail = ribbons.Where(ribbon => ribbon.Version == Version && ribbon.Type == ribbonType).FirstOrDefault();
                    if (ribbonDetail == null)
                    {
                        Logger.WriteFormat("The addin [{0}] does not implement the ribbon version supported by the Office addin framework.", addinRibbon.GetType().Assembly.FullName);
                        continue;
                    }

                    var ribbonDoc = XDocument.Parse(ribbonDetail.Xml, LoadOptions.None);
                    validationMessages.Length = 0;

                    // The module ribbon is validated on its own first, so an invalid module is
                    // reported and skipped before it touches the consolidated document.
                    ribbonDoc.Validate(schemas, (sender, validationArgs) =>
                    {
                        Logger.WriteFormat("Ribbon XML 2007 validation failed for module [{1}, {0} ]\n{2}\n{3}", addinRibbon.AddinGuid, addinRibbon.GetType().ToString(), validationArgs.Message, validationArgs.Exception.ToString());
                        validationMessages.AppendLine(validationArgs.Message);
                    });

                    if (validationMessages.Length > 0)
                    {
                        Logger.WriteFormat("Error: Module RibbonXml [{1}, {2}] \n------------------------------------------------------------------------------------------------------------------------\n{3}"
                                            ,consRibbonDoc.ToString(),addinRibbon.GetType().ToString(),addinRibbon.AddinGuid, ribbonDoc.ToString());
                        Main.FrameworkUiService.DisplayWarningMessage(Branding.Common_MessageBoxTitle, string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_XmlInvalid, addinRibbon.AddinGuid, addinRibbon.GetType().ToString(), validationMessages.ToString()));
                        continue;
                    }

                    if (ribbonDoc.Root.Element(xNameBackstage) != null)
                    {
                        // Only categories under a module backstage tab and task form group that
                        // are both labelled "Pfx Suite" are taken. Backstage content under any
                        // other label is not merged.
                        var categories = ribbonDoc.Root.Element(xNameBackstage).Elements(xNameTab)
                                                          .SelectMany(tab => tab.Element(xNamefirstColumn).Elements(xNameTaskFormGroup), (tab, taskFormGroup) => new { tab, taskFormGroup })
                                                          .SelectMany(a => a.taskFormGroup.Elements(xNameCatagory), (a, category) => new { a, category })
                                                          .Where(a => a.a.tab.Attribute("label").Value == "Pfx Suite" && a.a.taskFormGroup.Attribute("label").Value == "Pfx Suite")
                                                          .Select(a => a.category);

                        foreach (var cat in categories)
                            consTaskFormGroup.Add(cat);
                    }

                    if (ribbonDoc.Root.Element(xNameRibbon) != null)
                    {
                        // Tabs are matched by label, not id. If a module tab is labelled "Home"
                        // and the host already has a "Home" tab, only the module tab's children
                        // are appended to the host tab. A module tab with a new label is added
                        // whole.
                        foreach (var ribbonTab in ribbonDoc.Root.Element(xNameRibbon).Element(xNameTabs).Elements(xNameTab))
                        {
                            var consTab = consRibbonDoc.Root.Element(xNameRibbon).Element(xNameTabs).Elements(xNameTab).Where(m => m.Attribute("label").Value == ribbonTab.Attribute("label").Value).FirstOrDefault();
                            if (consTab == null)
                                consRibbonDoc.Root.Element(xNameRibbon).Element(xNameTabs).Add(ribbonTab);
                            else
                                consTab.Add(ribbonTab.Elements());
                        }
                    }

                    validationMessages.Length = 0;
                    // The combined document is validated again because content that is valid on
                    // its own may still make the merged document invalid.
                    consRibbonDoc.Validate(schemas, (sender, validationArgs) =>
                    {
                        if (validationMessages == null)
                            validationMessages = new StringBuilder();
                        Logger.WriteFormat("Ribbon XML 2007 validation failed for module [{1}, {0} ]\n{2}\n{3}", addinRibbon.AddinGuid, addinRibbon.GetType().ToString(), validationArgs.Message, validationArgs.Exception.ToString());
                        validationMessages.AppendLine(validationArgs.Message);
                    });

                    if (validationMessages.Length > 0)
                    {
                        Logger.WriteFormat("Error: Consolidated RibbonXml\n------------------------------\n {0} \n\n\n Error: Separate Module [{1}, {2}] RibbonXml\n------------------------------------------------------------\n{3}"
                                            ,consRibbonDoc.ToString(),addinRibbon.GetType().ToString(),addinRibbon.AddinGuid, ribbonDoc.ToString());
                        // Rolls back this module's changes by copying the snapshot. A copy is
                        // taken so that later edits to consRibbonDoc cannot alter origRibbonDoc.
                        consRibbonDoc = new XDocument(origRibbonDoc);
                        Main.FrameworkUiService.DisplayWarningMessage(Branding.Common_MessageBoxTitle, string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_XmlInvalid, addinRibbon.AddinGuid, addinRibbon.GetType().ToString(), validationMessages.ToString()));
                    }
                    else
                    {
                        // Accepts the merge. The snapshot now includes this module, so a later
                        // failing module rolls back only its own changes.
                        origRibbonDoc = new XDocument(consRibbonDoc);
                    }
                }
                catch (Exception exception)
                {
                    Logger.Write(String.Format(CultureInfo.InvariantCulture, Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_MergeFailed, addinRibbon.GetType().ToString(), addinRibbon.AddinGuid, exception.ToString()));
                    // Any exception restores the last accepted state, and the loop moves on to the
                    // next module. This includes a null reference from a missing element or
                    // attribute in the lookups above.
                    consRibbonDoc = new XDocument(origRibbonDoc);
                    Main.FrameworkUiService.DisplayWarningMessage(Branding.Common_MessageBoxTitle, string.Format(CultureInfo.CurrentCulture, Melrilix.Document.Ui.Resources.OfficeAddin.Ribbon_MergeFailed, addinRibbon.GetType().ToString(), addinRibbon.AddinGuid, ""));                
                   
                }

            }

            //Cleanup the base file from empty tabs and incomplete ids so that the out file does not contain any garbage.
            foreach (var tabs in consRibbonDoc.Root.Element(xNameRibbon).Element(xNameTabs).Elements(xNameTab).ToList())
            {
                // The ToList above lets tabs be removed while the loop iterates. A tab with no
                // children is dropped, except rtabCorePfxSuite when the help group was found,
                // because that group is added back to it below.
                if (tabs.Elements().Count() == 0 && !(toRemove != null && (string)tabs.Attribute("id") == "rtabCorePfxSuite"))
                    tabs.Remove();
                else
                {
                    // The label on the core tab, which module tabs were matched against, is
                    // removed from the output.
                    if ((string)tabs.Attribute("id") == "rtabCorePfxSuite")
                        tabs.Attribute("label").Remove();
                }
            }

            // The backstage tab with id tabPfxSuiteCore, and its task form group tfgPfxSuiteCore,
            // also lose their labels in the output. The merge above found its backstage target by
            // label, not by these ids.
            var backStageRoot = consRibbonDoc.Root.Element(xNameBackstage).Elements(xNameTab).Where(c => c.Attribute("id").Value == "tabPfxSuiteCore").FirstOrDefault();
            if(backStageRoot != null)
            {
                backStageRoot.Attribute("label").Remove();
                var backStageRootCatagory = backStageRoot.Element(xNamefirstColumn).Elements(xNameTaskFormGroup).Where(c => c.Attribute("id").Value == "tfgPfxSuiteCore").FirstOrDefault();

                if(backStageRootCatagory!=null)
                {
                    backStageRootCatagory.Attribute("label").Remove();
                }
            }

            var rootTab = consRibbonDoc.Root.Element(xNameRibbon).Element(xNameTabs).Elements(xNameTab).Where(m => (string)m.Attribute("id") == "rtabCorePfxSuite").FirstOrDefault();
            // Puts the removed help group back as the last child of the core tab. If no help group
            // was found, toRemove is null and Add adds nothing.
            rootTab.Add(toRemove);

            return consRibbonDoc.ToString();
        }
    }
}
