/*
 * Reads tab-separated weather log text and turns one column into time ranges where its values fall
 * within a chosen band. A file has a header whose first line sets the layout, then a line
 * containing "# weather log", then header rows, then data rows with the date and time in columns 1
 * and 2. ReadLevels lists the selectable columns. GenerateMarkers scans the data between
 * MainViewDataContext.FromRange and ToRange and merges consecutive matching samples.
 * WeatherSettings is a bindable model that resolves the file path, reloads levels when names
 * change, reports validation errors and calls GenerateMarkers.
 */
using DataExplorer.DAL;
using DataExplorer.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace DataExplorer.Markers
{
    // TordeZo holds a namespace named Resources; inside this namespace the name means the texts.
    using Resources = DataExplorer.Properties.Resources;

    public class WeatherParser
    {
        /// <summary>
        /// Only GenerateMarkers writes this, on the Log-Interval line, and ParseValue reads it. It
        /// stays false until that line has been seen.
        /// </summary>
        bool usesDecimalPoint;
        /// <summary>
        /// A writable clone of the invariant culture, so its decimal separator can be switched
        /// between '.' and ','.
        /// </summary>
        private readonly CultureInfo numberCulture;
        internal List<WeatherLevel> ReadLevels(string path)
        {
            using (var sr = new StreamReader(path, Encoding.Default))
            {
                var _ = sr.ReadLine();
                if (_ == null) { return null; }
                // is_xl3 is true when the first line does not start with "xl3", ignoring case. It
                // decides where Unit comes from and whether sensor names are collected.
                var is_xl3 = !_.ToLowerInvariant().StartsWith("xl3");
                var sensors = new Dictionary<string, string>();
                while ((_ = sr.ReadLine()) != null && !_.ToLowerInvariant().Contains("# weather log"))
                {
                    if (!is_xl3 && _.Contains("Sensor "))
                    {
                        // Example: "Sensor A: outdoor" gives the key "A".
                        var key = _.Trim().Split(':')[0].Replace("Sensor ", string.Empty);
                        sensors[key] = key;
                    }
                }
                // Reaching the end without the marker line, or missing any of the three header
                // rows, gives null rather than an empty list.
                if (_ == null) { return null; }
                _ = sr.ReadLine();
                if (_ == null) { return null; }
                var _1 = sr.ReadLine();
                if (_1 == null) { return null; }
                var _2 = sr.ReadLine();
                if (_2 == null) { return null; }
                var full_heads = _.Split('\t').Select(x => x.Trim()).ToArray();
                var units = _1.Split('\t').Select(x => x.Trim()).ToArray();
                // All three rows must have the same number of tab-separated cells; otherwise no
                // levels are returned.
                if (units.Length != full_heads.Length) { return null; }
                var sensors_location = _2.Split('\t').Select(x => x.Trim()).ToArray();
                if (sensors_location.Length != full_heads.Length) { return null; }
                var res = new List<WeatherLevel>();
                // Columns 0 to 2 are never levels. Index keeps the raw column number, which
                // GenerateMarkers later uses as wf_level.
                for (int i = 3; i < full_heads.Length; i++)
                {
                    if (!string.IsNullOrEmpty(full_heads[i]))
                    {
                        res.Add(new WeatherLevel
                        {
                            Index = i,
                            Name = full_heads[i],
                            Unit = is_xl3 ? units[i] : sensors_location[i],
                            Sensor = is_xl3 || sensors.Count < 2 ? string.Empty : sensors[units[i]]
                        });
                    }
                }
                return res;
            }
        }
        public List<DAL.RangeWithTones> GenerateMarkers(string wf_path, int wf_level, double min, double max, bool condition, MainViewDataContext mvc, IProgress<ProgressWithCounter> progress, CancellationToken ct)
        {
            var res = new List<RangeWithTones>();
            long full;
            using (var counter = new StreamReader(wf_path, Encoding.Default))
            {
                // A first pass counts lines only to scale progress. The count includes header
                // lines, so it is the final Report(100) that reaches 100.
                full = CountLines(counter.BaseStream);
            }
            long current = 0;
            var old_progress = 0;
            using (var sr = new StreamReader(wf_path, Encoding.Default))
            {
                // is_active is 1 while a range is open; start and end hold that range's bounds.
                var is_active = 0;
                var start = DateTime.MinValue;
                var end = DateTime.MinValue;
                var interval = TimeSpan.Zero;
                var _ = sr.ReadLine();
                if (_ == null) { return null; }
                var is_xl3 = !_.ToLowerInvariant().StartsWith("xl3");
                var skip = is_xl3 ? 2 : 3;
                while ((_ = sr.ReadLine()) != null && !_.ToLowerInvariant().Contains("# weather log"))
                {
                    if (ct.IsCancellationRequested) { return null; }
                    if (_.StartsWith("\tLog-Interval:"))
                    {
                        // The separator is '.' when the interval line contains a dot or is_xl3
                        // holds, and ',' otherwise. Commas in the interval text become dots before
                        // TimeSpan.Parse.
                        usesDecimalPoint = _.Contains('.') | is_xl3;
                        numberCulture.NumberFormat.NumberDecimalSeparator = (usesDecimalPoint ? '.' : ',').ToString(CultureInfo.InvariantCulture);
                        interval = TimeSpan.Parse(_.Substring("\tLog-Interval:".Length).Replace(',', '.').Trim());
                    }
                }
                // A missing interval line, or one that parses to zero, stops the scan with
                // ArgumentException.
                if (interval == TimeSpan.Zero)
                {
                    throw new ArgumentException("Invalid Log-Interval");
                }
                for (int i = 0; i < skip; i++)
                {
                    _ = sr.ReadLine();
                    if (_ == null) { return null; }
                }
                var is_end_and_start = false;
                while ((_ = sr.ReadLine()) != null)
                {
                    if (ct.IsCancellationRequested) { return null; }
                    current++;
                    // Reports only after passing the last reported percent by more than one. With
                    // full = 1000, reports come at current 11, 21, 31 and so on, giving 1, 2, 3.
                    if (current * 100.0 / full > old_progress + 1)
                    {
                        old_progress = (int)(current * 100 / full);
                        progress.Report(new ProgressWithCounter(old_progress, res.Count));
                    }
                    // The first empty line ends the data, even if more rows follow.
                    if (_ == string.Empty) { break; }
                    var segments = _.Split('\t');
                    var value = ParseValue(segments[wf_level].Trim());
                    var combo = segments[1].Trim() + " " + segments[2].Trim();
                    // The date and time from columns 1 and 2 are joined and parsed with the
                    // invariant culture. A row too short for wf_level throws
                    // IndexOutOfRangeException.
                    var time_give = DateTime.Parse(combo, CultureInfo.InvariantCulture);
                    // Rows are taken to be in ascending time order: earlier rows are skipped, and
                    // the first row past ToRange ends the scan.
                    if (time_give < mvc.FromRange) { continue; }
                    if (time_give > mvc.ToRange)
                    {
                        break;
                    }
                    // Set once any row falls inside the range; if none does, the method throws
                    // after the loop.
                    is_end_and_start = true;
                    if (is_active == 0)
                    {
                        if (IsInRange(value, min, max, condition))
                        {
                            is_active = 1;
                            // A match opens a range one interval before the sample, clamped to
                            // FromRange. With a 1-minute interval, a match at 10:05 opens 10:04 to
                            // 10:05.
                            start = time_give - interval;
                            if (start < mvc.FromRange) { start = mvc.FromRange; }
                            end = time_give;
                        }
                    }
                    else
                    if (IsInRange(value, min, max, condition))
                    {
                        // The range grows only when the next match is exactly one interval after
                        // its end. A match at 10:07 after an end of 10:05 closes 10:04–10:05 and
                        // opens 10:06–10:07.
                        if (time_give.Equals(end + interval))
                        {
                            end = time_give;
                        }
                        else
                        {
                            res.Add(new RangeWithTones(start, end));
                            start = time_give - interval;
                            if (start < mvc.FromRange) { start = mvc.FromRange; }
                            end = time_give;
                        }
                    }
                    else
                    {
                        // A value outside the band, or a missing value (null compares false),
                        // closes the open range.
                        res.Add(new RangeWithTones(start, end));
                        is_active = 0;
                    }
                }
                if (is_end_and_start == false)
                {
                    throw new ArgumentException(Resources.Text_WeatherStartEndDoNotMatchProjectStartEnd);
                }
                // A range still open when the data ends or ToRange is passed is added here.
                if (is_active == 1)
                {
                    res.Add(new RangeWithTones(start, end));
                }
                progress.Report(new ProgressWithCounter(100, res.Count));
                return res;
            }
        }

        private double? ParseValue(string value)
        {
            value = value.Trim();
            // Empty cells, "---", and a "-.-" or "-,-" prefix matching the current separator all
            // count as missing.
            if (string.IsNullOrEmpty(value) || value.StartsWith(usesDecimalPoint ? "-.-" : "-,-") || value == "---")
            {
                return null;
            }
            return double.Parse(value, numberCulture);
        }

        private static bool IsInRange(double? val, double min, double max, bool cond)
        {
            // When cond is set and max is below min, the band wraps around: min 350 and max 10
            // accept 355 and 5 but not 180.
            if (cond && max < min)
            {
                return val >= min || val <= max;
            }
            return val >= min && val <= max;
        }
        /// <summary>
        /// Counts lines byte by byte. After the first \r or \n is seen, only that same byte counts,
        /// so "\r\n" endings count once each. A final byte that is not \r, \n or zero adds one for
        /// an unterminated last line, and an empty stream gives 0.
        /// </summary>
        public static long CountLines(Stream stream)
        {
            long count = 0;
            byte[] buffer = new byte[1024 * 1024];
            char endOfLineChar = (char)0;
            char c = (char)0;
            int bytesRead;
            while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < bytesRead; i++)
                {
                    c = (char)buffer[i];

                    if (endOfLineChar != (char)0)
                    {
                        if (c == endOfLineChar) { count++; }
                        continue;
                    }

                    if (c == '\r' || c == '\n')
                    {
                        endOfLineChar = c;
                        count++;
                    }
                }
            }
            switch (c) { case '\r': case '\n': case (char)0: break; default: count++; break; }
            return count;
        }

        public WeatherParser()
        {
            numberCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        }
    }
    public class WeatherSettings : ObservableModel, IDataErrorInfo
    {
        private readonly WeatherParser parser;
        private string name;
        private readonly System.Collections.ObjectModel.ObservableCollection<WeatherLevel> levels;
        private WeatherLevel selectedLevel;
        private double fromValue;
        private double toValue;
        private string sourceProjectName;
        private string workingDirectory;
        private MainViewDataContext mainViewDataContext;

        public string Name
        {
            get { return name; }
            set
            {
                // A Name equal to DefaultName is stored as empty, so FilePath keeps following
                // DefaultName when SourceProjectName changes.
                if (value == DefaultName) value = string.Empty;
                name = value;
                this.OnPropertyChanged(nameof(Name));
                this.OnPropertyChanged(nameof(FileNameExists));
                // Only LoadLevels depends on the if. The SelectedLevel notification is raised
                // every time, so its validation is checked again.
                if (FileNameExists) LoadLevels(); this.OnPropertyChanged(nameof(SelectedLevel));
            }
        }

        private void LoadLevels()
        {
            // When ReadLevels returns null, the list stays empty and SelectedLevel becomes null,
            // which the indexer reports as an error.
            levels.Clear();
            var res = parser.ReadLevels(FilePath);
            if (res != null)
            {
                foreach (var item in res)
                {
                    levels.Add(item);
                }
            }
            // An existing selection is kept across reloads only while the new list has the same
            // level (column and name); otherwise the first level is selected.
            SelectedLevel = levels.FirstOrDefault(l => l.Index == SelectedLevel?.Index && l.Name == SelectedLevel?.Name) ?? levels.FirstOrDefault();
        }

        public System.Collections.ObjectModel.ObservableCollection<WeatherLevel> Levels
        {
            get { return levels; }
        }
        public WeatherLevel SelectedLevel
        {
            get { return selectedLevel; }
            set { selectedLevel = value; this.OnPropertyChanged(nameof(SelectedLevel)); }
        }
        /// <summary>
        /// Picks the first of the three log names found in WorkingDirectory/SourceProjectName, or
        /// else the _Weather_Log name. Both properties must be set first, since Path.Combine
        /// rejects null.
        /// </summary>
        public string DefaultName => new List<string> { "_Weather_Log", "_WeatherC_Log", "_WeatherF_Log" }
            .Where(weather => File.Exists(Path.Combine(Path.Combine(WorkingDirectory, SourceProjectName), SourceProjectName + weather + ".txt")))
            .Select(weather => SourceProjectName + weather + ".txt")
            .FirstOrDefault() ?? SourceProjectName + "_Weather_Log" + ".txt";

        public double FromValue
        {
            get { return fromValue; }
            set { fromValue = value; this.OnPropertyChanged(nameof(FromValue)); }
        }

        public double ToValue
        {
            get { return toValue; }
            set { toValue = value; this.OnPropertyChanged(nameof(ToValue)); }
        }

        public string Error => null;

        public string this[string columnName]
        {
            get
            {
                // Returning null means the property is valid; only Name and SelectedLevel are
                // checked.
                string result = null;
                if (columnName == nameof(Name) && !FileNameExists)
                {
                    return Resources.Error_FileNameDoesNotExist;
                }
                if (columnName == nameof(SelectedLevel) && SelectedLevel == null && FileNameExists)
                {
                    return Resources.Error_SelectedFileDoesNotContainWeatherData;
                }
                return result;
            }
        }

        public string FilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    if (!Path.IsPathRooted(Name))
                    {
                        // A relative Name resolves inside WorkingDirectory/SourceProjectName; a
                        // rooted one is used as given.
                        return Path.Combine(Path.Combine(WorkingDirectory, SourceProjectName), Name);

                    }
                    return Name;
                }
                return Path.Combine(Path.Combine(WorkingDirectory, SourceProjectName), DefaultName);
            }
        }
        public bool FileNameExists
        {
            // Checks the file system on every read.
            get { return File.Exists(FilePath); }
        }
        public string SourceProjectName
        {
            get { return sourceProjectName; }
            // Changing the project name reloads levels when the file exists; the WorkingDirectory
            // setter never reloads them.
            set { sourceProjectName = value; this.OnPropertyChanged(nameof(SourceProjectName)); this.OnPropertyChanged(nameof(DefaultName)); this.OnPropertyChanged(nameof(FileNameExists)); if (FileNameExists) LoadLevels(); this.OnPropertyChanged(nameof(SelectedLevel)); }
        }
        public string WorkingDirectory
        {
            get { return workingDirectory; }
            set { workingDirectory = value; this.OnPropertyChanged(nameof(WorkingDirectory)); this.OnPropertyChanged(nameof(FileNameExists)); }
        }
        public MainViewDataContext MainViewDataContext { get => mainViewDataContext; set => mainViewDataContext = value; }

        public List<RangeWithTones> GenerateMarkers(IProgress<ProgressWithCounter> progress, CancellationToken ct)
        {
            // SelectedLevel must be non-null here. Wrap-around is enabled only when the level's
            // unit text is exactly "[°]", and FromValue and ToValue become min and max.
            return parser.GenerateMarkers(FilePath, SelectedLevel.Index, FromValue, ToValue, SelectedLevel.Unit == "[°]", this.MainViewDataContext, progress, ct);
        }

        public WeatherSettings() : base()
        {
            parser = new();
            name = string.Empty;
            levels = new();
            // The band starts as 0 to 100.
            toValue = 100;
        }
    }
}
