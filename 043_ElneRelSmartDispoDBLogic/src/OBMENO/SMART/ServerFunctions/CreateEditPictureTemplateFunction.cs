/*
 * Resolves a template function into a query string for an edit picture, made of a form field's
 * base picture and an optional overlay file. The field parameter is resolved through the parent
 * template to a form field. Only fields in edit-picture select mode whose edit picture document
 * has a file reference produce output, and only in html mode; all other cases return null.
 */
using ElneRel.SmartDispo.BusinessObjects;
using System;
using System.Collections.Generic;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class CreateEditPictureTemplateFunction : TemplateFunction
    {
        private EntityRenderer _renderer;
        private string _mode = "html";

        public CreateEditPictureTemplateFunction(EntityRenderer renderer, string mode)
        {
            _renderer = renderer;
            _mode = mode;
        }

        public override object Resolve(string subFunction, Dictionary<string, string> parameter)
        {
            object res = null;

            if (parameter.ContainsKey("field"))
            {
                string inlineFunction = _parentTemplate.ReadInlineFunction(parameter["field"]);
                if (inlineFunction != null)
                {
                    FormField ff = _parentTemplate.ResolveInline(inlineFunction) as FormField;
                    if (ff != null && ff.ConfigObject.SelectMode == FormFieldConfigSelectMode.smEditPicture && ff.EditPictureDocument != null && ff.EditPictureDocument.FileReference != null)
                    {
                        FileReference picture = ff.EditPictureDocument.FileReference;
                        FileReference overlay = null;
                        if (ff.Attribute != null && ff.Attribute.Attributes != null)
                        {
                            // The loop does not stop at a match, so if several attribute files are
                            // named overlay.png the last one is used.
                            foreach (var a in ff.Attribute.Attributes)
                            {
                                if (a.FileReference != null && a.FileReference.FileName == "overlay.png")
                                {
                                    overlay = a.FileReference;
                                }
                            }
                        }

                        if (_mode == "html")
                        {
                            // With the default pattern, a picture with id 17 and no overlay gives
                            // editpicbase=17&editpicoverlay= with the second value left empty.
                            res = String.Format(_renderer.PathToEditPictureGenerator, picture.FileReferenceID, overlay != null ? overlay.FileReferenceID.ToString() : "");
                        }
                    }

                }
            }

            return res;
        }
    }
}
