/*
 * COM interface declarations for the Office command bar and its control collection, each marked by
 * a fixed interface GUID and called through the dispatch IDs on its members. The optional object
 * parameters are marshalled as VARIANTs, so callers can pass only the arguments they need.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
	[ComImport, TypeIdentifier, DefaultMember("Item"), Guid("000C0306-0000-0000-C000-000000000046")]
	public interface CommandBarControls : _IMsoDispObj, IEnumerable
	{
		[DispId(0x60030000)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl Add([Optional, MarshalAs(UnmanagedType.Struct), In] object Type, [Optional, MarshalAs(UnmanagedType.Struct), In] object Id, [Optional, MarshalAs(UnmanagedType.Struct), In] object Parameter, [Optional, MarshalAs(UnmanagedType.Struct), In] object Before, [Optional, MarshalAs(UnmanagedType.Struct), In] object Temporary);
	}

	[ComImport, TypeIdentifier, Guid("000C0304-0000-0000-C000-000000000046")]
	public interface CommandBar : _IMsoOleAccDispObj, IAccessible
	{
		/// <summary>
		/// Every argument of FindControl is optional; callers choose which of Type, Id, Tag,
		/// Visible and Recursive to use for the search.
		/// </summary>
		[DispId(0x60040007)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CommandBarControl FindControl([Optional, MarshalAs(UnmanagedType.Struct), In] object Type, [Optional, MarshalAs(UnmanagedType.Struct), In] object Id, [Optional, MarshalAs(UnmanagedType.Struct), In] object Tag, [Optional, MarshalAs(UnmanagedType.Struct), In] object Visible, [Optional, MarshalAs(UnmanagedType.Struct), In] object Recursive);
	}
}
