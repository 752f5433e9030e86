/*
 * Declares Win32 functions for the rest of the code: loading and freeing a native DLL, reading or
 * changing a printer's device settings through the spooler, and locking, unlocking and freeing
 * global memory blocks.
 */
using System;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

namespace MELRILIX.CommonUIFramework.Controls.PDFHelper
{
	public class AssemblyLoader
	{

		/// <summary>
		/// With CharSet.Auto this binds to the Unicode LoadLibraryW on Windows NT and later. A zero
		/// handle means the load failed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr LoadLibrary(string assemblyPath);

		[DllImport("kernel32.dll")]
		public static extern bool FreeLibrary(IntPtr assemblyHandle);


		[DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		public static extern int DocumentProperties(
			IntPtr hwnd,
			IntPtr hPrinter,
			[MarshalAs(UnmanagedType.BStr)] string pDeviceNameg,
			IntPtr pDevModeOutput,
			IntPtr pDevModeInput,
			int fMode
			);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalLock(IntPtr hMem);
		[DllImport("kernel32.dll")]
		public static extern bool GlobalUnlock(IntPtr hMem);
		[DllImport("kernel32.dll")]
		public static extern bool GlobalFree(IntPtr hMem);
	}
}
