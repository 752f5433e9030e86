/*
 * Rebuilds the main view whenever a project or data set is loaded. InitGui resets the four charts
 * and the audio player. It then rebuilds the dynamic columns of result layouts 1 and 2 and
 * prepares the project-properties XML, before starting the data load. GetMidColumn,
 * CreateMidBinding, CreateNotesField and AddRtaStatColumns build the grid fields that InitGui
 * adds. Each field takes its label, width and visibility from bindings to the MainViewDataContext
 * or to a MidRow. LoadInitialData sets the project path and file and runs the static load.
 * LoadData then reloads the data for the current setup selection and rebuilds the charts and
 * results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using Infragistics.Windows.DataPresenter;
using LightningChartLib.WPF.Charting;
using LightningChartLib.WPF.Charting.Annotations;
using LightningChartLib.WPF.Charting.Axes;
using LightningChartLib.WPF.Charting.SeriesXY;
using LightningChartLib.WPF.Charting.Views;
using LightningChartLib.WPF.Charting.Views.ViewXY;
using TordeZo;
using DataExplorer.DAL;
using DataExplorer.Properties;
using Infragistics.Windows.Editors;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView
    {
        public void InitGui()
        {
            // Everything below needs the typed data context, so the method quietly does nothing
            // when the DataContext is missing or of another type.
            var mvDc = this.DataContext as MainViewDataContext;
            if (mvDc == null) return;

            #region Charts

            // Each chart's changes are wrapped in BeginUpdate/EndUpdate so they are applied as one
            // batch instead of redrawing after every step.
            MainChart.BeginUpdate();

            // x-axis
            MainChart.ViewXY.XAxes[0].SetDateOrigin(mvDc.FromRange);

            // Legend
            MainChart.ViewXY.LegendBoxes[0].Visible = mvDc.ShowLegend;

            // remove 
            MainChart.ViewXY.SampleDataSeries.Clear();
            MainChart.ViewXY.Bands.Clear();


            MainChart.EndUpdate();

            // The overview chart gets the same date origin as the main chart, so both x-axes count
            // from mvDc.FromRange.
            OverViewChart.BeginUpdate();

            // x-axis
            OverViewChart.ViewXY.XAxes[0].SetDateOrigin(mvDc.FromRange);

            // remove 
            OverViewChart.ViewXY.SampleDataSeries.Clear();
            OverViewChart.ViewXY.Bands.Clear();

            OverViewChart.EndUpdate();

            // Only the polygon series are cleared here; the axis origin still follows FromRange
            // like the other charts.
            AudioChart.BeginUpdate();

            // x-axis
            AudioChart.ViewXY.XAxes[0].SetDateOrigin(mvDc.FromRange);

            AudioChart.ViewXY.PolygonSeries.Clear();

            AudioChart.EndUpdate();

            SpectrogramChart.BeginUpdate();

            // x-axis
            SpectrogramChart.ViewXY.XAxes[0].SetDateOrigin(mvDc.FromRange);

            // Legend
            SpectrogramChart.ViewXY.LegendBoxes[0].Visible = mvDc.ShowLegendSpectrum;

            // remove 
            SpectrogramChart.Title.Text = mvDc.RtaPrefix;
            // The title is set from RtaPrefix before the intensity grids are cleared; the GPU
            // check further down may overwrite this title.
            SpectrogramChart.ViewXY.IntensityGridSeries.Clear();

            SpectrogramChart.EndUpdate();

            // The cursor state in the data context is reset together with hiding the chart objects
            // below, so neither refers to data from an earlier load.
            mvDc.Cursor.Reset();

            hiz.Visible = false;
            mhg.Visible = false;
            Che.Visible = false;
            cursor.Visible = false;

            #endregion

            #region Audio Player

            // The player is shown only when the project has audio, and its controls are reset to a
            // stopped state: Stop disabled, Play shown, Pause hidden, position text and tooltip
            // cleared.
            AudioPlayer.Visibility = mvDc.HasAudio ? Visibility.Visible : Visibility.Collapsed;

            StopButton.IsEnabled = false;
            PlayButton.Visibility = Visibility.Visible;
            PauseButton.Visibility = Visibility.Collapsed;

            AudioPlayerPosition.Text = string.Empty;
            AudioPlayerPosition.ToolTip = null;

            #endregion


            ChartsViewGrid.SetChartRatio(mvDc.ChartsRatio);

            #region Results

            // Fields 1 to 3 of layouts 1 and 2 share their widths through data-context properties,
            // so resizing one layout's column keeps the other in step.
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[1].Fields[1], FieldItem.WidthProperty, new Binding("MarkerTypeWidth") { Source = mvDc });
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[2].Fields[1], FieldItem.WidthProperty, new Binding("MarkerTypeWidth") { Source = mvDc });

            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[1].Fields[2], FieldItem.WidthProperty, new Binding("StartWidth") { Source = mvDc });
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[2].Fields[2], FieldItem.WidthProperty, new Binding("StartWidth") { Source = mvDc });

            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[1].Fields[3], FieldItem.WidthProperty, new Binding("DurationWidth") { Source = mvDc });
            BindingOperations.SetBinding(ResultsViewGrid.FieldLayouts[2].Fields[3], FieldItem.WidthProperty, new Binding("DurationWidth") { Source = mvDc });

            var s = mvDc.MidsList;
            // For each visible result-enabled mid, the same column is added to both layouts. x
            // indexes the record's Values array, while allIdx indexes MidsList.All and drives
            // visibility.
            foreach (var mid in s.ResultEnabledMids.Where(m => m.Visible))
            {
                var x = s.GetResultEnabledIndex(mid);
                var allIdx = s.GetAllIndex(mid);

                ResultsViewGrid.FieldLayouts[1].Fields.Add(GetMidColumn(mvDc, mid, x, allIdx));
                ResultsViewGrid.FieldLayouts[2].Fields.Add(GetMidColumn(mvDc, mid, x, allIdx));
            }


            // Stat mid columns are collected under one group header per layout. The label text and
            // the width both come from StatsMid.ResultsViewGroupName, run through different
            // converters.
            var fieldGroup = new FieldGroup
            {
                LabelTextAlignment = TextAlignment.Center,
                AllowResize = false,
            };

            BindingOperations.SetBinding(fieldGroup, FieldItem.LabelProperty,
                                         new Binding("StatsMid.ResultsViewGroupName")
                                         { Source = mvDc, Converter = headerLabelConverter });

            BindingOperations.SetBinding(fieldGroup, FieldItem.WidthProperty,
                                         new Binding("StatsMid.ResultsViewGroupName")
                                         { Source = mvDc, Converter = widthLabelConverter });


            var fieldGroup2 = new FieldGroup
            {
                LabelTextAlignment = TextAlignment.Center,
                AllowResize = false,
            };

            BindingOperations.SetBinding(fieldGroup2, FieldItem.LabelProperty,
                                         new Binding("StatsMid.ResultsViewGroupName")
                                         { Source = mvDc, Converter = headerLabelConverter });

            BindingOperations.SetBinding(fieldGroup2, FieldItem.WidthProperty,
                                         new Binding("StatsMid.ResultsViewGroupName")
                                         { Source = mvDc, Converter = widthLabelConverter });

            // One MultiBinding controls both groups' visibility. It starts with ShowStatsInResult
            // and StatsIsInvalid and gets one Result binding per stat mid in the loop. It must be
            // complete before SetBinding, because WPF seals a binding once it is used.
            var multiBinding = new MultiBinding { Converter = statMidsToVisibleConverter };
            multiBinding.Bindings.Add(new Binding("ShowStatsInResult") { Source = mvDc });
            multiBinding.Bindings.Add(new Binding("StatsIsInvalid") { Source = mvDc });

            foreach (var mid in s.ResultEnabledMids.Where(m => m.Stat))
            {
                var x = s.GetResultEnabledIndex(mid);
                var allIdx = s.GetAllIndex(mid);

                fieldGroup.Children.Add(GetMidColumn(mvDc, mid, x, allIdx));
                fieldGroup2.Children.Add(GetMidColumn(mvDc, mid, x, allIdx));

                multiBinding.Bindings.Add(new Binding(string.Format("MidsList.All[{0}].Result", allIdx)) { Source = mvDc });
            }

            BindingOperations.SetBinding(fieldGroup, FieldItem.VisibilityProperty, multiBinding);
            BindingOperations.SetBinding(fieldGroup2, FieldItem.VisibilityProperty, multiBinding);

            // The groups go into FieldItems rather than Fields, because a FieldGroup is a field
            // item that holds its own child fields.
            ResultsViewGrid.FieldLayouts[1].FieldItems.Add(fieldGroup);
            ResultsViewGrid.FieldLayouts[2].FieldItems.Add(fieldGroup2);

            // Layout 1 gets an unbound Notes field, while layout 2 binds its Notes field to the
            // record's Notes property. Notes is added last, so AddRtaStatColumns can insert its
            // groups before it.
            ResultsViewGrid.FieldLayouts[1].Fields.Add(CreateNotesField(mvDc));
            ResultsViewGrid.FieldLayouts[2].Fields.Add(CreateNotesField(mvDc, new Binding("Notes")));

            AddRtaStatColumns(mvDc, s);
            #endregion

            #region Spectrogram

            // The selection band from a previous load is disposed and dropped before new data
            // arrives.
            if (mainSelectionBand != null)
            {
                mainSelectionBand.Dispose();
                mainSelectionBand = null;
            }

            if (mvDc.Data != null)
            {
                mvDc.ClearData();
            }

            // The shader-model flag is taken only when the render device exists. When Shader Model
            // 3 is missing, the spectrogram title is replaced with a red notice and the tooltip
            // shows the device info.
            var gpuInfo = MainChart.GetRenderDeviceInfo();
            // shaderModel3Supported only changes when the render device was created; otherwise it keeps its previous
            // value.
            if (gpuInfo.Created)
            {
                shaderModel3Supported = gpuInfo.ShaderModel3;


                if (!shaderModel3Supported)
                {
                    SpectrogramChart.BeginUpdate();
                    SpectrogramChart.Title.Font = new WpfFont("Arial", 21.333333333d);
                    SpectrogramChart.Title.Color = Colors.Red;
                    SpectrogramChart.Title.Text = Properties.Resources.Text_SpectrogramNotSupported;
                    SpectrogramChart.Title.Offset = new PointIntXY(0, 100);
                    SpectrogramChart.ToolTip = gpuInfo.ToString();
                    SpectrogramChart.EndUpdate();
                }
            }

            #endregion



            // The style collapses every tab item container, so the tab headers of _tabControl are
            // not shown.
            var tabVisibilityStyle = new Style();
            tabVisibilityStyle.Setters.Add(new Setter(VisibilityProperty, Visibility.Collapsed));
            _tabControl.ItemContainerStyle = tabVisibilityStyle;

            var doc = mvDc.HeaderProperties.ToXmlDocument();
            var xRoot = doc.DocumentElement;
            // Element names are compared after underscores become spaces, so an element named
            // Mic_Sensitivity matches "Mic Sensitivity". For these numeric fields a "." is
            // replaced with the current decimal separator; under a comma culture "0.5" is shown as
            // "0,5".
            var numbers = new List<string> { "k3", "k2", "k1", "Mic Sensitivity", "Log-Interval" };

            if (xRoot != null)
            {
                var elements = xRoot.SelectNodes("*");

                if (elements != null)
                    foreach (XmlNode el in elements)
                    {
                        // XML element can't contain spaces (hack)
                        var n = el.Name.Replace("_", " ");

                        if (numbers.Contains(n))
                        {
                            // convert to system culture (hack)
                            el.InnerText = el.InnerText.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                        }


                    }
            }


            // The edited XML document is handed to the properties panel through an
            // XmlDataProvider, so its bindings read the converted text.
            ProjectProperties.DataContext = new XmlDataProvider { Document = doc };



            #region Data

            // NewMarkerType is set to 1 before the data load starts.
            mvDc.NewMarkerType = 1;
            LoadData(mvDc);

            if (mvDc.HasAudio)
            {
                var firstAudio = mvDc.Audio.FirstOrDefault();
                if (firstAudio != null)
                {
                    uhS = mvDc.Agc;
                    // The second argument is 20·log10 of a constant: 20·log10(1e10) = 200 for
                    // uncompressed 32-bit audio, and 20·log10(10000) = 80 for other formats.
                    SetGain(firstAudio.AutomaticGainControl, 20.0 * Math.Log10(firstAudio.WaveFormat == TordeZo.Media.WaveFormat.Uncompressed32Bit ? 1e10 : 10000d));

                    // set values shown in the GUI if agc is false
                    if (!uhS)
                    {
                        // unwire event, so that the values
                        // won't be overwritten
                        GainSlider.ValueChanged -= GainSlider_OnValueChanged;
                        GainSlider.Value = mvDc.GainLog;
                        GainSlider.ValueChanged += GainSlider_OnValueChanged;
                    }
                }
            }

            #endregion

        }

        /// <summary>
        /// Builds a float column bound to Values[i] of each record. Its label comes from
        /// mid.ResultsViewName with mid.Unit as converter parameter. With allIdx -1 the field is
        /// always visible; otherwise visibility comes from CreateMidBinding on
        /// MidsList.All[allIdx].
        /// </summary>
        private static Field GetMidColumn(MainViewDataContext mvDc, MidRow mid, int i, int allIdx)
        {
            var f = new Field
            {
                Name = mid.Name,
                AlternateBinding = new Binding(string.Format("Values[{0}]", i)),
                Settings = new FieldSettings
                        {
                            EditAsType = typeof(float),
                            CellClickAction = CellClickAction.SelectCell,
                            LabelTextAlignment = TextAlignment.Right,
                            LabelClickAction = LabelClickAction.Nothing,
                            AllowResize = false,
                        }
            };

            BindingOperations.SetBinding(f, FieldItem.LabelProperty,
                new Binding("ResultsViewName")
            { Source = mid, Converter = headerLabelConverter, ConverterParameter = mid.Unit });

            BindingOperations.SetBinding(f, FieldItem.WidthProperty,
                new Binding("ResultsViewName")
            { Source = mid, Converter = widthLabelConverter });

            if (allIdx == -1)
            {
                f.Visibility = Visibility.Visible;
            }
            else
            {
                BindingOperations.SetBinding(f, FieldItem.VisibilityProperty,
                                             CreateMidBinding(mvDc, mid, allIdx));
            }

            return f;
        }

        /// <summary>
        /// Picks the visibility binding from the mid's flags in a fixed order: Stat, RtaMathOnDb,
        /// RtaNotMath, then IsGliding. The first flag that is set wins, and a mid with none of them
        /// falls back to Result through BooleanToVisibilityConverter.
        /// </summary>
        private static BindingBase CreateMidBinding(MainViewDataContext _viewDataContext, MidRow mid, int i)
        {
            if (mid.Stat)
            {
                // For a stat mid, visibility depends on its Result and on the data context's
                // StatsIsInvalid.
                return new MultiBinding
                {
                    Converter = midToVisibleConverter,
                    Bindings =
                        {
                            new Binding(string.Format("MidsList.All[{0}].Result", i)) {Source=_viewDataContext},
                            new Binding("StatsIsInvalid") {Source=_viewDataContext}
                        }
                };
            }
            else if (mid.RtaMathOnDb)
            {
                // Math-on-dB RTA mids also depend on MustBeRecalculated and on whether the global
                // ShowOneOctave setting matches the mid's own OneOctave.
                return
                    new MultiBinding
                    {
                        Converter = midToVisibleConverter,
                        Bindings =
                            {
                                new Binding(string.Format("MidsList.All[{0}].Result", i)) {Source=_viewDataContext },
                                new Binding(string.Format("MidsList.All[{0}].MustBeRecalculated", i)) {Source=_viewDataContext },
                                new Binding("ShowOneOctave") {Source=_viewDataContext },
                                new Binding(string.Format("MidsList.All[{0}].OneOctave", i)) {Source=_viewDataContext }
                            }
                    };
            }
            else if (mid.RtaNotMath)
            {
                // This branch binds the entry's RtaMathOnDb in the place where the previous branch
                // uses MustBeRecalculated.
                return
                    new MultiBinding
                    {
                        Converter = midToVisibleConverter,
                        Bindings =
                            {
                                new Binding(string.Format("MidsList.All[{0}].Result", i)) {Source=_viewDataContext },
                                new Binding(string.Format("MidsList.All[{0}].RtaMathOnDb", i)) {Source=_viewDataContext },
                                new Binding("ShowOneOctave") {Source=_viewDataContext},
                                new Binding(string.Format("MidsList.All[{0}].OneOctave", i)) {Source=_viewDataContext }
                            }
                    };
            }
            else if (mid.IsGliding)
            {
                // A gliding mid adds its MustBeRecalculated flag to Result.
                return
                    new MultiBinding
                    {
                        Converter = midToVisibleConverter,
                        Bindings =
                            {
                                new Binding(string.Format("MidsList.All[{0}].Result", i)) {Source=_viewDataContext },
                                new Binding(string.Format("MidsList.All[{0}].MustBeRecalculated", i)) {Source=_viewDataContext }
                            }
                    };
            }

            return new Binding(string.Format("MidsList.All[{0}].Result", i))
                    {
                        Source = _viewDataContext,
                        Converter = BooleanToVisibilityConverter
                    };
        }

        /// <summary>
        /// Without a binding the Notes field is unbound and labelled from resources; with one, the
        /// binding feeds the cells and OnNotesFieldPropertyChanged watches the field.
        /// </summary>
        private Field CreateNotesField(MainViewDataContext md, Binding binding = null)
        {
            var f = new Field { Name = "Notes" };

            #region ctor

            f.Settings =
              new FieldSettings
              {
                  EditorStyle = (Style)FindResource("NotesEditor"),
                  CellClickAction = CellClickAction.SelectCell,
                  LabelTextAlignment = TextAlignment.Left,
                  LabelClickAction = LabelClickAction.Nothing,
                  AllowResize = true,
              };

            if (binding == null)
            {
                f.BindingType = BindingType.Unbound;
                f.Label = Properties.Resources.Text_Notes;
            }
            else
            {
                f.AlternateBinding = binding;
                f.PropertyChanged += OnNotesFieldPropertyChanged;
            }

            #endregion

            // The width comes from md.NotesWidth, but the ShowNotes visibility binding uses the
            // view's current DataContext as source.
            BindingOperations.SetBinding(f, FieldItem.WidthProperty,
                                 new Binding("NotesWidth")
                                 { Source = md });

            BindingOperations.SetBinding(f, FieldItem.VisibilityProperty,
                                          new Binding("ShowNotes")
                                          {
                                              Converter = BooleanToVisibilityConverter,
                                              Source = DataContext
                                          });

            return f;
        }

        /// <summary>
        /// Does nothing when RTA stats are hidden or marked invalid, or when there are no stat
        /// mids. Otherwise each RTA stat mid, filtered by octave mode and frequency range, gets one
        /// group in each layout, with one column per stat mid.
        /// </summary>
        private void AddRtaStatColumns(MainViewDataContext _viewDataContext, MidsList _midList)
        {
            var statMids = _midList.StatsSubset();

            if (!_viewDataContext.ShowRtaStatsInResult || _viewDataContext.RtaStatsIsInvalid || !statMids.Any())
                return;

            int counter = 0;
            var allRtaStatMids = _midList.RtaStatsSubset(_viewDataContext.ShowOneOctave,
                _viewDataContext.RtaStatsFromFrequency, _viewDataContext.RtaStatsToFrequency);
            foreach (var rtaStatMid in allRtaStatMids)
            {
                rtaStatMid.SetStatsMidsCount(statMids.Count);
                var fieldGroup = new FieldGroup
                {
                    LabelTextAlignment = TextAlignment.Center,
                    AllowResize = false,
                };

                BindingOperations.SetBinding(fieldGroup, FieldItem.LabelProperty,
                                             new Binding("ResultsViewGroupName")
                                             { Source = rtaStatMid, Converter = headerLabelConverter });

                BindingOperations.SetBinding(fieldGroup, FieldItem.WidthProperty,
                                             new Binding("ResultsViewGroupName")
                                             { Source = rtaStatMid, Converter = widthLabelConverter });

                var fieldGroup2 = new FieldGroup
                {
                    LabelTextAlignment = TextAlignment.Center,
                    AllowResize = false,
                };

                BindingOperations.SetBinding(fieldGroup2, FieldItem.LabelProperty,
                                             new Binding("ResultsViewGroupName")
                                             { Source = rtaStatMid, Converter = headerLabelConverter });

                BindingOperations.SetBinding(fieldGroup2, FieldItem.WidthProperty,
                                             new Binding("ResultsViewGroupName")
                                             { Source = rtaStatMid, Converter = widthLabelConverter });

                foreach (var statMid in statMids)
                {
                    // Each column uses the object returned by statMid.dxp(), with SetBasedOn
                    // pointing it at the current RTA stat mid.
                    var v = statMid.dxp();
                    v.SetBasedOn(rtaStatMid);

                    // Column indexes continue after the result-enabled ones. With 5 result-enabled
                    // mids, 2 stat mids and 3 RTA stat mids, the columns read Values[5] to
                    // Values[10]; the -1 index keeps them always visible.
                    int i = _midList.ResultEnabledMids.Count + counter++;

                    fieldGroup.Children.Add(GetMidColumn(_viewDataContext, v, i, -1));
                    fieldGroup2.Children.Add(GetMidColumn(_viewDataContext, v, i, -1));
                }

                // Inserting at Count - 1 puts each group just before the last item, so the Notes
                // field added earlier stays at the end.
                ResultsViewGrid.FieldLayouts[1].FieldItems.Insert(
                        ResultsViewGrid.FieldLayouts[1].FieldItems.Count - 1, fieldGroup);
                ResultsViewGrid.FieldLayouts[2].FieldItems.Insert(
                        ResultsViewGrid.FieldLayouts[2].FieldItems.Count - 1, fieldGroup2);
            }
        }

        /// <summary>
        /// Removes items from a fixed position until each layout is short enough. With 3
        /// result-enabled mids, layout 1 loses items at index 2 until 3 remain, and layout 2 loses
        /// items at index 1 until 2 remain.
        /// </summary>
        private void ScrubResults(MainViewDataContext md, MidsList midList)
        {
            while (ResultsViewGrid.FieldLayouts[1].FieldItems.Count >
                    (5 + midList.ResultEnabledMids.Count) - 6 + 1)
            {
                ResultsViewGrid.FieldLayouts[1].FieldItems.RemoveAt(5 + midList.ResultEnabledMids.Count - 6);
            }

            while (ResultsViewGrid.FieldLayouts[2].FieldItems.Count >
                    (4 + midList.ResultEnabledMids.Count) - 6 + 1)
            {
                ResultsViewGrid.FieldLayouts[2].FieldItems.RemoveAt(4 + midList.ResultEnabledMids.Count - 6);
            }
        }

        public void LoadInitialData(string path, FileInfo file)
        {
            var mvDc = this.DataContext as MainViewDataContext;
            if (mvDc == null) return;

            // The path and file are stored in fields before the static load uses them.
            projectPath = path;
            projectFile = file;

            // init culture
            App.InitializeThreadCulture();

            mvDc.LoadStaticData(projectPath, projectFile);
            // Milliseconds are shown only for sub-second intervals: a 500 ms interval turns them
            // on, while 1 s or longer turns them off.
            TimeSpanValueConverter2.ShowMilliseconds=mvDc.Interval.Ticks<TimeSpan.TicksPerSecond * 1;
            mvDc.FirstFakeLoad();
        }

        /// <summary>
        /// The reload flag is only passed on to AddChartsAndResults.
        /// </summary>
        public void LoadData(bool reload = false)
        {
            var mvDc = this.DataContext as MainViewDataContext;
            if (mvDc == null) return;


            // The date range is checked before loading the data for the setup currently selected
            // in the view.
            mvDc.CheckMinMaxDate();
            mvDc.LoadData(GetSetupSelection());

            // The list's DataContext is cleared before the device legend list is rebuilt and
            // charts and results are added for the new data.
            DataViewListView.DataContext = null;
            ReloadDeviceLegendListView();

            AddChartsAndResults(mvDc, reload);

        }

    }
}
