/*
 * Turns XPS packages into PDF and other documents into XPS through a native NiXPS DLL that matches
 * the process bitness. Each public method loads the DLL, calls the NiXPSObjects wrappers and then
 * frees the handle. For PDF output, the library is initialized with a key, the package is read,
 * exported and destroyed. For XPS output, the input is printed to a named printer whose port must
 * be the file path that GetNiXPSPortName builds under the common application data folder.
 */
using System;
using System.Text;
using System.IO;
using System.Printing;
using System.Windows; 

namespace MELRILIX.CommonUIFramework.Controls.PDFHelper
{
	public static class NiXPSHelper
	{
		#region  Private members

		private const string Printer_Name = "MELRILIX Synelio";
		/// <summary>
		/// These are relative paths, so the Windows DLL search order decides which file loads.
		/// </summary>
		private const string X86_Path = @"NiXPS\win32\NiXPS.dll";
		private const string X64_Path = @"NiXPS\win64\NiXPS.dll"; 
		private const string Output_Path = @"ELDETEC\NiXPS";
		private const string Output_File_Name = @"\output.xps";
		private const string Printer_Not_Installed_Error = @"Error in document conversion. Please ensure that the ProSystem fx printer is installed and configured properly.";
		private const string NiXPS_License_Key = "YOUR-NIXPS-LICENSE-KEY";

		/// <summary>
		/// These strings use the file dialog filter format of a description, a pipe and a pattern.
		/// </summary>
		private const string FILTER_PDF = "PDF Document files (*.pdf)|*.pdf";
		private const string FILTER_XPS = "XPS Document files (*.xps)|*.xps";
		private const string FILTER_TIFF = "TIFF Document files (*.tiff)|*.tiff";
		private const string EXTN_PDF = ".pdf";
		private const string EXTN_XPS = ".xps";
		private const string EXTN_TIFF = ".tiff";
		private const string MESSAGEBOX_TITLE = "ProSystem fx Tax";

		#endregion

		
		#region Public methods

		/// <summary>
		/// Returns false only when the DLL fails to load. Once the export has run, the result is
		/// always true.
		/// </summary>
		public static bool ConvertToPdf(string inputFile, string outputFile)
		{
			bool returnValue = true;

			//load the library
			IntPtr assembyHandle = LoadLibrary(); 
			if (assembyHandle == IntPtr.Zero)
			{
				returnValue = false;
			}
			else
			{
				NiXPSObjects.NOProgressReporter progress = new NiXPSObjects.NOProgressReporter();
				// The library is initialized on every call, and this must happen before any
				// package is read.
				NiXPSObjects.NiXPS.NOLibrary_Initialize(Encoding.UTF8.GetBytes(NiXPS_License_Key));
				NiXPSObjects.NOPackage package = NiXPSObjects.NOPackage.readPackageFromFile(inputFile);
				package.exportToPDF(outputFile, progress);
				// The package is released here, before UnloadLibrary, so it is freed while the
				// library code is still loaded.
				NiXPSObjects.NOPackage.destroyPackage(ref package);
				returnValue = true;

				UnloadLibrary(assembyHandle);
			}
			return returnValue;
		}

		
		/// <summary>
		/// Follows the same load, initialize, read, export and destroy sequence as ConvertToPdf,
		/// but exports with an options object.
		/// </summary>
		public static bool ConvertToPDFWithBookMarks(string inputFile, string outputFile)
		{
			bool returnValue = true;

			/// Load the assebly.Here we need to load the right assembly based on the application type 32/64
			IntPtr assembyHandle = LoadLibrary(); 
			if (assembyHandle == System.IntPtr.Zero)
			{
				returnValue = false;
			}
			else
			{
				NiXPSObjects.NOProgressReporter progress = new NiXPSObjects.NOProgressReporter();
				 
				NiXPSObjects.NiXPS.NOLibrary_Initialize(Encoding.UTF8.GetBytes(NiXPS_License_Key));
				NiXPSObjects.NOPackage package = NiXPSObjects.NOPackage.readPackageFromFile(inputFile);
				NiXPSObjects.NOOptions options = new NiXPSObjects.NOOptions();
				// In a PDF, the outline is the bookmark tree.
				options.setOption("Outline", "Yes");
				package.exportToPDFWithOptions(outputFile, progress, options);

				NiXPSObjects.NOPackage.destroyPackage(ref package);
				returnValue = true;


				UnloadLibrary(assembyHandle);
			}


			return returnValue;
		}

		
		public static bool ConvertAnyDocumentFormatToXps(string inputFile,out string outputFile)
		{
			bool returnValue = true;
			// The output name comes from the input name. For example, C:\docs\report.docx becomes
			// report.xps in the NiXPS output folder.
			FileInfo file = new FileInfo(inputFile);
			string fileName = file.Name; 
			fileName = Path.GetFileNameWithoutExtension(fileName) + EXTN_XPS;  
			outputFile = Path.Combine(GetNiXPSOutPutFolder(), fileName);
			// A leftover file with the same name is removed first, so it can't satisfy the
			// existence check at the end.
			if (File.Exists(outputFile)) File.Delete(outputFile);

			//Load the assebly.
			IntPtr assembyHandle = LoadLibrary();
			if (assembyHandle == IntPtr.Zero)
			{
				returnValue = false;
			}

			// The conversion runs only if the named printer exists and its port is this class's
			// port file path.
			if (CheckForNiXPSPrinterAndPort())
			{
				try
				{
					//check if the directory exists,otherwise create it.
					if (Directory.Exists(Path.GetDirectoryName(outputFile)) == false)
					{
						Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
					}

					//Convert the file to xps.
					NiXPSObjects.NOUtility.convertToXPSViaPrinter(inputFile, outputFile, Printer_Name, GetNiXPSPortName(), 60);
				}
				catch
				{
					returnValue = false;
					throw;
				}
			}
			else
			{
				returnValue = false;
			}

			 
			UnloadLibrary(assembyHandle);

			// Whether this run's output file exists decides the result, whatever the steps
			// above reported.
			if (File.Exists(outputFile))
			{
				returnValue = true;
			}
			return returnValue;
		}
		#endregion

		#region private methods
		/// <summary>
		/// Checks whether the NiXPS printer and port are installed.
		/// </summary>
		private static bool CheckForNiXPSPrinterAndPort()
		{
			bool returnValue = false;
			LocalPrintServer printerServer = new LocalPrintServer();

			try
			{
				// GetPrintQueue throws if no queue has this name. The catch rethrows the
				// exception, so the caller gets it instead of false.
				PrintQueue printQueue = printerServer.GetPrintQueue(Printer_Name);
				// Both full paths are upper-cased, which makes the comparison case-insensitive.
				// For example, c:\programdata\eldetec\nixps\output.xps matches
				// C:\ProgramData\ELDETEC\NiXPS\output.xps.
				if (Path.GetFullPath(printQueue.QueuePort.Name).ToUpper() == Path.GetFullPath(GetNiXPSPortName()).ToUpper())
				{
					returnValue = true;
				}
				else
				{
					returnValue = false;
				}
			}
			catch 
			{
			   throw;
			}

			return returnValue;
		}

		/// <summary>
		/// Gets the name of the NiXPS port.
		/// </summary>
		private static string GetNiXPSPortName()
		{
			// Plain concatenation is used because Output_File_Name already starts with a
			// backslash, giving e.g. C:\ProgramData\ELDETEC\NiXPS\output.xps.
			return GetNiXPSOutPutFolder() + Output_File_Name;
		}

		/// <summary>
		/// Gets This NiXPS out put folder
		/// </summary>
		private static string GetNiXPSOutPutFolder()
		{
			// This folder is shared by all users, so every conversion on the machine uses the same
			// folder and port file.
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Output_Path);
		}

		/// <summary>
		/// This method will load the right assemby based on the application type 32/64
		/// </summary>
		private static IntPtr LoadLibrary()
		{
			IntPtr assembyHandle = IntPtr.Zero;

			// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one. The DLL must match the
			// process bitness, or LoadLibrary returns zero.
			if (IntPtr.Size == 8)
			{
				assembyHandle = AssemblyLoader.LoadLibrary(X64_Path);
			}
			else
			{
				assembyHandle = AssemblyLoader.LoadLibrary(X86_Path);
			}
			return assembyHandle;
		}

		private static void UnloadLibrary(IntPtr assemblyHandle)
		{
			// Frees the handle from LoadLibrary. Each public method makes at most one call here
			// per load.
			AssemblyLoader.FreeLibrary(assemblyHandle); 
		}
		
		#endregion
	}
}
