using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using DataExplorer.DAL;
using DataExplorer.Helpers;
using DataExplorer.Properties;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.MouseInteraction;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Tools;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using Microsoft.Win32;
using static DataExplorer.Helpers.LambdaEventWeakRef;
using Application = System.Windows.Application;

namespace DataExplorer
{
    public partial class MainView : UserControl, IDisposable
    {
#if DUPLICATE_MEMBER // a repeat: the fuller copy of InitGui is in MainView.Loading.xaml.cs
        public void InitGui()
        {
            var ctx = DataContext as MainViewDataContext;

            if (ctx == null) return;

            MainChart.BeginUpdate();
            MainChart.ViewXY.XAxes[0].SetDateOrigin(ctx.FromRange);
            MainChart.ViewXY.LegendBoxes[0].Visible = ctx.ShowLegend;
            MainChart.ViewXY.SampleDataSeries.Clear();
            MainChart.ViewXY.Bands.Clear();
            MainChart.EndUpdate();

            OverViewChart.BeginUpdate();
            OverViewChart.ViewXY.XAxes[0].SetDateOrigin(ctx.FromRange);
            OverViewChart.ViewXY.SampleDataSeries.Clear();
            OverViewChart.ViewXY.Bands.Clear();
            OverViewChart.EndUpdate();

            AudioChart.BeginUpdate();
            AudioChart.ViewXY.XAxes[0].SetDateOrigin(ctx.FromRange);
            AudioChart.ViewXY.PolygonSeries.Clear();
            AudioChart.EndUpdate();

            SpectrogramChart.BeginUpdate();
            SpectrogramChart.ViewXY.XAxes[0].SetDateOrigin(ctx.FromRange);
            SpectrogramChart.ViewXY.LegendBoxes[0].Visible = ctx.ShowLegendSpectrum;
            SpectrogramChart.Title.Text = ctx.RtaPrefix;
            SpectrogramChart.ViewXY.IntensityGridSeries.Clear();
            SpectrogramChart.EndUpdate();

            ctx.Cursor.Reset();

            j0z.Visible = false;
            Ts1.Visible = false;
            UsZ.Visible = false;
            d0h.Visible = false;

            AudioPlayer.Visibility = ctx.HasAudio ? Visibility.Visible : Visibility.Collapsed;
            StopButton.IsEnabled = false;
            PlayButton.Visibility = Visibility.Visible;
            PauseButton.Visibility = Visibility.Collapsed;
            AudioPlayerPosition.Text = string.Empty;
            AudioPlayerPosition.ToolTip = null;

            ChartsViewGrid.SetChartRatio(ctx.ChartsRatio);

            // Layouts 1 and 2 share the same leading columns, so every width binding is set on
            // both to keep their columns aligned.
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[1].Fields[1], FieldItem.WidthProperty, new Binding("MarkerTypeWidth") { Source = ctx });
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[2].Fields[1], FieldItem.WidthProperty, new Binding("MarkerTypeWidth") { Source = ctx });

            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[1].Fields[2], FieldItem.WidthProperty, new Binding("StartWidth") { Source = ctx });
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[2].Fields[2], FieldItem.WidthProperty, new Binding("StartWidth") { Source = ctx });

            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[1].Fields[3], FieldItem.WidthProperty, new Binding("DurationWidth") { Source = ctx });
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[2].Fields[3], FieldItem.WidthProperty, new Binding("DurationWidth") { Source = ctx });

            var mids = ctx.MidsList;
            // Mids enter the two layouts in the order ResultEnabledMids yields them, which fixes
            // column order; stat mids go into a group below instead.
            foreach (var mid in mids.ResultEnabledMids.Where(x => x.IsMani))
            {
                var indexInResults = mids.GetResultEnabledIndex(mid);
                var indexInAll = mids.GetAllIndex(mid);
                ResultsViewGrid.FieldLayouts[1].Fields.Add(GetFieldForMid(ctx, mid, indexInResults, indexInAll));
                ResultsViewGrid.FieldLayouts[2].Fields.Add(GetFieldForMid(ctx, mid, indexInResults, indexInAll));
            }

            var fieldGroup = new FieldGroup
            {
                LabelTextAlignment = TextAlignment.Center,
                AllowResize = false
            };
            BindingOperations.SetBinding(fieldGroup, FieldItem.LabelProperty, new Binding("StatsMid.ResultsViewGroupName") { Source = ctx, Converter = headerLabelConverter });
            BindingOperations.SetBinding(fieldGroup, FieldItem.WidthProperty, new Binding("StatsMid.ResultsViewGroupName") { Source = ctx, Converter = widthLabelConverter });

            var fieldGroupInner = new FieldGroup
            {
                LabelTextAlignment = TextAlignment.Center,
                AllowResize = false
            };
            BindingOperations.SetBinding(fieldGroupInner, FieldItem.LabelProperty, new Binding("StatsMid.ResultsViewGroupName") { Source = ctx, Converter = headerLabelConverter });
            BindingOperations.SetBinding(fieldGroupInner, FieldItem.WidthProperty, new Binding("StatsMid.ResultsViewGroupName") { Source = ctx, Converter = widthLabelConverter });

            var multiBindingForGroup = new MultiBinding
            {
                Converter = statMidsToVisibleConverter
            };
            multiBindingForGroup.Bindings.Add(new Binding("ShowStatsInResult") { Source = ctx });
            multiBindingForGroup.Bindings.Add(new Binding("StatsIsInvalid") { Source = ctx });

            foreach (var mid in mids.ResultEnabledMids.Where(x => x.Stat))
            {
                var indexInResults = mids.GetResultEnabledIndex(mid);
                var indexInAll = mids.GetAllIndex(mid);

                fieldGroup.Children.Add(GetFieldForMid(ctx, mid, indexInResults, indexInAll));
                fieldGroupInner.Children.Add(GetFieldForMid(ctx, mid, indexInResults, indexInAll));

                // Every stat mid's Result flag joins the group visibility binding, so the
                // converter can hide the whole group when no member is enabled, on top of the
                // ShowStatsInResult and StatsIsInvalid inputs.
                multiBindingForGroup.Bindings.Add(new Binding($"MidsList.All[{indexInAll}].Result") { Source = ctx });
            }

            // The same MultiBinding instance is applied to both groups so the outer and inner
            // layouts show or hide the statistics group together.
            BindingOperations.SetBinding(fieldGroup, FieldItem.VisibilityProperty, multiBindingForGroup);
            BindingOperations.SetBinding(fieldGroupInner, FieldItem.VisibilityProperty, multiBindingForGroup);

            ResultsViewGrid.FieldLayouts[1].FieldItems.Add(fieldGroup);
            ResultsViewGrid.FieldLayouts[2].FieldItems.Add(fieldGroupInner);

            ResultsViewGrid.FieldLayouts[1].Fields.Add(GetNotesField(ctx, null));
            ResultsViewGrid.FieldLayouts[2].Fields.Add(GetNotesField(ctx, new Binding("Notes")));

            // show rta stat results in results view
            AddStatsResults(ctx, mids);

            if (overviewBand != null)
            {
                overviewBand.Dispose();
                overviewBand = null;
            }

            // Data from an earlier load is cleared only after the charts, cursor and grid are
            // reset for the new project.
            if (ctx.Data != null) ctx.ClearData();

            var rdi = MainChart.GetRenderDeviceInfo();
            if (rdi.Created)
            {
                e0l = rdi.ShaderModel3;
                // Without shader model 3 the spectrogram cannot render, so the title is turned
                // into a red error message and the render device details go into its tooltip.
                if (!e0l)
                {
                    SpectrogramChart.BeginUpdate();
                    // 16 points times 4/3 gives about 21.3 device-independent pixels, the WPF size
                    // of a 16 pt font.
                    SpectrogramChart.Title.Font = new WpfFont("Arial", 16.0 * (4.0 / 3.0));
                    SpectrogramChart.Title.Color = Colors.Red;
                    SpectrogramChart.Title.Text = Properties.Resources.Text_SpectrogramNotSupported;
                    SpectrogramChart.Title.Offset = new PointIntXY(0, 100);
                    SpectrogramChart.ToolTip = rdi.ToString();
                    SpectrogramChart.EndUpdate();
                }
            }

            // This container style collapses every tab header, so the tab control can switch
            // content without a visible tab strip.
            var resFun = new Style();
            resFun.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
            _tabControl.ItemContainerStyle = resFun;

            // ProjectProperties
            var headerDoc = ctx.HeaderProperties.AsXmlDocument();
            var rootElement = headerDoc.DocumentElement;
            // These header values are numeric; the comparison uses names with underscores turned
            // into spaces, so XML element names such as Mic_Sensitivity match.
            var numberFieldNames = new List<string>{"k3", "k2", "k1", "Mic Sensitivity", "Log-Interval"};

            var nodes = rootElement?.SelectNodes("*");
            if (nodes != null)
                foreach (XmlNode node in nodes)
                {
                    var name = node.Name.Replace("_", " ");
                    if (numberFieldNames.Contains(name))
                        node.InnerText = node.InnerText.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }

            ProjectProperties.DataContext = new XmlDataProvider { Document = headerDoc };

            ctx.NewMarkerType = 1;
            InitMainChartData(ctx);

            // set init values of gain slider
            if (ctx.HasAudio)
            {
                var audioRow = ctx.Audio.FirstOrDefault();
                if (audioRow != null)
                {
                    YsM = ctx.Agc;
                    // The slider maximum in dB is 20·log10 of the top linear gain: 200 dB for wave
                    // format 65534 (1e10) and 80 dB otherwise (1e4).
                    var maxValue = 20 * Math.Log10(audioRow.WaveFormat == 65534 ? 10000000000 : 10000);
                    Gain_Simulation(audioRow.AutomaticGainControl, maxValue);

                    // With automatic gain control on, the slider keeps the position
                    // Gain_Simulation gave it and the stored GainLog is not applied.
                    if (!YsM)
                    {
                        // The handler is detached while the stored gain is restored so that
                        // loading the value is not treated as a user change; it is reattached
                        // right after.
                        GainSlider.ValueChanged -= GainSlider_ValueChanged;
                        GainSlider.Value = ctx.GainLog;
                        GainSlider.ValueChanged += GainSlider_ValueChanged;
                    }
                }
            }
        }
#endif

        private static Field GetFieldForMid(MainViewDataContext ctx, MidRow mid, int indexInResults, int indexInAll)
        {
            var field = new Field
            {
                Name = mid.Name,
                AlternateBinding = new Binding($"Values[{indexInResults}]"),
                Settings =
                {
                    EditAsType = typeof(float),
                    CellClickAction = CellClickAction.SelectCell,
                    LabelTextAlignment = TextAlignment.Right,
                    LabelClickAction = LabelClickAction.Nothing,
                    AllowResize = false
                }
            };

            // header name & width
            BindingOperations.SetBinding(field, FieldItem.LabelProperty, new Binding("ResultsViewName") { Source = mid, Converter = headerLabelConverter, ConverterParameter = mid.Unit });
            BindingOperations.SetBinding(field, FieldItem.WidthProperty, new Binding("ResultsViewName") { Source = mid, Converter = widthLabelConverter });

            // Stat copies built for RTA groups are always visible on their own; their group
            // decides whether they show.
            if (indexInAll == -1)
            {
                field.Visibility = Visibility.Visible;
            }
            else
            {
                BindingOperations.SetBinding(field, FieldItem.VisibilityProperty, GetVisibilityBasedOnMid(ctx, mid, indexInAll));
            }

            return field;
        }

        private static BindingBase GetVisibilityBasedOnMid(MainViewDataContext ctx, MidRow mid, int indexInAll)
        {
            // The checks run in order, so a mid with several flags set gets the first matching
            // visibility rule: Stat, then RtaMathOnDb, RtaNotMath, IsGliding, and finally Result
            // alone.
            if (mid.Stat)
            {
                return new MultiBinding
                {
                    Converter = midToVisibleConverter,
                    Bindings =
                    {
                        new Binding($"MidsList.All[{indexInAll}].Result") { Source = ctx },
                        new Binding("StatsIsInvalid") { Source = ctx },
                    },
                };
            }

            if (mid.RtaMathOnDb)
            {
                return new MultiBinding
                {
                    Converter = midToVisibleConverter,
                    Bindings =
                    {
                        new Binding($"MidsList.All[{indexInAll}].Result") { Source = ctx },
                        new Binding($"MidsList.All[{indexInAll}].MustBeRecalculated") { Source = ctx },
                        new Binding("ShowOneOctave") { Source = ctx },
                        new Binding($"MidsList.All[{indexInAll}].OneOctave") { Source = ctx },
                    },
                };
            }

            if (mid.RtaNotMath)
            {
                return new MultiBinding
                {
                    Converter = midToVisibleConverter,
                    Bindings =
                    {
                        new Binding($"MidsList.All[{indexInAll}].Result") { Source = ctx },
                        new Binding($"MidsList.All[{indexInAll}].RtaMathOnDb") { Source = ctx },
                        new Binding("ShowOneOctave") { Source = ctx },
                        new Binding($"MidsList.All[{indexInAll}].OneOctave") { Source = ctx },
                    },
                };
            }

            if (mid.IsGliding)
            {
                return new MultiBinding
                {
                    Converter = midToVisibleConverter,
                    Bindings =
                    {
                        new Binding($"MidsList.All[{indexInAll}].Result") { Source = ctx },
                        new Binding($"MidsList.All[{indexInAll}].MustBeRecalculated") { Source = ctx },
                    },
                };
            }

            return new Binding($"MidsList.All[{indexInAll}].Result") { Source = ctx, Converter = BooleanToVisibilityConverter };
        }

        private Field GetNotesField(MainViewDataContext ctx, Binding binding)
        {
            var field = new Field
            {
                Name = "Notes",
                Settings =
                {
                    EditorStyle = (Style)FindResource("NotesEditor"),
                    CellClickAction = CellClickAction.SelectCell,
                    LabelTextAlignment = TextAlignment.Left,
                    LabelClickAction = LabelClickAction.Nothing,
                    AllowResize = true,
                }
            };

            // The outer layout has no Notes property to bind to, so its Notes field is virtual and
            // needs a label set by hand. Only the inner layout's field, which binds to Notes,
            // tracks property changes.
            if (binding == null)
            {
                field.BindingType = BindingType.Virtual;  // virtual field doesn't have a binding of its own
                field.Label = Properties.Resources.Text_Notes;
            }
            else
            {
                field.AlternateBinding = binding;
                field.PropertyChanged += OnNotesFieldPropertyChanged;
            }

            BindingOperations.SetBinding(field, FieldItem.WidthProperty, new Binding("NotesWidth") { Source = ctx });
            // This binding takes the control's current DataContext, not ctx, so it follows
            // whatever data context is set when the field is built.
            BindingOperations.SetBinding(field, FieldItem.VisibilityProperty, new Binding("ShowNotes") { Converter = BooleanToVisibilityConverter, Source = DataContext });

            return field;
        }

        private void AddStatsResults(MainViewDataContext ctx, MidsList mids)
        {
            var statsMids = mids.StatsSubset();
            // Nothing is added when RTA stats are hidden, invalid, or there are no stat mids to
            // show under each band.
            if (!ctx.ShowRtaStatsInResult || ctx.RtaStatsIsInvalid || !statsMids.Any()) return;

            var i = 0;
            foreach (var rtaStatsMid in mids.RtaStatsSubset(ctx.ShowOneOctave, ctx.RtaStatsFromFrequency, ctx.RtaStatsToFrequency))
            {
                // Each RTA stats mid learns how many stat columns hang under it before its group
                // header is bound.
                rtaStatsMid.SetStatsMidsCount(statsMids.Count);
                var fieldGroup = new FieldGroup
                {
                    LabelTextAlignment = TextAlignment.Center,
                    AllowResize = false
                };
                BindingOperations.SetBinding(fieldGroup, FieldItem.LabelProperty, new Binding("ResultsViewGroupName") { Source = rtaStatsMid, Converter = headerLabelConverter });
                BindingOperations.SetBinding(fieldGroup, FieldItem.WidthProperty, new Binding("ResultsViewGroupName") { Source = rtaStatsMid, Converter = widthLabelConverter });

                var fieldGroupInner = new FieldGroup
                {
                    LabelTextAlignment = TextAlignment.Center,
                    AllowResize = false
                };
                BindingOperations.SetBinding(fieldGroupInner, FieldItem.LabelProperty, new Binding("ResultsViewGroupName") { Source = rtaStatsMid, Converter = headerLabelConverter });
                BindingOperations.SetBinding(fieldGroupInner, FieldItem.WidthProperty, new Binding("ResultsViewGroupName") { Source = rtaStatsMid, Converter = widthLabelConverter });

                foreach (var statMid in statsMids)
                {
                    var midValue = statMid.SelfCopyWhileKeepingId();
                    midValue.SetBasedOn(rtaStatsMid);
                    // Each copied stat mid gets its own slot after all result-enabled values, so
                    // with 8 result-enabled mids and 3 stats per group, the first group reads
                    // Values[8..10] and the second Values[11..13]. The counter i runs across
                    // groups and must not reset per group.
                    var index = mids.ResultEnabledMids.Count + i++;
                    // An index of -1 tells GetFieldForMid to skip the per-mid visibility binding,
                    // because these copies have no entry in MidsList.All to bind to.
                    fieldGroup.Children.Add(GetFieldForMid(ctx, midValue, index, -1));
                    fieldGroupInner.Children.Add(GetFieldForMid(ctx, midValue, index, -1));
                }

                // Inserting at Count - 1 keeps the Notes field, added last in InitGui, at the end
                // of the layout; this relies on InitGui adding Notes before calling this method.
                ResultsViewGrid.FieldLayouts[1].FieldItems.Insert(ResultsViewGrid.FieldLayouts[1].FieldItems.Count - 1, fieldGroup);
                ResultsViewGrid.FieldLayouts[2].FieldItems.Insert(ResultsViewGrid.FieldLayouts[2].FieldItems.Count - 1, fieldGroupInner);
            }
        }

        private void RemoveRedundantStatsResults(MainViewDataContext ctx, MidsList mids)
        {
            // get rid of existing stats
            while (ResultsViewGrid.FieldLayouts[1].FieldItems.Count > 5 + mids.ResultEnabledMids.Count - 6 + 1)
            {
                ResultsViewGrid.FieldLayouts[1].FieldItems.RemoveAt(5 + mids.ResultEnabledMids.Count - 6);
            }

            while (ResultsViewGrid.FieldLayouts[2].FieldItems.Count > 4 + mids.ResultEnabledMids.Count - 6 + 1)
            {
                ResultsViewGrid.FieldLayouts[2].FieldItems.RemoveAt(4 + mids.ResultEnabledMids.Count - 6);
            }
        }

#if DUPLICATE_MEMBER // a repeat: the fuller copy of LoadInitialData is in MainView.Loading.xaml.cs
        public void LoadInitialData(string rootDir, FileInfo report)
        {
            var ctx = DataContext as MainViewDataContext;

            if (ctx == null) return;

            H0Y = rootDir;
            x0C = report;

            // The thread culture is set before the static data loads so that values are parsed
            // under that culture.
            App.InitializeThreadCulture();
            ctx.LoadStaticData(H0Y, x0C);

            // Milliseconds are shown only when the logging interval is shorter than one second; a
            // 500 ms interval needs them, a 1 s interval does not.
            TimeSpanValueConverter2.ShowMilliseconds = ctx.Interval.Ticks < TimeSpan.TicksPerSecond;

            ctx.FirstFakeLoad();
        }
#endif

#if DUPLICATE_MEMBER // a repeat: the fuller copy of LoadData is in MainView.Loading.xaml.cs
        public void LoadData(bool opening = false)
        {
            var ctx = DataContext as MainViewDataContext;
            if (ctx == null) return;

            ctx.CheckMinMaxDate();
            ctx.LoadData(CheckForMixedAudio());

            // The list view's data context is cleared before the layout is reset and the GUI is
            // rebuilt for the newly loaded data.
            DataViewListView.DataContext = null;
            SetStandardLayout();
            InitGui(ctx, opening);
        }
#endif
    }
}
