/*
 * Data for an error-report dialog: exception text, flags for attaching the log and document files,
 * and the runtime, OS, MainViewModel.Title and log file path, read on each access.
 */
using System;
using Aml.Editor.Logger;

namespace Aml.Editor.ViewModels.CAEXEditors
{
    public class ReportViewModel : DialogViewModel
    {
        public static string CLRversion => Environment.Version.ToString();
        public string ExceptionText { get; set; }
        public bool IncludeLogFile { get; set; }
        public bool IncludeDocFile { get; set; }
        public static string EditorVersion => MainViewModel.Title;
        public static string LogFile => LoggerService.GetTextLogger().LogFile;
        public static string OSversion => Environment.OSVersion.ToString();
    }
}
