namespace Dalrilia.Model
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Copies text to and from the clipboard, keeping the last text copied here so that a paste
    /// still works when the clipboard cannot be read (another program holds it, or there is none).
    /// </summary>
    public static class ClipboardCache
    {
        private static string cache = string.Empty;

        public static void SetText(string text)
        {
            cache = text ?? string.Empty;
            try
            {
                Clipboard.SetText(cache);
            }
            catch (ExternalException)
            {
            }
            catch (ThreadStateException)
            {
            }
        }

        /// <summary>The clipboard's text, or the last text copied here when the clipboard holds none or cannot be read.</summary>
        public static string GetText()
        {
            try
            {
                if (Clipboard.ContainsText())
                {
                    return Clipboard.GetText();
                }
            }
            catch (ExternalException)
            {
            }
            catch (ThreadStateException)
            {
            }

            return cache;
        }
    }
}
