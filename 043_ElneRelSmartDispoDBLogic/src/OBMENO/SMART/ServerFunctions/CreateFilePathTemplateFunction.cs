/*
 * Resolves a template function that builds a file link: the fileID parameter is resolved as an
 * inline function of the parent template and appended to the renderer's file reference prefix.
 * With the default prefix, file= plus 42 gives file=42. Only html mode produces a value; in any
 * other mode, or without a resolvable parameter, the result is null.
 */
using System.Collections.Generic;
using PELLERIX.Common;

namespace OBMENO.SMART.ServerFunctions
{
    public class CreateFilePathTemplateFunction : TemplateFunction
    {
        private EntityRenderer _renderer;
        private string _mode = "html";

        public CreateFilePathTemplateFunction(EntityRenderer renderer, string mode)
        {
            _renderer = renderer;
            _mode = mode;
        }

        public override object Resolve(string subFunction, Dictionary<string, string> parameter)
        {
            object res = null;

            if (parameter.ContainsKey("fileID"))
            {
                string inlineFunction = _parentTemplate.ReadInlineFunction(parameter["fileID"]);
                if (inlineFunction != null)
                {
                    object fileID = _parentTemplate.ResolveInline(inlineFunction);

                    if (_mode == "html")
                    {
                        res = _renderer.PathToFileReference + fileID.ToString();
                    }
                }
            }

            return res;
        }
    }
}
