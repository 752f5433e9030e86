/*
 * Base class for HTML renderers. It holds the resource path prefixes written into the output,
 * loads templates and stylesheets, and tracks temporary files for deletion. Templates are looked
 * up first in an optional directory shared by all renderers through a static path, then among the
 * resources embedded in this assembly. Subclasses implement Render and hook Tmpl_OnResolveTemplate
 * into their templates so nested template names load the same way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace OBMENO.SMART.ServerFunctions
{
    public abstract class Renderer
    {
        internal List<String> _tmpFiles = new List<string>();

        private string _pathToStyles = "css=";
        private string _pathToFileReference = "file=";
        /// <summary>
        /// The generator path is a format string: {0} takes the base picture's file reference id
        /// and {1} the overlay's.
        /// </summary>
        private string _pathToEditPictureGenerator = "editpicbase={0}&editpicoverlay={1}";

        /// <summary>
        /// This field is static, so setting it changes template lookup for every renderer.
        /// </summary>
        private static string _pathToTemplates = null;

        public abstract string Render(string mode = "html");

        public string PathToStyles { get => _pathToStyles; set => _pathToStyles = value; }
        public string PathToFileReference { get => _pathToFileReference; set => _pathToFileReference = value; }
        public string PathToEditPictureGenerator { get => _pathToEditPictureGenerator; set => _pathToEditPictureGenerator = value; }
        public static string PathToTemplates { get => _pathToTemplates; set => _pathToTemplates = value; }

        protected static string GetTemplate(string name)
        {
            return GetTemplateFile(name + ".html");
        }

        public static string GetTemplateFile(string name)
        {
            try
            {
                // A file in the template directory overrides the embedded resource of the same
                // name.
                if (!string.IsNullOrWhiteSpace(_pathToTemplates) && File.Exists(Path.Combine(_pathToTemplates, name)))
                {
                    return File.ReadAllText(Path.Combine(_pathToTemplates, name));
                }

                var ass = Assembly.GetAssembly(typeof(EntityRenderer));

                Stream resourceStream = ass.GetManifestResourceStream("ElneRel.SmartDispo.DBLogic.Templates." + name);
                if (resourceStream != null)
                {
                    byte[] data = new byte[resourceStream.Length];

                    resourceStream.Read(data, 0, (int)resourceStream.Length);

                    // Remove UTF-8 BOM - our parser can't handle it
                    if (data.Length > 3 && data[0] == 0xef && data[1] == 0xbb && data[2] == 0xbf)
                    {
                        return Encoding.UTF8.GetString(data, 3, data.Length - 3);
                    }
                    else
                    {
                        return Encoding.UTF8.GetString(data);
                    }
                }
            }catch(Exception)
            {

            }

            // An empty string is returned when neither source has the template or any read throws,
            // so such a template renders as empty text.
            return "";
        }

        /// <summary>
        /// Unlike GetTemplateFile, this method reads only from embedded resources and ignores the
        /// template directory; null means not found or failed.
        /// </summary>
        public static Stream GetTemplateStream(string name)
        {
            try
            {
                var ass = Assembly.GetAssembly(typeof(EntityRenderer));
                return ass.GetManifestResourceStream("ElneRel.SmartDispo.DBLogic.Templates." + name);
            }
            catch (Exception)
            {

            }

            return null;
        }

        public void EraseTmpFiles()
        {
            // Each deletion failure is ignored so that one failing file does not stop the rest.
            // The list is cleared afterwards either way.
            foreach (string fname in _tmpFiles)
            {
                try
                {
                    if (File.Exists(fname))
                    {
                        File.Delete(fname);
                    }
                }
                catch { }
            }
            _tmpFiles.Clear();
        }

        /// <summary>
        /// Handler for nested template lookups. Like GetTemplate, it adds the .html extension.
        /// </summary>
        protected string Tmpl_OnResolveTemplate(string name)
        {
            return GetTemplate(name);
        }
    }
}
