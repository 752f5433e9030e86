/*
 * Declares embedded COM interfaces for the parts of Word's object model this add-in uses: borders,
 * find, HTML divisions, hyperlinks and paragraphs. Each interface pairs ComImport, a Word
 * interface GUID and TypeIdentifier, so the runtime can match it to Word's own type by type
 * equivalence. Only the members declared here can be called through these types. Each member's
 * DispId must match the id Word assigns. Optional ref object parameters travel as VARIANTs, and a
 * caller omits one by passing System.Reflection.Missing.Value.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Word
{
	#region InterfaceText
	/// <summary>
	/// The default member is Visible, which matches the DispId(0) property below.
	/// </summary>
	[DefaultMember("Visible")]
	[Guid("0002093B-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface Border
	{
		/// <summary>
		/// DispId 0 makes Visible the dispatch default value of a Border.
		/// </summary>
		[DispId(0)]
		bool Visible
		{
			// InternalCall leaves the body to the runtime's COM interop, so no managed
			// implementation exists.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			set;
		}

		[DispId(7)]
		WdColor Color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}
	}
	[Guid("0002093C-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface Borders : IEnumerable
	{
		/// <summary>
		/// Enable is exposed as an int rather than a bool, so callers read and write it as a
		/// number.
		/// </summary>
		[DispId(2)]
		int Enable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// The DispId(0) indexer picks one border by its WdBorderType value.
		/// </summary>
		[DispId(0)]
		Border this[[In] WdBorderType Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	[Guid("000209B0-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface Find
	{
		[DispId(1002)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1002)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(22)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void ClearFormatting();

		/// <summary>
		/// Every argument is passed by ref as a VARIANT. Callers therefore need a local object for
		/// each argument, including those left as Missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(444)]
		bool Execute([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object FindText, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchCase, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchWholeWord, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchWildcards, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchSoundsLike, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchAllWordForms, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Forward, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Wrap, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Format, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ReplaceWith, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Replace, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchKashida, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchDiacritics, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchAlefHamza, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object MatchControl);
	}
	[Guid("000209E7-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface HTMLDivision
	{
		[DispId(1)]
		Range Range
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	[Guid("000209E8-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface HTMLDivisions : IEnumerable
	{
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// The indexer takes an int position and returns the HTMLDivision at it. Count gives the
		/// number of divisions.
		/// </summary>
		[DispId(0)]
		HTMLDivision this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	[DefaultMember("Item")]
	[Guid("0002099C-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface Hyperlinks : IEnumerable
	{
		/// <summary>
		/// Anchor is marshalled as an IDispatch object, so it must be a Word COM object such as a
		/// Range. The other arguments are optional VARIANTs passed by ref.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Hyperlink Add([In][MarshalAs(UnmanagedType.IDispatch)] object Anchor, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Address, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object SubAddress, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object ScreenTip, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object TextToDisplay, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Target);
	}
	/// <summary>
	/// The default member is Range, matching the DispId(0) property, so a Paragraph's default value
	/// is its Range.
	/// </summary>
	[DefaultMember("Range")]
	[Guid("00020957-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface Paragraph
	{
		[DispId(0)]
		Range Range
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
	[DefaultMember("Item")]
	[Guid("00020958-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	public interface Paragraphs : IEnumerable
	{
		/// <summary>
		/// Range is optional. Pass Missing.Value to add a paragraph without giving a position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Paragraph Add([In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Range);
	}
	#endregion
}
