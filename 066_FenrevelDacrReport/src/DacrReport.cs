/*
 * Builds DACR reports of central-station reporting info from panel configuration files, as one
 * Excel workbook per panel or as CSV-style text files. The public Generate reads a configuration
 * stream and a host stream, builds a ConfigurationDetector with DialerTargets for each panel, and
 * passes each panel to the private Generate. That method picks which CID and SIA generators to run
 * from the target flags. It sends each generator's rows to SaveToCsv and SaveToExcel, where the
 * byCsv flag makes exactly one of them act, then saves the workbook through WriteExcel. The
 * IsMc1000Client and IsMc1000HostWithReporting helpers classify a file by its first panel only.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Fenrevel.Core.Extensions;
using Fenrevel.Panels.Configuration;
using PanelFlash = Fenrevel.Panels.Configuration.PanelFlash;
using PanelConfiguration = Fenrevel.Panels.Configuration.PanelConfiguration;
using PanelConfigurationFile = Fenrevel.Panels.Configuration.PanelConfigurationFile;
using PanelConfigurationFileReader = Fenrevel.Panels.Configuration.PanelConfigurationFileReader;

namespace Fenrevel.DacrReport
{
    /// <summary>
    /// Holds no per-report state apart from AutoStart, so one instance can run several Generate
    /// calls in turn.
    /// </summary>
    public sealed class DacrReport
    {
        public DacrReport(bool autoStart = false)
        {
            AutoStart = autoStart;
        }

        /// <summary>
        /// When true, WriteExcel tries to open each saved workbook with the system's default
        /// handler after saving it.
        /// </summary>
        public bool AutoStart { get; set; }

        /// <summary>
        /// Wraps the text in double quotes and doubles any quote inside it, so He said "hi" becomes
        /// "He said ""hi""". With toQuote false the string is returned unchanged, which gives the
        /// Excel path raw values.
        /// </summary>
        private static string Quote(string str, bool toQuote)
        {
            if (toQuote)
            {
                str = str.Replace("\"", "\"\"");
                return "\"" + str + "\"";
            }
            return str;
        }

        /// <summary>
        /// Reads the job, system-option and software structs from the panel and builds label/value
        /// pairs for the top of each sheet or file. Every row has exactly two entries.
        /// </summary>
        private void PopulateHeader(out List<string[]> hdr, PanelConfiguration db, bool toQuote)
        {
            PanelFlash.JobDetails jobDetails = db.GetStruct<PanelFlash.JobDetails>();
            string panelName = db.GetStruct<PanelFlash.SystemOptions>().PanelName;
            var appName = db.GetStruct<PanelFlash.SoftwareAndVersion>().ApplicationName;

            // Optional fields add a row only when they are non-empty, so the header length varies
            // by panel. Callers use hdr.Count to place everything below it. All four address lines
            // share the label "Job Address".
            hdr = new List<string[]>();
            if (!string.IsNullOrEmpty(jobDetails.Name)) hdr.Add(new[] { "Job Name", Quote(jobDetails.Name, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.AddressLineOne)) hdr.Add(new[] { "Job Address", Quote(jobDetails.AddressLineOne, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.AddressLineTwo)) hdr.Add(new[] { "Job Address", Quote(jobDetails.AddressLineTwo, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.AddressLineThree)) hdr.Add(new[] { "Job Address", Quote(jobDetails.AddressLineThree, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.AddressLineFour)) hdr.Add(new[] { "Job Address", Quote(jobDetails.AddressLineFour, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.PhoneNumberOne)) hdr.Add(new[] { "Job Phone 1", Quote(jobDetails.PhoneNumberOne, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.PhoneNumberTwo)) hdr.Add(new[] { "Job Phone 2", Quote(jobDetails.PhoneNumberTwo, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.EmailOne)) hdr.Add(new[] { "Job Email 1", Quote(jobDetails.EmailOne, toQuote) });
            if (!string.IsNullOrEmpty(jobDetails.EmailTwo)) hdr.Add(new[] { "Job Email 2", Quote(jobDetails.EmailTwo, toQuote) });
            if (!string.IsNullOrEmpty(panelName)) hdr.Add(new[] { "Panel Name", Quote(panelName, toQuote) });
            // Panel Type is always added and keeps only the first space-separated word of the
            // application name: "Alpha 2.1" gives "Alpha".
            hdr.Add(new[] { "Panel Type", Quote(appName.Split(' ')[0], toQuote) });
        }

        /// <summary>
        /// Writes one comma-separated .txt file per generator, named from the generator's name plus
        /// the run date. It does nothing unless byCsv is true.
        /// </summary>
        public void SaveToCsv(bool byCsv, PanelConfiguration db, string outputPath, string date, string name, List<string[]> lines, int superColumnDemarcation)
        {
            if (!byCsv)
                return;

            // Header values are always quoted (toQuote true), while body cells below are quoted
            // only when they contain a comma or a double quote.
            PopulateHeader(out var hdr, db, true);
            // The name carries no collision index, so a second run with the same name and date
            // string writes to the same path.
            name += " " + date + ".txt";
            using (var stream = new StreamWriter(Path.Combine(outputPath, name)))
            {
                foreach (var hdrLine in hdr)
                    stream.WriteLine(string.Join(",", hdrLine));
                foreach (var line in lines)
                {
                    // Builds a copy of the row so the caller's lines list is left as it was while
                    // cells are escaped for CSV.
                    var newLine = new string[line.Length];
                    for (var i = 0; i < line.Length; i++)
                        if (line[i].Contains(',') || line[i].Contains('\"'))
                            newLine[i] = DacrReport.Quote(line[i], true);
                        else
                            newLine[i] = line[i];
                    stream.WriteLine(string.Join(",", newLine));
                }
            }
        }

        /// <summary>
        /// Writes the job header into rows 1..hdr.Count, starting at A1, and returns the rows so
        /// the caller can place content below them.
        /// </summary>
        public List<string[]> SaveHeaderToExcel(IXLWorksheet ws, PanelConfiguration db)
        {
            var dt = new System.Data.DataTable();
            string[] columnNames = new string[] { "A", "B", "C", "D", "E", "F" };

            // Six columns give room for the label in A and a value merged across B–F. Each header
            // row fills only the first two columns of the DataTable.
            for (var i = 0; i < 6; i++) dt.Columns.Add(columnNames[i]);
            PopulateHeader(out List<string[]> hdr, db, false);
            foreach (var row in hdr) dt.Rows.Add(row);

            // InsertData writes the table rows without a column-title row, so header row r of hdr
            // lands on sheet row r+1.
            ws.Cell(1, 1).InsertData(dt);

            for (var r = 0; r < hdr.Count; r++)
            {
                // Merges B..F on each header row so long values such as addresses show in one wide
                // left-aligned, bold cell.
                ws.Range(r + 1, 2, r + 1, 6).Merge();
                ws.Range(r + 1, 2, r + 1, 6).FirstCell().Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
                ws.Range(r + 1, 2, r + 1, 6).FirstCell().Style.Font.Bold = true;
            }

            return hdr;
        }

        /// <summary>
        /// Adds one worksheet for a generator's output. Rows[0] holds the column titles and the
        /// later rows hold data, so rows must hold at least the title row. superColumnDemarcation
        /// is the count of leading columns in the reporting group. Layout for hdr.Count 5,
        /// demarcation 4 and 10 columns: row 6 is a band with A–D titled with reporting info and
        /// E–J titled "Panel Information". Row 7 holds the column titles and data starts at row 8.
        /// </summary>
        public void SaveToExcel(bool byCsv, PanelConfiguration db, XLWorkbook workBook, string worksheetName,
            List<string[]> rows, int superColumnDemarcation, bool sia)
        {
            if (byCsv)
                return;

            // Adding headers
            var ws = workBook.Worksheets.Add(worksheetName);
            List<string[]> hdr = SaveHeaderToExcel(ws, db);

            // Saving Rows
            string[] colourNames = rows[0];
            // Clears every cell of the band row across the full table width before the two group
            // titles are written into it.
            for (var i = 0; i < colourNames.Length; i++)
                ws.Cell(hdr.Count + 1, i + 1).Value = string.Empty;

            // The sia flag only selects the wording of the left band title; the CID generators
            // pass false and the SIA generators pass true.
            if (sia)
                ws.Cell(hdr.Count + 1, 1).Value = "Central Station (SIA) Reporting Info";
            else
                ws.Cell(hdr.Count + 1, 1).Value = "Central Station (Contact ID) Reporting Info";

            ws.Cell(hdr.Count + 1, superColumnDemarcation + 1).Value = "Panel Information";
            // The expression demarcation - 1 + 1 is the last column of the left group, written as
            // a 0-based index plus one. The merged left title gets a medium right border, which
            // lines up with the column-group border drawn on the rows below.
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).Merge();
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).FirstCell().Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).FirstCell().Style.Font.Bold = true;
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).FirstCell().Style.Font.FontColor = XLColor.White;
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).FirstCell().Style.Fill.BackgroundColor = XLColor.DarkCyan;
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).FirstCell().Style.Border.RightBorder = XLBorderStyleValues.Medium;
            ws.Range(hdr.Count + 1, 1, hdr.Count + 1, superColumnDemarcation - 1 + 1).FirstCell().Style.Border.RightBorderColor = XLColor.Black;
            // The right group runs from the column after the demarcation to the last title column,
            // and its left border forms the other side of the group divider.
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).Merge();
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).FirstCell().Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Left;
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).FirstCell().Style.Font.Bold = true;
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).FirstCell().Style.Font.FontColor = XLColor.White;
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).FirstCell().Style.Fill.BackgroundColor = XLColor.DarkCyan;
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).FirstCell().Style.Border.LeftBorder = XLBorderStyleValues.Medium;
            ws.Range(hdr.Count + 1, superColumnDemarcation + 1, hdr.Count + 1, colourNames.Length).FirstCell().Style.Border.LeftBorderColor = XLColor.Black;

            // Column names come from rows[0], and a DataTable throws on duplicate column names, so
            // each generator's titles must be distinct.
            var dt = new System.Data.DataTable();
            for (var i = 0; i < colourNames.Length; i++)
                dt.Columns.Add(colourNames[i]);

            for (var r = 1; r < rows.Count; r++)
                dt.Rows.Add(rows[r]);

            // InsertTable writes a title row from the DataTable column names at hdr.Count+2, so
            // data begins at hdr.Count+3.
            ws.Cell(hdr.Count + 2, 1).InsertTable(dt);
            for (var r = 0; r < colourNames.Length; r++)
                ws.Cell(hdr.Count + 2, r + 1).Style.Alignment.WrapText = true;
            
            // Draws the group divider on the title row: right border on the last reporting column
            // and left border on the first panel column.
            ws.Cell(hdr.Count + 2, superColumnDemarcation - 1 + 1).Style.Border.RightBorder = XLBorderStyleValues.Medium;
            ws.Cell(hdr.Count + 2, superColumnDemarcation - 1 + 1).Style.Border.RightBorderColor = XLColor.Black;
            ws.Cell(hdr.Count + 2, superColumnDemarcation + 1).Style.Border.LeftBorder = XLBorderStyleValues.Medium;
            ws.Cell(hdr.Count + 2, superColumnDemarcation + 1).Style.Border.LeftBorderColor = XLColor.Black;
            // Loop index r starts at 1 to match rows[r], so sheet row hdr.Count+2+r is data row r.
            // Each data row gets the group divider plus a closing right border on the last column.
            for (var r = 1; r < rows.Count; r++)
            {
                ws.Cell(hdr.Count + 2 + r, superColumnDemarcation - 1 + 1).Style.Border.RightBorder = XLBorderStyleValues.Medium;
                ws.Cell(hdr.Count + 2 + r, superColumnDemarcation - 1 + 1).Style.Border.RightBorderColor = XLColor.Black;
                ws.Cell(hdr.Count + 2 + r, superColumnDemarcation + 1).Style.Border.LeftBorder = XLBorderStyleValues.Medium;
                ws.Cell(hdr.Count + 2 + r, superColumnDemarcation + 1).Style.Border.LeftBorderColor = XLColor.Black;
                ws.Cell(hdr.Count + 2 + r, colourNames.Length).Style.Border.RightBorder = XLBorderStyleValues.Medium;
                ws.Cell(hdr.Count + 2 + r, colourNames.Length).Style.Border.RightBorderColor = XLColor.Black;
            }

            // Freezing through the title row keeps the job header, the band and the column titles
            // visible while scrolling.
            ws.SheetView.FreezeRows(hdr.Count + 2);
            ws.Columns().AdjustToContents();
            // After auto-fit, each column is cut to 75% of its fitted width, and the wrapped
            // titles on the title row take up the overflow.
            for (var c = 1; c <= colourNames.Length; c++)
                ws.Column(c).Width = ws.Column(c).Width * 0.75;
        }

        /// <summary>
        /// Builds an output path from stub, panel number and extension, and adds an increasing
        /// "(n)" until no file with that path exists. A negative panelNum marks a standalone panel.
        /// For stub "Site", panel 7 and extension "xlsx", the result is "Site DACR Report for
        /// Network Panel 007.xlsx", then "... 007 (1).xlsx" if that exists.
        /// </summary>
        private static string IndexedFilename(string stub, int panelNum, string extension)
        {
            int idx = 0;
            string Name;

            if (panelNum < 0)
                Name = string.Format(CultureInfo.InvariantCulture, "{0} DACR Report.{1}", stub, extension);
            else
                Name = string.Format(CultureInfo.InvariantCulture, "{0} DACR Report for Network Panel {1}.{2}", stub, panelNum.ToString("D3", CultureInfo.InvariantCulture), extension);

            while (File.Exists(Name))
            {
                idx++;

                if (panelNum < 0)
                    Name = string.Format(CultureInfo.InvariantCulture, "{0} DACR Report ({1}).{2}", stub, idx, extension);
                else
                    Name = string.Format(CultureInfo.InvariantCulture, "{0} DACR Report for Network Panel {1} ({2}).{3}", stub, panelNum.ToString("D3", CultureInfo.InvariantCulture), idx, extension);
            }
            return Name;
        }

        /// <summary>
        /// Saves the workbook under an indexed name from the input file name in outputPath, only
        /// when byCsv is false. With AutoStart set it then tries to open the saved file.
        /// </summary>
        public void WriteExcel(bool byCsv, XLWorkbook workBook, int panelNum, string inputPath, string outputPath, string date)
        {
            if (!byCsv)
            {
                string excelName = IndexedFilename(Path.Combine(outputPath, Path.GetFileNameWithoutExtension(inputPath)), panelNum, "xlsx");
                workBook.SaveAs(excelName);

                if (AutoStart)
                {
                    // Any exception from launching the viewer is discarded, so a missing file
                    // association does not fail a report that is already saved.
                    try { System.Diagnostics.Process.Start($"{excelName}"); }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Opens the file with FileMode.Open, which throws if the file does not exist, and closes
        /// it once the stream overload returns.
        /// </summary>
        public static bool IsMc1000Client(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open))
            {
                return IsMc1000Client(stream);
            }
        }

        /// <summary>
        /// Classifies the file by its first panel alone and returns false when the file has no
        /// panels or the first one could not be read.
        /// </summary>
        public static bool IsMc1000Client(Stream stream)
        {
            var file = new PanelConfigurationFileReader().ReadFromStream(stream);
            if (file.Count == 0 || file[0] == null)
                return false;
            var config = new ConfigurationDetector(file);
            config.Core(file[0]);
            config.Targets = new DialerTargets(file[0]);
            return config.IsMc1000Client();
        }

        public static bool IsMc1000HostWithReporting(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open))
            {
                return IsMc1000HostWithReporting(stream);
            }
        }

        /// <summary>
        /// Same detection sequence as IsMc1000Client (Core, then targets from the first panel),
        /// ending in the host-with-reporting check instead.
        /// </summary>
        public static bool IsMc1000HostWithReporting(Stream stream)
        {
            var file = new PanelConfigurationFileReader().ReadFromStream(stream);
            if (file.Count == 0 || file[0] == null)
                return false;
            var config = new ConfigurationDetector(file);
            config.Core(file[0]);
            config.Targets = new DialerTargets(file[0]);
            return config.IsMc1000HostWithReporting();
        }

        /// <summary>
        /// Produces one panel's workbook. It returns BadFile for a null panel or a panel type
        /// outside the listed cases. It returns NoAccounts when no target flag is set, and then
        /// writes no workbook. It returns NoError after saving.
        /// </summary>
        private DacrReportResult Generate(PanelConfigurationFile file, ConfigurationDetector config, PanelConfiguration db, bool byCsv,
            string fileName, string outputPath, int panelNum, bool oneLine)
        {
            if (db != null)
            {
                // AlertNormalizer.Normalize is given the panel before any generator reads it.
                AlertNormalizer.Normalize(db);

                var overallResult = false;

                switch (config.PnlType)
                {
                    case PanelType.Ipa4000:
                    case PanelType.Ipa100:
                    case PanelType.Ipa60:
                    case PanelType.Afc1000:
                    case PanelType.Afc100:
                    case PanelType.Afc50:
                    case PanelType.Arc100:
                    case PanelType.Pfc6006:
                    case PanelType.Pfc4064:
                        using (var workBook = new XLWorkbook())
                        {
                            // One timestamp string is taken per panel, so every CSV file written
                            // for this panel shares the same date suffix.
                            var date = DateTime.Now.ToFilename();

                            // Each target flag set adds one worksheet, named by the generator's
                            // returned name, in the fixed order CID point, panel, zone, then SIA
                            // point, panel, zone. The point and zone generators take oneLine; the
                            // panel generators do not.
                            if (config.Targets.NeedCidPoint)
                            {
                                var generator = new CidPoint();
                                var name = generator.Generate(db, config, oneLine);
                                SaveToCsv(byCsv, db, outputPath, date, name, generator.Lines, generator.SuperColumnDemarcation);
                                SaveToExcel(byCsv, db, workBook, name, generator.Lines, generator.SuperColumnDemarcation, false);
                                overallResult = true;
                            }
                            if (config.Targets.NeedCidPanel)
                            {
                                var generator = new CidPanel();
                                var name = generator.Generate(db, config);
                                SaveToCsv(byCsv, db, outputPath, date, name, generator.Lines, generator.SuperColumnDemarcation);
                                SaveToExcel(byCsv, db, workBook, name, generator.Lines, generator.SuperColumnDemarcation, false);
                                overallResult = true;
                            }
                            if (config.Targets.NeedCidZone)
                            {
                                var generator = new CidZone();
                                var name = generator.Generate(db, config, oneLine);
                                SaveToCsv(byCsv, db, outputPath, date, name, generator.Lines, generator.SuperColumnDemarcation);
                                SaveToExcel(byCsv, db, workBook, name, generator.Lines, generator.SuperColumnDemarcation, false);
                                overallResult = true;
                            }

                            if (config.Targets.NeedSiaPoint)
                            {
                                var generator = new SiaPoint();
                                var name = generator.Generate(db, config, oneLine);
                                SaveToCsv(byCsv, db, outputPath, date, name, generator.Lines, generator.SuperColumnDemarcation);
                                SaveToExcel(byCsv, db, workBook, name, generator.Lines, generator.SuperColumnDemarcation, true);
                                overallResult = true;
                            }
                            if (config.Targets.NeedSiaPanel)
                            {
                                var generator = new SiaPanel();
                                var name = generator.Generate(db, config);
                                SaveToCsv(byCsv, db, outputPath, date, name, generator.Lines, generator.SuperColumnDemarcation);
                                SaveToExcel(byCsv, db, workBook, name, generator.Lines, generator.SuperColumnDemarcation, true);
                                overallResult = true;
                            }
                            if (config.Targets.NeedSiaZone)
                            {
                                var generator = new SiaZone();
                                var name = generator.Generate(db, config, oneLine);
                                SaveToCsv(byCsv, db, outputPath, date, name, generator.Lines, generator.SuperColumnDemarcation);
                                SaveToExcel(byCsv, db, workBook, name, generator.Lines, generator.SuperColumnDemarcation, true);
                                overallResult = true;
                            }

                            // The workbook is saved only when at least one sheet was added, so a
                            // panel with no reporting targets leaves no file behind.
                            if (overallResult)
                            {
                                WriteExcel(byCsv, workBook, panelNum, fileName, outputPath, date);
                                return DacrReportResult.NoError;
                            }
                            else
                                return DacrReportResult.NoAccounts;
                        }
                }

            }

            return DacrReportResult.BadFile;
        }

        /// <summary>
        /// Builds a detector for every panel, keyed by PanelId; a repeated PanelId keeps only the
        /// last panel's detector. A second pass then lets each panel with reporting call
        /// UpdateMc1000ClientDialers with the full map. The pass runs only after every panel has
        /// its detector in the map.
        /// </summary>
        private static void SetConfiguration(PanelConfigurationFile file, Dictionary<int, ConfigurationDetector> configs)
        {
            // Scan the configurations to identify relationships
            foreach (PanelConfiguration db in file)
            {
                int panelId = db.GetStruct<PanelFlash.SystemOptions>().PanelId;
                var config = new ConfigurationDetector(file);
                config.Core(db);
                config.Targets = new DialerTargets(db);
                configs[panelId] = config;
            }
            foreach (KeyValuePair<int, ConfigurationDetector> kvp in configs)
                if (kvp.Value.Targets.HasReporting)
                    kvp.Value.UpdateMc1000ClientDialers(configs);
        }

        /// <summary>
        /// Entry point that always takes the Excel route, since byCsv is fixed to false. It rewinds
        /// both streams before reading, so callers can pass streams that were already read, such as
        /// by the IsMc1000 checks.
        /// </summary>
        public DacrReportResult Generate(Stream hostStream, Stream stream, string fileName, string outputPath, bool oneLine)
        {
            var result = DacrReportResult.NoError;

            const bool byCsv = false;

            stream.Position = 0;
            var file = new PanelConfigurationFileReader().ReadFromStream(stream);
            hostStream.Position = 0;
            var hostFile = new PanelConfigurationFileReader().ReadFromStream(hostStream);
            // A file without a panel, or with a panel the reader could not read (null), is bad.
            if (file.Count == 0 || hostFile.Count == 0 || file.Concat(hostFile).Contains(null))
                return DacrReportResult.BadFile;
            // For a single panel, an MC1000 client takes its dialer targets from the host file's
            // first panel rather than its own. The output name has no panel number because -1 is
            // passed.
            if (file.Count == 1)
            {
                var config = new ConfigurationDetector(file);
                config.Core(file[0]);
                if (config.IsMc1000Client())
                    config.Targets = new DialerTargets(hostFile[0]);
                else
                    config.Targets = new DialerTargets(file[0]);
                return Generate(file, config, file[0], byCsv, fileName, outputPath, -1, oneLine);
            }
            else
            {
                // With several panels, each gets its own workbook named with its PanelId. A
                // BadFile from any panel stops at once, and workbooks already saved for earlier
                // panels stay on disk.
                var noAccountCount = 0;
                var panelCount = 0;

                var configs = new Dictionary<int, ConfigurationDetector>();

                SetConfiguration(file, configs);

                foreach (PanelConfiguration db in file)
                {
                    panelCount++;

                    int panelId = db.GetStruct<PanelFlash.SystemOptions>().PanelId;
                    result = Generate(file, configs[panelId], db, byCsv, fileName, outputPath, panelId, oneLine);

                    if (result == DacrReportResult.BadFile)
                        return result;

                    if (result == DacrReportResult.NoAccounts)
                        noAccountCount++;
                }

                // Sums up the panel results. With 3 panels, 3 NoAccounts results give NoAccounts,
                // 1 gives NotAllAccounts, and 0 falls through to NoError.
                if (noAccountCount != 0)
                    if (noAccountCount == panelCount)
                        return DacrReportResult.NoAccounts;
                    else
                        return DacrReportResult.NotAllAccounts;
            }
            return DacrReportResult.NoError;
        }
    }
}
