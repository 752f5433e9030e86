/*
 * Drives a modal options dialog whose DataContext, when it is an OptionsDataContext, holds the
 * settings being edited. OK saves them, and flags a restart when the language changed; Cancel
 * tells the context to cancel. Buttons open child dialogs on copies of one part of the context and
 * write back only when those dialogs return true. Marker types can be exported to XML and merged
 * back from it, and a help command picks its topic from a parameter or a hit test.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using DataExplorer.DAL;
using DataExplorer.Properties;
using DataExplorer.RatingLevel;
using DataExplorer.Statistics;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Win32;

namespace DataExplorer
{
    /// <summary>
    /// Gestisce l'opzioni dell'applicazione.
    /// </summary>
    public partial class OptionsWindow
    {
        #region Fields

        /// <summary>
        /// Topic value handed to MainWindow.ShowHelp; it is set from the help command's parameter
        /// and may then be overwritten by HitTestCallback in the same call.
        /// </summary>
        object clickedParameter;
        /// <summary>
        /// Time of the previous left-button release seen by either list handler; both share it, so
        /// two releases under 200 ms apart count as a double-click.
        /// </summary>
        DateTime mouseDownTime;

        #endregion


        #region Properties

        /// <summary>Ottiene o imposta il valore indicante l'obbligo o meno del riavvio dell'applicazione dopo la visualizzazione della modale chiamante</summary>
        public bool RestartRequired { get; private set; }

        #endregion


        /// <summary>Costruttore.</summary>
        public OptionsWindow()
        {
            InitializeComponent();

            // The automatic entry has an empty language code, unlike every named language added
            // below.
            LanguageComboBox.Items.Add(new AvailableLocalization()
            {
                Name = Properties.Resources.Text_Auto, TwoLetterISOLanguageName = ""
            });

            try
            {
                LanguageComboBox.Items.Add(new AvailableLocalization()
                {
                    Name = "English", TwoLetterISOLanguageName = "en"
                });


                // German, French and Chinese are offered only when a folder named with that code
                // exists beside the application, e.g. a "de" folder for Deutsch.
                var currentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                if (Directory.Exists(Path.Combine(currentDirectory, "de"))) LanguageComboBox.Items.Add(new AvailableLocalization() { Name = "Deutsch", TwoLetterISOLanguageName = "de" });

                if (Directory.Exists(Path.Combine(currentDirectory, "fr"))) LanguageComboBox.Items.Add(new AvailableLocalization() { Name = "Français", TwoLetterISOLanguageName = "fr" });

                if (Directory.Exists(Path.Combine(currentDirectory, "zh"))) LanguageComboBox.Items.Add(new AvailableLocalization() { Name = "中文", TwoLetterISOLanguageName = "zh" });
            }
            catch (Exception) { }

            // Selects the entry whose code equals the saved culture; if none matches,
            // FirstOrDefault yields null and nothing is selected.
            LanguageComboBox.SelectedItem = LanguageComboBox.Items.OfType<AvailableLocalization>().FirstOrDefault(x => x.TwoLetterISOLanguageName == Settings.Default.Culture);

            Loaded += OnLoaded;
        }

        #region Methods

        /// <summary>
        /// Runs after the native window handle has been created and before the window is shown.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            WpfUtilities.HideMinimizeAndMaximizeButtons(this);
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        void CancelExecuted(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes this modal window and makes ShowDialog return false;
            // Cancel is called only when the context is an OptionsDataContext.
            this.DialogResult = false;
            var dc = this.DataContext as OptionsDataContext;
            if (dc != null) dc.Cancel();
        }

        void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The OK command is enabled only while tabControl.IsValid reports the sender as valid.
            e.CanExecute = tabControl.IsValid(sender as DependencyObject);
        }

        void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Focusing OK first can make a text box that updates its source on lost focus commit
            // its value before validity is checked.
            btnOk.Focus();

            if (!tabControl.IsValid(sender as DependencyObject)) return;

            // Setting DialogResult to true closes the dialog with a positive result; the culture
            // and save steps below still run afterwards.
            this.DialogResult = true;
            var dc = this.DataContext as OptionsDataContext;
            if (dc == null) return;

            AvailableLocalization al;
            try
            {
                al = LanguageComboBox.SelectedItem as AvailableLocalization;
                if (al == null) return;

                // A changed code marks a restart as needed and stores the new culture, e.g.
                // switching from "de" to "fr" compares "de" with "fr" and sets RestartRequired.
                if (dc.CurrentCulture != al.TwoLetterISOLanguageName)
                {
                    RestartRequired = true;
                    Settings.Default.Culture = al.TwoLetterISOLanguageName;
                }

                dc.Save();
            }
            catch (Exception ex)
            {
                // Errors while reading the selection or saving are shown in a stop-icon dialog
                // owned by the main window.
                TaskDialog.Show(
                    Application.Current.MainWindow,
                    Application.Current.MainWindow.Title,
                    Properties.Resources.Text_Error,
                    ex.Message,
                    string.Empty,
                    MessageBoxButton.OK,
                    MessageBoxResult.OK,
                    CustomDialogIcons.Stop);

                return;
            }

            if (DialogResult == true) dc.Save();
        }

        /// <summary>
        /// Edits a copy of dc.Ln in PercentilesWindow; only when that dialog returns true is the
        /// result sorted ascending and stored, so edited values {3, 1, 2} become [1, 2, 3], while
        /// Cancel leaves dc.Ln as it was.
        /// </summary>
        private void percentilesChartButton_Click(object sender, RoutedEventArgs e)
        {
            PercentilesWindow f = new PercentilesWindow { Owner = this };
            OptionsDataContext dc = DataContext as OptionsDataContext;
            if (dc == null) return;
            f.Data = new ObservableCollection<float>(dc.Ln);
            f.ShowDefault = false;
            if (f.ShowDialog() == true)
                dc.Ln = f.Data.OrderBy(x => x).ToArray();
        }

        private void CommandBinding_ExecutedParameter(object sender, ExecutedRoutedEventArgs e)
        {
            // Se nell'xaml tolgo lo sfondo alla Grid contenente TextBlock e CheckBox
            // e inserisco questo evento nella Grid, tutto congelerà appena si passa col mouse su un'area non trasparente della Grid.
            // Pertanto, ho dovuto metterlo sul comando direttamente (un pò lento, ma funzionale).
            // Il problema di metterlo sulla Grid è perchè il clickedParameter non fa in tempo
            // a ricevere il parametro che la finestra viene bloccata.

            clickedParameter = e.Parameter;

            // A command without a parameter falls back to the fixed value 8000.
            if (e.Parameter == null)
                clickedParameter = 8000;

            // The mouse position relative to the sender is the hit-test point over this window;
            // HitTestCallback may replace clickedParameter before help is shown.
            Point pt = Mouse.GetPosition((UIElement)sender);
            // Effettuo il test per riempire clickedParameter
            VisualTreeHelper.HitTest(this, null, HitTestCallback, new PointHitTestParameters(pt));

            MainWindow.ShowHelp(clickedParameter);
        }

        /// <summary>
        /// Called for each visual under the point, topmost first; hitting a BulletDecorator whose
        /// visual parent is chkSplitNight selects 7101 and stops the walk, and anything else leaves
        /// clickedParameter unchanged.
        /// </summary>
        public HitTestResultBehavior HitTestCallback(HitTestResult result)
        {
            if (result.VisualHit.GetType() == typeof(BulletDecorator) && Equals(VisualTreeHelper.GetParent(result.VisualHit), chkSplitNight))
            {
                clickedParameter = 7101; // ID in Text_ToolTip
                return HitTestResultBehavior.Stop;
            }

            return HitTestResultBehavior.Continue;
        }

        /// <summary>
        /// Passes the marker types as MarkerTypeRow objects and a list of the current penalties to
        /// RatingPenaltiesWindow, and replaces dc.RatingPenalties with the window's result only
        /// when it returns true.
        /// </summary>
        private void RatingPenaltiesChartButtonClick(object sender, RoutedEventArgs e)
        {
            RatingPenaltiesWindow f = new RatingPenaltiesWindow { Owner = this };
            OptionsDataContext dc = DataContext as OptionsDataContext;
            if (dc == null) return; f.Initialize(dc.MarkerTypes.Select(x => x.ToMarkerTypeRow()).ToList(), dc.RatingPenalties.ToList());
            if (f.ShowDialog() == true)
                dc.RatingPenalties = f.RatingPenalties.ToArray();
        }

        private void RatingLevelsListBoxMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DateTime t = DateTime.Now;
            // Acts as a double-click: a release under 200 ms after the previous one opens the
            // penalties editor, e.g. releases at 10.000 s and 10.150 s are 150 ms apart. The null
            // event args are passed on unread.
            if ((t - mouseDownTime).TotalMilliseconds < 200) RatingPenaltiesChartButtonClick(sender, null);
            mouseDownTime = t;
        }

        /// <summary>
        /// Each period is cloned into a new collection that becomes the dialog's DataContext, and
        /// dc.RatingPeriods is replaced from it only when the dialog returns true.
        /// </summary>
        private void CorrectionRatingPeriodsChartButtonClick(object sender, RoutedEventArgs e)
        {
            RatingPeriodsWindow f = new RatingPeriodsWindow { Owner = this };
            OptionsDataContext dc = DataContext as OptionsDataContext;
            if (dc == null) return;
            ObservableCollection<RatingPeriod> src = new ObservableCollection<RatingPeriod>(dc.RatingPeriods.Select(x=>x.Clone()));
            f.DataContext = src;

            if (f.ShowDialog() == true)
                dc.RatingPeriods = src.ToArray();
        }

        private void ScrollViewer_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DateTime t = DateTime.Now;
            // Same 200 ms double-click test as the rating-level list, sharing mouseDownTime, but
            // opening the periods editor.
            if ((t - mouseDownTime).TotalMilliseconds < 200) CorrectionRatingPeriodsChartButtonClick(sender, null);
            mouseDownTime = t;
        }

        /// <summary>
        /// Copies each report setting from the context into the PropertiesRow behind
        /// PropertiesProjectWindow, shows it in preferences mode, and copies every setting back
        /// only on a true result; without both objects it returns without showing the window.
        /// </summary>
        private void PropertiesReportButton_Click(object sender, RoutedEventArgs e)
        {
            OptionsDataContext dc = DataContext as OptionsDataContext;
            PropertiesProjectWindow window = new PropertiesProjectWindow
            {
                IsInPreferences = true,
                Owner = this
            };

            PropertiesRow pr = window.DataContext as PropertiesRow;

            if (pr == null || dc == null) return;

            pr.ReportTitleVisible = dc.ReportTitleVisible;
            pr.ReportTitle = dc.ReportTitle;
            pr.StartEndDateVisible = dc.StartEndDateVisible;
            pr.ReportFirstPageCommentVisible = dc.ReportFirstPageCommentVisible;
            pr.ReportFirstPageComment = dc.ReportFirstPageComment;
            pr.ConfigurationVisible = dc.ConfigurationVisible;
            pr.ReportBodyCommentVisible = dc.ReportBodyCommentVisible;
            pr.ReportBodyComment = dc.ReportBodyComment;
            pr.ReportResultsVisible = dc.ReportResultsVisible;
            pr.ReportLastPageCommentVisible = dc.ReportLastPageCommentVisible;
            pr.ReportLastPageComment = dc.ReportLastPageComment;
            pr.LogoVisible = dc.LogoVisible;
            pr.Logo = dc.Logo;
            pr.SignatureVisible = dc.SignatureVisible;
            pr.Signature = dc.Signature;
            pr.ReportImage = dc.ReportImage;
            pr.ReportImageVisible = dc.ReportImageVisible;

            if (window.ShowDialog() == true)
            {
                dc.ReportTitleVisible = pr.ReportTitleVisible;
                dc.ReportTitle = pr.ReportTitle;
                dc.StartEndDateVisible = pr.StartEndDateVisible;
                dc.ReportFirstPageCommentVisible = pr.ReportFirstPageCommentVisible;
                dc.ReportFirstPageComment = pr.ReportFirstPageComment;
                dc.ConfigurationVisible = pr.ConfigurationVisible;
                dc.ReportBodyCommentVisible = pr.ReportBodyCommentVisible;
                dc.ReportBodyComment = pr.ReportBodyComment;
                dc.ReportResultsVisible = pr.ReportResultsVisible;
                dc.ReportLastPageCommentVisible = pr.ReportLastPageCommentVisible;
                dc.ReportLastPageComment = pr.ReportLastPageComment;
                dc.LogoVisible = pr.LogoVisible;
                dc.Logo = pr.Logo;
                dc.SignatureVisible = pr.SignatureVisible;
                dc.Signature = pr.Signature;
                dc.ReportImage = pr.ReportImage;
                dc.ReportImageVisible = pr.ReportImageVisible;
            }
        }
        /// <summary>
        /// Merges marker types from an XML file like the one the export writes: each row whose ID
        /// matches an existing entry overwrites that entry's Description, Exclude and Color, while
        /// unknown IDs are ignored and no entries are added or removed.
        /// </summary>
        private void ImportMarkerTypes_Click(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as OptionsDataContext;

            if (dc == null) return;

            var cachedMarkerTypes = dc.MarkerTypes.ToList();

            if (cachedMarkerTypes == null) return;

            var saveFileDialog = new OpenFileDialog
            {
                Title = Properties.Resources.Text_ImportMarkerTypes,
                FileName = string.Empty,
                Filter = $"*{".xml"}|*{".xml"}",
                FilterIndex = 1,
            };

            var showDialog = saveFileDialog.ShowDialog();

            if (showDialog == true)
            {
                try
                {
                    // The file is opened with FileMode.Open, so it must already exist, and DTD
                    // processing is prohibited while reading.
                    using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Open))
                    using (XmlTextReader reader = new XmlTextReader(fs) { DtdProcessing = DtdProcessing.Prohibit })
                    {
                        // The file must hold a serialized List<MarkerTypeRow>; any other content
                        // throws and is reported as a warning.
                        foreach (var markerTypeRow in (List<MarkerTypeRow>)new DataContractSerializer(typeof(List<MarkerTypeRow>)).ReadObject(reader))
                        {
                            var editableMarkerTypeRow = cachedMarkerTypes.FirstOrDefault(x => x.ID == markerTypeRow.ID);

                            if (editableMarkerTypeRow != null)
                            {
                                editableMarkerTypeRow.Description = markerTypeRow.Description;
                                editableMarkerTypeRow.Exclude = markerTypeRow.Exclude;
                                editableMarkerTypeRow.Color = markerTypeRow.Color;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    TaskDialog.ShowWarning(ex.Message, Properties.Resources.Text_ImportMarkerTypes, this);
                }

            }

        }
        /// <summary>
        /// Writes every marker type, converted with ToMarkerTypeRow, as an indented UTF-8 XML
        /// List&lt;MarkerTypeRow&gt; that the import can read back; FileMode.Create truncates an
        /// existing file after the overwrite prompt.
        /// </summary>
        private void ExportMarkerTypes_Click(object sender, RoutedEventArgs e)
        {
            var dc = DataContext as OptionsDataContext;

            if (dc == null) return;

            var cachedMarkerTypes = dc.MarkerTypes.ToList();

            if (cachedMarkerTypes == null) return;

            var saveFileDialog = new SaveFileDialog
            {
                Title = Properties.Resources.Text_ExportMarkerTypes,
                Filter = $"*{".xml"}|*{".xml"}",
                FilterIndex = 1,
                OverwritePrompt = true
            };

            var showDialog = saveFileDialog.ShowDialog();

            if (showDialog == true)
            {
                try
                {
                    using (FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create))
                    using (XmlTextWriter writer = new XmlTextWriter(fs, System.Text.Encoding.UTF8) { Formatting = Formatting.Indented })
                    {
                        writer.WriteStartDocument();

                        var list = cachedMarkerTypes.Select(x => x.ToMarkerTypeRow()).ToList();
                        new DataContractSerializer(list.GetType()).WriteObject(writer, list);

                        writer.Close();
                    }

                }
                catch (Exception ex)
                {
                    TaskDialog.ShowWarning(ex.Message, Properties.Resources.Text_ExportMarkerTypes, this);
                }

            }
        }
        #endregion
    }
}
