using System;
using System.Runtime.InteropServices;

namespace DataExplorer
{
    public class Help
    {
        /// <summary>
        /// HTML Help Command;
        /// <para>http://msdn.microsoft.com/en-us/library/ms670169%28VS.85%29.aspx</para>
        /// </summary>
        [Flags]
        public enum HTMLHelpCommand : uint
        {
            /// <summary>Display topic in the viewer.</summary>
            HH_DISPLAY_TOPIC = 0x0000,

            /// <summary>Display the table of contents.</summary>
            HH_DISPLAY_TOC = 0x0001,

            /// <summary>Display the index panel.</summary>
            HH_DISPLAY_INDEX = 0x0002,

            /// <summary>Display the search panel.</summary>
            HH_DISPLAY_SEARCH = 0x0003,

            /// <summary>Display text in a pop-up window.</summary>
            HH_DISPLAY_TEXT_POPUP = 0x000E,

            /// <summary>Display mapped numeric value in dwData.</summary>
            HH_HELP_CONTEXT = 0x000F,

            /// <summary>Close all windows opened directly or indirectly by the calling program.</summary>
            HH_CLOSE_ALL = 0x0012
        }

        /// <summary>
        /// Binds the Unicode entry point of the HTML Help control; the file path is marshalled as a
        /// wide string.
        /// </summary>
        [DllImport("hhctrl.ocx", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr HtmlHelpW(
            IntPtr hwndCaller,
            // String in ANSI, Unicode, or UTF-8 format specifying
            // a compiled help (.chm) file, a topic (.htm, or .html)
            // file within a compiled help file, topic file URL (if
            // used with HH_DISPLAY_TOPIC), or related resource file,
            // such as a HyperText Template or Image files.
            // This parameter can be NULL only if used with
            // HH_CLOSE_ALL, HH_GET_WIN_HANDLE, HH_PRETRANSLATEMESSAGE,
            // and HH_SET_GLOBAL_PROPERTY.
            [MarshalAs(UnmanagedType.LPWStr)] string pszFile,
            HTMLHelpCommand uCommand,
            Int32 dwData);

        /// <summary>
        /// Opens the topic mapped to the numeric context id.
        /// </summary>
        public static void ShowHelp(String HelpFile, Int32 keyID)
        {
            HtmlHelpW(IntPtr.Zero, HelpFile, HTMLHelpCommand.HH_HELP_CONTEXT, keyID);
        }
        /// <summary>
        /// Opens the help file's default topic.
        /// </summary>
        public static void ShowHelp(String HelpFile)
        {
            HtmlHelpW(IntPtr.Zero, HelpFile, HTMLHelpCommand.HH_DISPLAY_TOPIC, 0);
        }
        /// <summary>
        /// Passes any command with its data value straight through; no owner window is given, so
        /// the viewer is not tied to a window.
        /// </summary>
        public static void ShowHelp(String HelpFile, HTMLHelpCommand cmd, int keyID)
        {
            HtmlHelpW(IntPtr.Zero, HelpFile, cmd, keyID);
        }
    }}
