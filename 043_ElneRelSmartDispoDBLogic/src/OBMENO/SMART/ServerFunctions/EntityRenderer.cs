/*
 * Renders one business entity as an HTML page from templates. The outer layout template gets the
 * stylesheet, resource paths and four inline functions that templates call back into. A content
 * template is chosen by the entity's inherited type, rendered with the entity, its form,
 * attachments and attribute containers, then placed into the layout's Content slot. Tracker
 * timestamps get content only when they are damage or maintenance reports, with their subject,
 * body text and image attachments prepared here. Entity types without a content template produce
 * the layout with an empty body.
 */
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class EntityRenderer : Renderer
    {
        /// <summary>
        /// List of extensions that will be considered to be attachments of an entity
        /// </summary>
        private static readonly string[] AttachmentFileExtensions = { ".png", ".jpg", ".bmp", ".tif", ".jpeg" };

        private EntityBase _entity;
        private Form _form;

        public EntityRenderer(EntityBase entity, Form form)
        {
            _entity = entity;
            _form = form;
        }

        public override string Render(string mode = "html")
        {
            List<FileReference> attachments = null;

            // The form is bound to the entity before attachments are read from it. Without a form
            // the attachment list stays null.
            if (_form != null)
            {
                _form.Entity = _entity;
                attachments = _form.GetAttachments();
            }

            Template2 tmpl = new Template2(GetTemplate("MainLayout_desktop"));
            // These names are what the templates call. The mode is passed on, so the file and
            // picture functions only emit links in html mode.
            tmpl.AddInlineFunction("fieldtemplate", new FieldTemplateSelector());
            tmpl.AddInlineFunction("createfilepath", new CreateFilePathTemplateFunction(this, mode));
            tmpl.AddInlineFunction("attributevalue", new AttributeTemplateFunction(this));
            tmpl.AddInlineFunction("createeditpicture", new CreateEditPictureTemplateFunction(this, mode));
            // Nested template names are loaded as .html templates through the base class handler.
            tmpl.OnResolveTemplate += Tmpl_OnResolveTemplate;

            tmpl.Assign("Styles", GetTemplateFile("renderstyles_desktop.css"));
            tmpl.Assign("pathToStyles", this.PathToStyles);
            tmpl.Assign("pathToFileReference", this.PathToFileReference);

            Template2 content = null;

            // The entity name becomes the page title unless a report subject replaces it below.
            string entityName = _entity.EntityName;
            switch (_entity.InheritEntityType)
            {
                case EntityTypes.etServiceTask:
                    content = new Template2(GetTemplate("ServiceTask"), tmpl);
                    break;
                case EntityTypes.etAsset:
                    content = new Template2(GetTemplate("Asset"), tmpl);
                    break;
                case EntityTypes.etDelivery:
                    content = new Template2(GetTemplate("Delivery"), tmpl);
                    break;
                case EntityTypes.etTrackerTimestamp:
                    var tts = _entity as TrackerTimestamp;
                    // A timestamp gets content only when it is a report, all three fixed attribute
                    // types are defined, the extended type is 1, the report type is 1 or 2 and the
                    // text is not null. Any other timestamp falls through with content null.
                    if (tts.TrackerStatusEnum == TrackerStatus.tsReport)
                    {
                        var attrExType = DataModel.Instance.GetFixAttributeType("EXTENDEDTYPE", EntityTypes.etTrackerTimestamp);
                        var attrReportType = DataModel.Instance.GetFixAttributeType("REPORTTYPE", EntityTypes.etTrackerTimestamp);
                        var attrReportText = DataModel.Instance.GetFixAttributeType("REPORTTEXT", EntityTypes.etTrackerTimestamp);

                        if (attrExType != null && attrReportType != null && attrReportText != null)
                        {
                            var attrEx = tts.GetAttributeLow(attrExType.AttributeTypeID);
                            var attrReport = tts.GetAttributeLow(attrReportType.AttributeTypeID);
                            var attrText = tts.GetAttributeLow(attrReportText.AttributeTypeID);

                            if (attrEx != null && attrReport != null && attrText != null &&
                                attrEx.IntAttribute == 1 && (attrReport.IntAttribute == 1 || attrReport.IntAttribute == 2) &&
                                attrText.TextAttribute != null)
                            {
                                content = new Template2(GetTemplate("TrackerTimestamp_DamageReport"), tmpl);

                                // The first line of the report text is the subject and the rest is
                                // the body. Carriage returns are dropped, so both \n and \r\n line
                                // ends work. For example, Door, an empty line, Broken hinge, see
                                // photo gives subject Door and body Broken hinge<br/>see
                                // photo<br/>.
                                string[] tmp= attrText.TextAttribute.Split('\n');
                                if (tmp.Length > 0)
                                {
                                    string subject = tmp[0].Replace("\r", "");
                                    string reportText = "";
                                    for (int i = 1; i < tmp.Length; i++)
                                    {
                                        string nl = tmp[i].Replace("\r", "");
                                        // Only a blank line directly after the subject is skipped;
                                        // later blank lines become an empty <br/>.
                                        if (i == 1 && nl.Trim() == "")
                                            continue;
                                        // Each body line is HTML-encoded and followed by a line
                                        // break tag, so the template receives ready markup.
                                        reportText += WebUtility.HtmlEncode(nl) + "<br/>";
                                    }
                                    content.Assign("subject", WebUtility.HtmlEncode(subject));
                                    content.Assign("reportText", reportText);
                                    switch (attrReport.IntAttribute)
                                    {
                                        case 1:
                                            entityName = "Schadensmeldung: ";
                                            break;
                                        case 2:
                                            entityName = "Wartungsmeldung: ";
                                            break;
                                        default:
                                            entityName = "";
                                            break;
                                    }
                                    // The title becomes a report-type prefix followed by the
                                    // encoded subject.
                                    entityName += WebUtility.HtmlEncode(subject);
                                }

                                // For reports, the form's attachments are replaced by the
                                // timestamp's documents whose extension, compared in lower case,
                                // is one of the listed image types.
                                attachments = new List<FileReference>();
                                foreach (var att in tts.Documents)
                                {
                                    if (att.FileReference != null && AttachmentFileExtensions.Contains(att.FileReference.FileExtension.ToLower()))
                                        attachments.Add(att.FileReference);
                                }
                            }
                        }
                    }
                    break;
                case EntityTypes.etInventoryReport:
                    content = new Template2(GetTemplate("InventoryReport"), tmpl);
                    break;
            }

            tmpl.Assign("Title", entityName);

            // With no content template the layout is still rendered with title and styles, but
            // with an empty body.
            if (content == null)
            {
                tmpl.Assign("Content", "");
                return tmpl.Render();
            }

            content.Assign("entity", _entity);
            content.Assign("Form", _form);
            content.Assign("attachments", attachments);
            content.Assign("attributes", _entity.GetAttributeContainers());

            Configuration logo = DataModel.Instance.GetConfiguration("CUSTOMERREPORTLOGO");
            // The logo is shown only when the configuration value is 1 and a document exists. The
            // first document is assigned whenever one exists, regardless of the value.
            content.Assign("ShowCustomerLogo", logo != null && logo.Value == "1" && logo.Documents.Count > 0);
            if (logo != null && logo.Documents.Count > 0)
            {
                content.Assign("CustomerLogo", logo.Documents[0].FileReference);
            }

            // The content is rendered first because the layout receives it as a finished string.
            tmpl.Assign("Content", content.Render());

            return tmpl.Render();
        }
    }
}
