/*
 * Runs once when the WPF application starts, bringing the persisted user settings into a usable
 * state before any window relies on them. App_Startup applies proxy credentials and reads the
 * command line. It then upgrades settings carried over from an earlier installation and applies
 * the configured UI culture. After that it works through a fixed sequence: each list that is still
 * null gets its defaults, and any list missing a known entry name has that block of entries
 * inserted. The order matters because later blocks read the arrays that earlier blocks build.
 * App_DispatcherUnhandledException catches any unhandled UI-thread exception, shows a dialog and
 * shuts down with exit code 1, first offering to delete a corrupted settings file.
 */
#region Using directives

using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using DataExplorer.DAL;
using DataExplorer.Properties;

#endregion

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        #region Fields

        /// <summary>
        /// Holds the command-line argument only when exactly one was passed; with zero or several
        /// arguments it stays an empty string, so readers can test for empty rather than null.
        /// </summary>
        public string FirstArgument = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Reads the formatting culture of whichever thread calls it. InitializeThreadCulture
        /// changes only the UI culture, so a configured Culture setting does not change this value.
        /// </summary>
        public static CultureInfo CurrentCulture => Thread.CurrentThread.CurrentCulture;

        #endregion

        #region Methods

        /// <summary>
        /// Startup handler. Every block below is guarded either by a null check or by searching for
        /// a sentinel entry name, so running it on each launch leaves already migrated settings
        /// alone. Only some branches call Save. The others change Settings.Default in memory and
        /// are persisted only if something later saves.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            // When a system proxy is configured, it authenticates with the logged-on user's
            // network credentials. Without a proxy nothing is set.
            if (WebRequest.DefaultWebProxy != null)
            {
                WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
            }

            if (e.Args.Length == 1)
            {
                FirstArgument = e.Args[0];
            }

            // The upgrade block runs only while UpgradeRequired is true. It logs the folder
            // settings as they are before Upgrade pulls in values from an earlier installation,
            // then clears the flag and saves so the next launch skips it. It runs before culture
            // initialization so that an upgraded Culture value is the one applied.
            if (Settings.Default.UpgradeRequired)
            {
                ExceptionLogging.Safe_Log_Message(System.Reflection.MethodInfo.GetCurrentMethod(), string.Format("Upgrade params: path_to_settings = {0}, install_dir = {1}, logging_dir = {2}", Settings.Default.Last_user_folder, Settings.Default.Last_install_folder, Settings.Default.LogDir));
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }

            // Must come after the upgrade so the culture it reads is the upgraded one. If the
            // culture name is invalid, the helper clears it and requests shutdown.
            TryInitializeThreadCulture();

            // Default list of five numbers, stored as boxed floats in an untyped ArrayList, so
            // code reading it has to cast each item back to float.
            if (Settings.Default.Ln == null)
            {
                Settings.Default.Ln = new ArrayList { 5f, 10f, 50f, 90f, 95f };
            }

            // Default broadband list built in pairs. Each "_dt" entry is visible, with Result and
            // ResultEnabled off. Its partner without the suffix is hidden but included in results.
            // Later blocks locate entries in this list by name, so the names must stay exactly as
            // written.
            if (Settings.Default.BbMids == null)
            {
                Settings.Default.BbMids = new SettingsMid[]
                {
                    new SettingsMid { Color = 0, Name = "LAeq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 6, Name = "LAeq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 1, Name = "LAFmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 7, Name = "LAFmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 2, Name = "LAFmin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 8, Name = "LAFmin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 3, Name = "LASmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 9, Name = "LASmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 4, Name = "LASmin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 10, Name = "LASmin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 5, Name = "LAImax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 11, Name = "LAImax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 6, Name = "LAImin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 12, Name = "LAImin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 7, Name = "LAIeq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 13, Name = "LAIeq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 8, Name = "LAPKmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 14, Name = "LAPKmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 9, Name = "LAFT3eq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 15, Name = "LAFT3eq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 10, Name = "LAFT5eq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 16, Name = "LAFT5eq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 11, Name = "LCeq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 17, Name = "LCeq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 12, Name = "LCFmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 18, Name = "LCFmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 13, Name = "LCFmin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 19, Name = "LCFmin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 14, Name = "LCSmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 20, Name = "LCSmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 15, Name = "LCSmin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 21, Name = "LCSmin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 16, Name = "LCImax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 22, Name = "LCImax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 17, Name = "LCImin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 23, Name = "LCImin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 18, Name = "LCIeq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 24, Name = "LCIeq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 19, Name = "LCPKmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 25, Name = "LCPKmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 20, Name = "LZeq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 26, Name = "LZeq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 21, Name = "LZFmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 27, Name = "LZFmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 22, Name = "LZFmin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 28, Name = "LZFmin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 23, Name = "LZSmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 29, Name = "LZSmax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 24, Name = "LZSmin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 30, Name = "LZSmin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 25, Name = "LZImax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 31, Name = "LZImax", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 26, Name = "LZImin_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 32, Name = "LZImin", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 27, Name = "LZIeq_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 33, Name = "LZIeq", Visible = false, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 28, Name = "LZPKmax_dt", Visible = true, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 34, Name = "LZPKmax", Visible = false, Result = true, ResultEnabled = true }
                };
            }

            // The "LAFmax20-200_dt" entry serves as a sentinel. If it is absent, the whole block
            // of eight entries is assumed missing and appended. Inserting at Count is the same as
            // appending, so the pairs land at the end in the order written.
            if (Settings.Default.BbMids.FirstOrDefault(x => x.Name == "LAFmax20-200_dt") == null)
            {
                var tempList = new System.Collections.Generic.List<SettingsMid>(Settings.Default.BbMids);
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 0,
                    Name = "LAFmax20-200_dt",
                    Visible = true,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 6,
                    Name = "LAFmax20-200",
                    Visible = false,
                    Result = true,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 1,
                    Name = "LAeq20-200_dt",
                    Visible = true,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 7,
                    Name = "LAeq20-200",
                    Visible = false,
                    Result = true,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 2,
                    Name = "LZeq63Hz_dt",
                    Visible = true,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 8,
                    Name = "LZeq63Hz",
                    Visible = false,
                    Result = true,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 3,
                    Name = "LZeq125Hz_dt",
                    Visible = true,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 9,
                    Name = "LZeq125Hz",
                    Visible = false,
                    Result = true,
                    ResultEnabled = true
                });
                Settings.Default.BbMids = tempList.ToArray();
            }

            // The "LAeq_g1max_dt" sentinel guards this block of eight gliding entries. All of them
            // start hidden and out of results, and have GlidingInterval set to None.
            if (Settings.Default.BbMids.FirstOrDefault(x => x.Name == "LAeq_g1max_dt") == null)
            {
                var tempList = new System.Collections.Generic.List<SettingsMid>(Settings.Default.BbMids);

                // FindIndex returns -1 when "LAPKmax_dt" is absent, and List.Insert then throws
                // ArgumentOutOfRangeException, so this block requires that entry. In the default
                // list it sits at index 16. The eight entries then fill 16 to 23, and "LAPKmax_dt"
                // moves to 24.
                int index = tempList.FindIndex(x => x.Name == "LAPKmax_dt");
                // The post-increment keeps each new entry directly after the previous one, so the
                // pairs stay in g1 to g4 order ahead of "LAPKmax_dt".
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 4,
                    Name = "LAeq_g1max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 10,
                    Name = "LAeq_g1max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 5,
                    Name = "LAeq_g2max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 11,
                    Name = "LAeq_g2max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 6,
                    Name = "LAeq_g3max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 12,
                    Name = "LAeq_g3max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 7,
                    Name = "LAeq_g4max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                // The last insert of a run does not increment, because the index is not used again
                // before being recomputed.
                tempList.Insert(index, new SettingsMid
                {
                    Color = 13,
                    Name = "LAeq_g4max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });

                // The index is looked up again because the eight A-weighted inserts shifted every
                // later position. The same eight-entry pattern is placed directly before
                // "LCPKmax_dt", which must also exist.
                index = tempList.FindIndex(x => x.Name == "LCPKmax_dt");
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 8,
                    Name = "LCeq_g1max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 14,
                    Name = "LCeq_g1max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 9,
                    Name = "LCeq_g2max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 15,
                    Name = "LCeq_g2max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 10,
                    Name = "LCeq_g3max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 16,
                    Name = "LCeq_g3max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index++, new SettingsMid
                {
                    Color = 11,
                    Name = "LCeq_g4max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });
                tempList.Insert(index, new SettingsMid
                {
                    Color = 17,
                    Name = "LCeq_g4max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    IsGliding = true,
                    GlidingInterval = GlidingInterval.None
                });

                Settings.Default.BbMids = tempList.ToArray();
            }

            // The RTA list is built in pairs per frequency: a "_dt" entry at even index 2·counter
            // and a result-enabled entry at odd index 2·counter+1. Both start hidden.
            if (Settings.Default.RtaMids == null)
            {
                // Two slots per key in Const.Frequencies; the loop fills every slot, so the array
                // has no null gaps.
                var tempList = new SettingsMid[Const.Frequencies.Keys.Count * 2];

                int counter = 0;
                foreach (double frequency in Const.Frequencies.Keys)
                {
                    // The "_dt" color cycles through the palette minus its last twelve slots, and
                    // the result color is shifted by six within the palette minus six. For
                    // example, with a 30-color palette, counter 20 gives 20 % 18 = 2 for "_dt" and
                    // (2 + 6) % 24 = 8 for the result.
                    int color = counter % (ColorsSelector.MyColors.Count - 12);
                    tempList[2 * counter] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}_dt", "eq", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = false, Result = false, ResultEnabled = false };
                    color = (color + 6) % (ColorsSelector.MyColors.Count - 6);
                    tempList[2 * counter + 1] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}", "eq", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = false, Result = false, ResultEnabled = true };
                    counter++;
                }

                Settings.Default.RtaMids = tempList;
            }
            else if (Settings.Default.RtaMids[0].Name.Contains(','))
            {
                foreach (var mid in Settings.Default.RtaMids)
                {
                    mid.Name = mid.Name.Replace(',', '.');
                }
            }

            // The min list mirrors RtaMids entry by entry. It copies each related entry's Visible,
            // Result and ResultEnabled flags and offsets its color by 12 around the full palette.
            // This requires RtaMids to hold at least two entries per frequency, which it does when
            // built just above.
            if (Settings.Default.RtaMinMids == null)
            {
                var tempList = new SettingsMid[Const.Frequencies.Keys.Count * 2];

                int counter = 0;
                foreach (double frequency in Const.Frequencies.Keys)
                {
                    var relatedMid = Settings.Default.RtaMids[2 * counter];
                    // Example: a related color of 8 becomes 20 here, and wraps around when the sum
                    // reaches the palette size.
                    int color = (relatedMid.Color + 12) % ColorsSelector.MyColors.Count;
                    tempList[2 * counter] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}_dt", "min", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = relatedMid.Visible, Result = relatedMid.Result, ResultEnabled = relatedMid.ResultEnabled };

                    relatedMid = Settings.Default.RtaMids[2 * counter + 1];
                    color = (relatedMid.Color + 12) % ColorsSelector.MyColors.Count;
                    tempList[2 * counter + 1] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}", "min", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = relatedMid.Visible, Result = relatedMid.Result, ResultEnabled = relatedMid.ResultEnabled };
                    counter++;
                }

                Settings.Default.RtaMinMids = tempList;
            }
            else if (Settings.Default.RtaMinMids[0].Name.Contains(','))
            {
                foreach (var mid in Settings.Default.RtaMinMids)
                {
                    mid.Name = mid.Name.Replace(',', '.');
                }
            }

            // Same derivation as the min list, but with a color offset of 6 and "max" in the name.
            if (Settings.Default.RtaMaxMids == null)
            {
                var tempList = new SettingsMid[Const.Frequencies.Keys.Count * 2];

                int counter = 0;
                foreach (double frequency in Const.Frequencies.Keys)
                {
                    var relatedMid = Settings.Default.RtaMids[2 * counter];
                    int color = (relatedMid.Color + 6) % ColorsSelector.MyColors.Count;
                    tempList[2 * counter] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}_dt", "max", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = relatedMid.Visible, Result = relatedMid.Result, ResultEnabled = relatedMid.ResultEnabled };

                    relatedMid = Settings.Default.RtaMids[2 * counter + 1];
                    color = (relatedMid.Color + 6) % ColorsSelector.MyColors.Count;
                    tempList[2 * counter + 1] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}", "max", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = relatedMid.Visible, Result = relatedMid.Result, ResultEnabled = relatedMid.ResultEnabled };
                    counter++;
                }

                Settings.Default.RtaMaxMids = tempList;
            }
            else if (Settings.Default.RtaMaxMids[0].Name.Contains(','))
            {
                foreach (var mid in Settings.Default.RtaMaxMids)
                {
                    mid.Name = mid.Name.Replace(',', '.');
                }
            }

            // Same derivation with a color offset of 18 and "inst" in the name. This list has no
            // comma-rewrite branch after it.
            if (Settings.Default.RtaInstMids == null)
            {
                var tempList = new SettingsMid[Const.Frequencies.Keys.Count * 2];

                int counter = 0;
                foreach (double frequency in Const.Frequencies.Keys)
                {
                    var relatedMid = Settings.Default.RtaMids[2 * counter];
                    int color = (relatedMid.Color + 18) % ColorsSelector.MyColors.Count;
                    tempList[2 * counter] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}_dt", "inst", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = relatedMid.Visible, Result = relatedMid.Result, ResultEnabled = relatedMid.ResultEnabled };

                    relatedMid = Settings.Default.RtaMids[2 * counter + 1];
                    color = (relatedMid.Color + 18) % ColorsSelector.MyColors.Count;
                    tempList[2 * counter + 1] = new SettingsMid { Color = color, Name = string.Format("L{0}@{1}", "inst", frequency.ToString("0.0", CultureInfo.InvariantCulture)), Visible = relatedMid.Visible, Result = relatedMid.Result, ResultEnabled = relatedMid.ResultEnabled };
                    counter++;
                }

                Settings.Default.RtaInstMids = tempList;
            }

            // Default broadband math list. Names start with '#'. The final "#LAE" entry has
            // VisibleEnabled false, and the inserts below keep it in the last position.
            if (Settings.Default.MathBbMids == null)
            {
                Settings.Default.MathBbMids = new SettingsMid[]
                {
                    new SettingsMid { Color = 3, Name = "#LAFT5eq_dt-LAeq_dt", Visible = false, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 9, Name = "#LAFT5eq-LAeq", Visible = false, Result = false, ResultEnabled = true },
                    new SettingsMid { Color = 4, Name = "#LAIeq_dt-LAeq_dt", Visible = false, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 10, Name = "#LAIeq-LAeq", Visible = false, Result = false, ResultEnabled = true },
                    new SettingsMid { Color = 5, Name = "#LCeq_dt-LAeq_dt", Visible = false, Result = false, ResultEnabled = false },
                    new SettingsMid { Color = 11, Name = "#LCeq-LAeq", Visible = false, Result = false, ResultEnabled = true },
                    new SettingsMid { Color = 41, Name = "#LAE", Visible = false, Result = false, ResultEnabled = true, VisibleEnabled = false }
                };
            }

            // Each insert at Count - 1 places the new entry just before the current last element.
            // For example, with the 7 default entries the first insert goes to index 6, and "#LAE"
            // ends up last after all six inserts.
            if (Settings.Default.MathBbMids.FirstOrDefault(x => x.Name == "#LAFmax_dt-LAeq_dt") == null)
            {
                var tempList = new System.Collections.Generic.List<SettingsMid>(Settings.Default.MathBbMids);
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 6,
                    Name = "#LAFmax_dt-LAeq_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 12,
                    Name = "#LAFmax-LAeq",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 7,
                    Name = "#LAImax_dt-LAFmax_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 13,
                    Name = "#LAImax-LAFmax",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 8,
                    Name = "#LAImax_dt-LASmax_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 14,
                    Name = "#LAImax-LASmax",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });
                Settings.Default.MathBbMids = tempList.ToArray();
            }

            // The "#ImpPen_max" name is the sentinel for four entries that are also inserted
            // before the last element. The two impulse entries with VisibleEnabled false can
            // appear in results but not on the chart.
            if (Settings.Default.MathBbMids.FirstOrDefault(x => x.Name == "#ImpPen_max") == null)
            {
                var tempList = new System.Collections.Generic.List<SettingsMid>(Settings.Default.MathBbMids);
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 1,
                    Name = "#ImpPen_max_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 7,
                    Name = "#ImpPen_max",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 41,
                    Name = "#ImpOnset",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    VisibleEnabled = false
                });
                tempList.Insert(tempList.Count - 1, new SettingsMid
                {
                    Color = 41,
                    Name = "#ImpLvlDif",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true,
                    VisibleEnabled = false
                });

                Settings.Default.MathBbMids = tempList.ToArray();
            }

            // Default RTA math list: three pairs, each carrying a FromFrequency to ToFrequency
            // band. The "min" and "inst" migrations that follow expect exactly six entries here.
            if (Settings.Default.MathRtaMids == null)
            {
                Settings.Default.MathRtaMids = new SettingsMid[]
                {
                    new SettingsMid { Color = 6, Name = "#Σ1_dt", Visible = false, Result = false, ResultEnabled = false, FromFrequency = 12.5, ToFrequency = 80 },
                    new SettingsMid { Color = 12, Name = "#Σ1", Visible = false, Result = false, ResultEnabled = true, FromFrequency = 12.5, ToFrequency = 80 },
                    new SettingsMid { Color = 7, Name = "#Σ2_dt", Visible = false, Result = false, ResultEnabled = false, FromFrequency = 50, ToFrequency = 315 },
                    new SettingsMid { Color = 13, Name = "#Σ2", Visible = false, Result = false, ResultEnabled = true, FromFrequency = 50, ToFrequency = 315 },
                    new SettingsMid { Color = 8, Name = "#Σ3_dt", Visible = false, Result = false, ResultEnabled = false, FromFrequency = 6.3, ToFrequency = 20000 },
                    new SettingsMid { Color = 14, Name = "#Σ3", Visible = false, Result = false, ResultEnabled = true, FromFrequency = 6.3, ToFrequency = 20000 }
                };
            }

            // If no name contains "min", the six base entries become eighteen: indices 0 to 5 for
            // eq, 6 to 11 for min and 12 to 17 for max. The arrays are sized for exactly six base
            // entries.
            if (Settings.Default.MathRtaMids.FirstOrDefault(x => x.Name.Contains("min")) == null)
            {
                var tempList = new SettingsMid[6 * 3];

                for (int i = 0; i < Settings.Default.MathRtaMids.Length; i++)
                {
                    var relatedMid = Settings.Default.MathRtaMids[i];
					
                    tempList[i] = (SettingsMid)relatedMid.Clone();
                    // The interpolated string evaluates to "Leq@" and is inserted after the
                    // leading '#', so "#Σ1_dt" becomes "#Leq@Σ1_dt". The min and max copies get
                    // "Lmin@" and "Lmax@" the same way.
                    tempList[i].Name = relatedMid.Name.Insert(1, $"L{"eq"}{'@'}");

                    tempList[i + 6] = (SettingsMid)relatedMid.Clone();
                    tempList[i + 6].Name = relatedMid.Name.Insert(1, $"L{"min"}{'@'}");
                    // The color offsets of 12 for min and 6 for max match those used for the RTA
                    // min and max lists above, so related traces share a color relationship.
                    tempList[i + 6].Color = (relatedMid.Color + 12) % ColorsSelector.MyColors.Count;

                    tempList[i + 12] = (SettingsMid)relatedMid.Clone();
                    tempList[i + 12].Name = relatedMid.Name.Insert(1, $"L{"max"}{'@'}");
                    tempList[i + 12].Color = (relatedMid.Color + 6) % ColorsSelector.MyColors.Count;
                }

                Settings.Default.MathRtaMids = tempList;
            }

            // If no name contains "inst", the array grows from 18 to 24 entries. The first loop
            // copies the existing 18 unchanged, so it needs the min/max expansion above to have
            // run first.
            if (Settings.Default.MathRtaMids.FirstOrDefault(x => x.Name.Contains("inst")) == null)
            {
                var tempList = new SettingsMid[6 * 4];

                for (int i = 0; i < 6 * 3; i++)
                {
                    tempList[i] = Settings.Default.MathRtaMids[i];
                }
                for (int i = 0; i < 6; i++)
                {
                    // The inst copies are cloned from the first six entries, with "Linst@"
                    // inserted after the first character and the color offset by 18, matching the
                    // RTA inst offset.
                    var relatedMid = Settings.Default.MathRtaMids[i];

                    tempList[i + 18] = (SettingsMid)relatedMid.Clone();
                    tempList[i + 18].Name = relatedMid.Name.Insert(1, $"L{"inst"}{'@'}");
                    tempList[i + 18].Color = (relatedMid.Color + 18) % ColorsSelector.MyColors.Count;
                }

                Settings.Default.MathRtaMids = tempList;
            }

            // Default statistics entries are all visible and in results. SwitchStatsVisibility is
            // cleared and saved at once, so the branch below does not act on fresh defaults.
            if (Settings.Default.StatMids == null)
            {
                Settings.Default.StatMids = new SettingsMid[]
                {
                    new SettingsMid { Color = 12, Name = "%Stat1", Visible = true, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 13, Name = "%Stat2", Visible = true, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 14, Name = "%Stat3", Visible = true, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 15, Name = "%Stat4", Visible = true, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 16, Name = "%Stat5", Visible = true, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 17, Name = "%Stat6", Visible = true, Result = true, ResultEnabled = true },
                    new SettingsMid { Color = 18, Name = "%Stat7", Visible = true, Result = true, ResultEnabled = true }
                };
                Settings.Default.SwitchStatsVisibility = false;
                Settings.Default.Save();
            }
            else if (Settings.Default.SwitchStatsVisibility)
            {
                if (Settings.Default.StatMids.All(x => !x.Visible && !x.Result))
                {
                    foreach (SettingsMid mid in Settings.Default.StatMids)
                    {
                        mid.Visible = true;
                        mid.Result = true;
                    }
                }

                Settings.Default.SwitchStatsVisibility = false;
                Settings.Default.Save();
            }

            // The "LAFinst_dt" sentinel guards six entries for the A, C and Z weightings. They are
            // appended at the end, hidden, with only the non-"_dt" entries result-enabled.
            if (Settings.Default.BbMids.FirstOrDefault(x => x.Name == "LAFinst_dt") == null)
            {
                var tempList = new System.Collections.Generic.List<SettingsMid>(Settings.Default.BbMids);
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 6,
                    Name = "LAFinst_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 12,
                    Name = "LAFinst",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 7,
                    Name = "LCFinst_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 13,
                    Name = "LCFinst",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 8,
                    Name = "LZFinst_dt",
                    Visible = false,
                    Result = false,
                    ResultEnabled = false
                });
                tempList.Insert(tempList.Count, new SettingsMid
                {
                    Color = 14,
                    Name = "LZFinst",
                    Visible = false,
                    Result = false,
                    ResultEnabled = true
                });

                Settings.Default.BbMids = tempList.ToArray();
            }

            // Noise entries are built for broadband plus seven frequencies, four measures each, in
            // "_dt"/result pairs, giving 8 × 4 × 2 = 64 entries. The two color counters keep
            // climbing across bands: "_dt" colors run 0 to 31 and result colors 6 to 37.
            if (Settings.Default.NlMids == null)
            {
                var nlMids = new System.Collections.Generic.List<SettingsMid>();
                var frequencies = new string[] { "BroadBand", "63.0", "125.0", "250.0", "500.0", "1000.0", "2000.0", "4000.0" };
                int nlColor = 0;
                int nlrColor = 6;
                foreach (var frequency in frequencies)
                {
                    string frequencyText = frequency.Equals("BroadBand") ? string.Empty : "@" + frequency;

                    // Noise level
                    string test = "NL_Lp" + frequencyText;
                    string testName = test + "_dt";
                    nlMids.Add(new SettingsMid { Color = nlColor++, Name = testName, Visible = false, Result = false, ResultEnabled = false });
                    nlMids.Add(new SettingsMid { Color = nlrColor++, Name = test, Visible = false, Result = false, ResultEnabled = true });

                    test = "NL_dPI" + frequencyText;
                    testName = test + "_dt";
                    nlMids.Add(new SettingsMid { Color = nlColor++, Name = testName, Visible = false, Result = false, ResultEnabled = false });
                    nlMids.Add(new SettingsMid { Color = nlrColor++, Name = test, Visible = false, Result = false, ResultEnabled = true });

                    // noise azimuth
                    test = "NL_Az" + frequencyText;
                    testName = test + "_dt";
                    nlMids.Add(new SettingsMid { Color = nlColor++, Name = testName, Visible = false, Result = false, ResultEnabled = false });
                    nlMids.Add(new SettingsMid { Color = nlrColor++, Name = test, Visible = false, Result = false, ResultEnabled = true });

                    // noise elevation
                    test = "NL_El" + frequencyText;
                    testName = test + "_dt";
                    nlMids.Add(new SettingsMid { Color = nlColor++, Name = testName, Visible = false, Result = false, ResultEnabled = false });
                    nlMids.Add(new SettingsMid { Color = nlrColor++, Name = test, Visible = false, Result = false, ResultEnabled = true });
                }

                Settings.Default.NlMids = nlMids.ToArray();
            }

            // Three default period definitions in Day, Evening, Night order, each enabled.
            if (Settings.Default.PeriodDefinitions == null)
            {
                Settings.Default.PeriodDefinitions = new System.Collections.Generic.List<PeriodDefinition>
                {
                    new PeriodDefinition(Period.Day, true, new TimeSpan(6, 0, 0), 0),
                    new PeriodDefinition(Period.Evening, true, new TimeSpan(18, 0, 0), 5),
                    new PeriodDefinition(Period.Night, true, new TimeSpan(22, 0, 0), 10)
                }.ToArray();
            }

            // Eleven default marker types. Only the first, "Exclude", is created with its flag set
            // to true.
            if (Settings.Default.MarkerTypes == null)
            {
                Settings.Default.MarkerTypes = new System.Collections.Generic.List<EditableMarkerTypeRow>
                {
                    new EditableMarkerTypeRow(1, "Exclude", true, 1),
                    new EditableMarkerTypeRow(2, "Marker 1", false, 2),
                    new EditableMarkerTypeRow(3, "Marker 2", false, 3),
                    new EditableMarkerTypeRow(4, "Marker 3", false, 4),
                    new EditableMarkerTypeRow(5, "Marker 4", false, 5),
                    new EditableMarkerTypeRow(6, "Marker 5", false, 6),
                    new EditableMarkerTypeRow(7, "Marker 6", false, 7),
                    new EditableMarkerTypeRow(8, "Marker 7", false, 8),
                    new EditableMarkerTypeRow(9, "Marker 8", false, 9),
                    new EditableMarkerTypeRow(10, "Marker 9", false, 10),
                    new EditableMarkerTypeRow(11, "Marker 10", false, 11)
                }.ToArray();
            }

            // The constant lines are reset to two defaults not only when missing but also when any
            // stored row has a null Description. That replaces all rows, not just the faulty one.
            if (Settings.Default.ConstantLines == null || Settings.Default.ConstantLines.Any(cl => cl.Description == null))
            {
                Settings.Default.ConstantLines = new System.Collections.Generic.List<ConstantLineRow>
                {
                    new ConstantLineRow(1, false, 70, string.Empty, 0),
                    new ConstantLineRow(2, false, 50, string.Empty, 1)
                }.ToArray();
            }

            // A single default penalty of 5.0 tied to marker type 2, the first row after "Exclude"
            // in the default marker list.
            if (Settings.Default.RatingPenalties == null)
            {
                Settings.Default.RatingPenalties = new System.Collections.Generic.List<RatingPenalty> {new RatingPenalty {MarkerType = 2, Penalty = 5.0 }}.ToArray();
            }

            // Two default rating periods covering Monday through Sunday. The night entry's start
            // time is later in the day than its end time.
            if (Settings.Default.RatingPeriods == null)
            {
                Settings.Default.RatingPeriods = new System.Collections.Generic.List<RatingPeriod>
                {
                    new RatingPeriod("Day", DayOfWeek.Monday, DayOfWeek.Sunday, new TimeSpan(7, 0, 0), new TimeSpan(16, 0, 0), Audit.SixtyMins),
                    new RatingPeriod("Night", DayOfWeek.Monday, DayOfWeek.Sunday, new TimeSpan(23, 0, 0), new TimeSpan(8, 0, 0), Audit.FifteenMins)
                }.ToArray();
            }

            // Math entries with VisibleEnabled false cannot be shown, so any stored as visible are
            // switched off and saved. With the defaults this affects "#LAE", "#ImpOnset" and
            // "#ImpLvlDif".
            if (Settings.Default.MathBbMids.Any(x => !x.VisibleEnabled && x.Visible))
            {
                foreach (SettingsMid mathBbMid in Settings.Default.MathBbMids.Where(x => !x.VisibleEnabled && x.Visible).ToList())
                {
                    mathBbMid.Visible = false;
                }
                Settings.Default.Save();
            }

            // Registers the LightningChart deployment key as the final startup step, after all
            // settings are in place.
            LightningChartLib.WPF.Charting.LightningChart.SetDeploymentKey("<LIGHTNINGCHART_DEPLOYMENT_KEY>");
        }

        /// <summary>
        /// Wraps culture initialization. An unknown culture name shows the error, clears the
        /// Culture setting and saves it so the next launch falls back to the system culture, then
        /// requests shutdown with exit code 1.
        /// </summary>
        private static void TryInitializeThreadCulture()
        {
            try
            {
                InitializeThreadCulture();
            }
            catch (CultureNotFoundException ex)
            {
                MessageBox.Show(ex.Message, "CultureNotFoundException", MessageBoxButton.OK, MessageBoxImage.Error);
                Settings.Default.Culture = string.Empty;
                Settings.Default.Save();
                Current.Shutdown(1);
            }
        }

        /// <summary>
        /// Applies a non-empty Culture setting to the calling thread's UI culture only; an empty or
        /// null setting leaves the system default. The constructor throws CultureNotFoundException
        /// for unknown names, which the wrapper above catches.
        /// </summary>
        public static void InitializeThreadCulture()
        {
            if (!string.IsNullOrEmpty(Settings.Default.Culture))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.Culture);
            }
        }

        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Only one level of inner exception is unwrapped. This lets a
            // ConfigurationErrorsException wrapped by the settings loader be recognised below.
            var ex = e.Exception.InnerException ?? e.Exception;
            var configException = ex as ConfigurationErrorsException;
            // The reset offer appears only for a configuration error that names a file. Any other
            // exception takes the generic close path.
            if (configException != null && configException.Filename is not null)
            {
                if (TaskDialog.Show(Current.MainWindow, "MeldeRia Data Explorer", DataExplorer.Properties.Resources.Error_CriticalErrorOccurred, "User settings file has become corrupted.\nThis may be due to a crash or improper exiting of the program.\n\nDo you want to reset your user settings and restart?", ex.Message, MessageBoxButton.YesNo, MessageBoxResult.Yes, CustomDialogIcons.Stop) == MessageBoxResult.Yes)
                {
                    // On "Yes" the named settings file is deleted and a new instance of the
                    // current executable is started. If MainModule gives no path, nothing is
                    // restarted. Either answer marks the exception handled and shuts down with
                    // exit code 1.
                    File.Delete(configException.Filename);
                    string processPath = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
                    if(processPath is not null)
                    {
                        Process.Start(processPath);
                    }
                }
                e.Handled = true;
                Current.Shutdown(1);
            }
            else
            {
                // For every other exception the message is shown, then the exception is marked
                // handled so WPF does not raise its own crash, and the application shuts down with
                // exit code 1.
                TaskDialog.Show(Current.MainWindow, "MeldeRia Data Explorer", DataExplorer.Properties.Resources.Error_CriticalErrorOccurred, DataExplorer.Properties.Resources.Error_ApplicationWillClose, ex.Message, MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
                e.Handled = true;
                Current.Shutdown(1);
            }
        }

        #endregion
    }
}
