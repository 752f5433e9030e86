// Stand-in for the Word primary interop assembly (Microsoft.Office.Interop.Word): the union of the NoPIA copies of 032
// (mail-body formatting: borders, find, HTML divisions, hyperlinks, paragraphs) and 033 (Documents, application event
// handlers), with the Document, Window, Range, Hyperlink and Application types, the enums they name and the members
// 033 calls. Word itself is not here.
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Document
    {
        [DispId(0)] string Name { get; }
        [DispId(0x15)] string Path { get; }
        [DispId(0x1)] string FullName { get; }
        [DispId(0x68)] void Save();
        [DispId(0x64)] void Activate();
        [DispId(0x451)] void Close([In, Optional] ref object SaveChanges, [In, Optional] ref object OriginalFormat, [In, Optional] ref object RouteDocument);
        [DispId(0x178)] void SaveAs([In, Optional] ref object FileName, [In, Optional] ref object FileFormat, [In, Optional] ref object LockComments, [In, Optional] ref object Password, [In, Optional] ref object AddToRecentFiles, [In, Optional] ref object WritePassword, [In, Optional] ref object ReadOnlyRecommended, [In, Optional] ref object EmbedTrueTypeFonts, [In, Optional] ref object SaveNativePictureFormat, [In, Optional] ref object SaveFormsData, [In, Optional] ref object SaveAsAOCELetter, [In, Optional] ref object Encoding, [In, Optional] ref object InsertLineBreaks, [In, Optional] ref object AllowSubstitutions, [In, Optional] ref object LineEnding, [In, Optional] ref object AddBiDiMarks);
    }

    /// <summary>The Word application with the events the add-ins subscribe (ApplicationEvents4).</summary>
    [Guid("00020970-0000-0000-C000-000000000046")]
    public interface Application
    {
        /// <summary>
        /// This interface has neither ComImport nor a CoClass, unlike the interop assembly's
        /// Application, so new Application() does not compile against it.
        /// </summary>
        Document ActiveDocument { get; }
        Window ActiveWindow { get; }
        Documents Documents { get; }
        string Version { get; }
        event ApplicationEvents4_DocumentBeforeCloseEventHandler DocumentBeforeClose;
        event ApplicationEvents4_WindowActivateEventHandler WindowActivate;
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatTemplate = 1,
        wdFormatText = 2,
        wdFormatRTF = 6,
        wdFormatHTML = 8,
        wdFormatXML = 11,
        wdFormatXMLDocumentMacroEnabled = 13,
        wdFormatXMLTemplate = 14,
        wdFormatDocumentDefault = 16
    }

    public enum WdSaveOptions
    {
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1,
        wdDoNotSaveChanges = 0
    }

    /// <summary>
    /// Word's Window has many members, but this one declares none, so a Window can only be held and
    /// passed along.
    /// </summary>
    [ComImport, Guid("00020962-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Window
    {
    }

    /// <summary>
    /// Range likewise declares none of Word's Range members, such as Text or Find, so a Range from
    /// HTMLDivision or Paragraph can only be passed along, for example as the Anchor of
    /// Hyperlinks.Add.
    /// </summary>
    [ComImport, Guid("0002095E-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range
    {
    }

    /// <summary>
    /// Word's Hyperlink has members such as Address, but the result of Hyperlinks.Add exposes none
    /// here.
    /// </summary>
    [ComImport, Guid("0002099D-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Hyperlink
    {
    }

    /// <summary>
    /// Word's WdColor names many more colours; only these two are named here, though any other int
    /// value still casts to the enum.
    /// </summary>
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
    }

    /// <summary>
    /// Word's enum also names horizontal, vertical and diagonal borders, which are absent here, so
    /// indexing Borders with them needs a cast.
    /// </summary>
    public enum WdBorderType
    {
        wdBorderTop = -1,
        wdBorderLeft = -2,
        wdBorderBottom = -3,
        wdBorderRight = -4,
    }

    [DefaultMember("Visible")]
    [Guid("0002093B-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Border
    {
        [DispId(0)]
        bool Visible
        {
            [DispId(0)]
            get;
            [DispId(0)]
            [param: In]
            set;
        }

        [DispId(7)]
        WdColor Color
        {
            [DispId(7)]
            get;
            [DispId(7)]
            [param: In]
            set;
        }
    }
    /// <summary>
    /// The Guid must be the Word interface id for this type, so that the interface binds to Word's.
    /// </summary>
    [Guid("0002093C-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Borders : IEnumerable
    {
        [DispId(2)]
        int Enable
        {
            [DispId(2)]
            get;
            [DispId(2)]
            [param: In]
            set;
        }

        [DispId(0)]
        Border this[[In] WdBorderType Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [Guid("000209B0-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Find
    {
        [DispId(1002)]
        object Parent
        {
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(22)]
        string Text
        {
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(22)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(31)]
        void ClearFormatting();

        [DispId(444)]
        bool Execute([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object FindText, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchCase, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchWholeWord, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchWildcards, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchSoundsLike, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchAllWordForms, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Forward, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Wrap, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Format, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ReplaceWith, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Replace, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchKashida, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchDiacritics, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchAlefHamza, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchControl);
    }
    [Guid("000209E7-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLDivision
    {
        [DispId(1)]
        Range Range
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [Guid("000209E8-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLDivisions : IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            get;
        }

        [DispId(0)]
        HTMLDivision this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [DefaultMember("Item")]
    [Guid("0002099C-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Hyperlinks : IEnumerable
    {
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Hyperlink Add([In][MarshalAs(UnmanagedType.IDispatch)] object Anchor, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Address, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SubAddress, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ScreenTip, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object TextToDisplay, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Target);
    }
    [DefaultMember("Range")]
    [Guid("00020957-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Paragraph
    {
        [DispId(0)]
        Range Range
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    [DefaultMember("Item")]
    [Guid("00020958-0000-0000-C000-000000000046")]
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Paragraphs : IEnumerable
    {
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Paragraph Add([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Range);
    }

    [ComImport, Guid("0002096C-0000-0000-C000-000000000046"), DefaultMember("Item"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Documents : IEnumerable
    {
        [DispId(2)]
        int Count { get; }

        /// <summary>Every argument goes by reference; those left unset take Word's defaults.</summary>
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Revert, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Encoding, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Visible, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object NoEncodingDialog, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);
    }

    /// <summary>Setting Cancel to true keeps the document open.</summary>
    public delegate void ApplicationEvents4_DocumentBeforeCloseEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc, [In, Out] ref bool Cancel);

    public delegate void ApplicationEvents4_WindowActivateEventHandler([In, MarshalAs(UnmanagedType.Interface)] Document Doc, [In, MarshalAs(UnmanagedType.Interface)] Window Wn);
}
