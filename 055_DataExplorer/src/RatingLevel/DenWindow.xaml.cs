/*
 * Drives a window that runs a calculation on a background task, shows its state in a status text,
 * and copies the result rows to the clipboard. The calculate command and its CanExecute both walk
 * the visual tree for validation errors and also ask the data context for errors. Escape and
 * window closing both go through CancelCalculationCommand, which cancels the shared
 * CancellationTokenSource only while the data context reports Calculating. Closing during a run is
 * deferred: the close is cancelled and a flag is set. The calculate handler then calls Close again
 * once the task ends, and that second close writes the data back.
 */
using DataExplorer.DAL;
using DataExplorer.Properties;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DataExplorer.RatingLevel
{
    /// <summary>
    /// Interaction logic for DenWindow.xaml
    /// </summary>
    public partial class DenWindow : Window
    {
        #region ICommandReferences

        /// <summary>
        /// Created fresh for each calculation. After a cancelled run it is kept; after a run that
        /// finished without cancellation it is disposed and set to null.
        /// </summary>
        private CancellationTokenSource CancellationTokenSource = default!;
        /// <summary>
        /// The running calculation, and whether the window should close once it has ended.
        /// </summary>
        private Task? _calculationTask;
        /// <summary>
        /// Set by DenWindow_Closing when a close arrives during a run, and checked after the await
        /// so the window closes as soon as the task ends.
        /// </summary>
        private bool _closeAfterCalculation;
        /// <summary>
        /// Help parameter built by the ExtItems command: the command parameter, a fixed default
        /// when none is given, or a replacement set by HitTestCallback.
        /// </summary>
        private object? _extItemsPageParam = default;

        #endregion

        #region Constructor

        public DenWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region ICommands

        /// <summary>
        /// Enables the command only when neither the sender's visual subtree nor the data context
        /// reports an error.
        /// </summary>
        private void CommandBindingCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = AreAllChildElementsValid(sender as DependencyObject);
        }
        private async void CommandBindingExecutedCalculate(object sender, ExecutedRoutedEventArgs e)
        {
            btnCalculate.Focus();

            if (AreAllChildElementsValid(sender as DependencyObject))
            {
                if(DataContext is DenWindowDataContext denWindowDataContext)
                {
                    txtStatus.Text = Properties.Resources.Text_CalculatingEscToCancel;
                    CancellationTokenSource = new CancellationTokenSource();
                    // Runs the calculation off the UI thread. The await resumes on the UI thread,
                    // so the status updates and the Close call below run there.
                    _calculationTask = Task.Run(() => denWindowDataContext.CalculateDen(CancellationTokenSource.Token));
                    await _calculationTask;
                    // Cancellation is read from the token source rather than from the task, so a
                    // run cancelled by Escape or by closing shows the cancelled status.
                    if(CancellationTokenSource.IsCancellationRequested)
                    {
                        txtStatus.Text = Properties.Resources.Text_OperationCancelled;
                    }
                    else
                    {
                        txtStatus.Text = string.Empty;
                        CancellationTokenSource.Dispose();
                        CancellationTokenSource = null;
                    }
                    // Close re-enters DenWindow_Closing. The task is now complete, so that second
                    // pass lets the close proceed and writes the data back.
                    if (_closeAfterCalculation)
                    {
                        Close();
                    }
                }
            }
        }
        /// <summary>
        /// Acts only while the data context reports Calculating, so Escape outside a run does
        /// nothing. The null-conditional call covers a source already cleared after a finished run.
        /// </summary>
        private void CancelCalculationCommand()
        {
            if (DataContext is DenWindowDataContext denWindowDataContext)
            {
                if (denWindowDataContext.Calculating)
                {
                    txtStatus.Text = Properties.Resources.Text_CancellingDotDotDot;
                    CancellationTokenSource?.Cancel();
                }
            }
        }
        /// <summary>
        /// Marks Escape as handled so it is routed no further, even when no calculation is running.
        /// </summary>
        private void DenWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CancelCalculationCommand();
                e.Handled = true;
            }
        }
        /// <summary>
        /// Opens help for the element under the mouse. The command parameter is the starting value,
        /// a fixed value replaces a null parameter, and the hit test can override either.
        /// </summary>
        private void CommandBindingExecutedExtItems(object sender, ExecutedRoutedEventArgs e)
        {
            _extItemsPageParam = e.Parameter;

            if (e.Parameter is null)
            {
                _extItemsPageParam = 7100;
            }

            Point position = Mouse.GetPosition((UIElement)sender);

            // HitTestCallback may replace _extItemsPageParam, so the call to ShowHelp
            // must come after this line.
            VisualTreeHelper.HitTest(this, null, HitTestCallback, new PointHitTestParameters(position));

            MainWindow.ShowHelp(_extItemsPageParam); 
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called for each visual under the point, topmost first. When a hit's direct visual parent
        /// is chkSplitNight, it switches the help parameter and stops the walk; otherwise the walk
        /// goes on and the parameter stays as set.
        /// </summary>
        public HitTestResultBehavior HitTestCallback(HitTestResult result)
        {
            if (Equals(VisualTreeHelper.GetParent(result.VisualHit), this.chkSplitNight))
            {
                _extItemsPageParam = 7101;
                return HitTestResultBehavior.Stop;
            }
            return HitTestResultBehavior.Continue;
        }
        /// <summary>
        /// Cancelling first and then deferring the close keeps the window open until the background
        /// task has ended. The close goes on only when the task is completed or was never started.
        /// </summary>
        private void DenWindow_Closing(object sender, CancelEventArgs e)
        {
            CancelCalculationCommand();
            if (_calculationTask != null && !_calculationTask.IsCompleted)
            {
                _closeAfterCalculation = true;
                e.Cancel = true;
                return;
            }

            if(DataContext is DenWindowDataContext denWindowDataContext)
            {
                // Data is pushed back only when the main context allows writes and no period
                // setting has an error.
                if (denWindowDataContext.MainViewDataContext.IsWritable && !denWindowDataContext.HasError)
                {
                    denWindowDataContext.MainViewDataContext.UpdateDen();
                }
            }
        }
        /// <summary>
        /// Builds tab-separated text: a header row of resource labels, then one row per DenItem.
        /// </summary>
        private void DenWindow_Copy(object sender, RoutedEventArgs e)
        {
            if (DataContext is DenWindowDataContext denWindowDataContext == false)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}",
                "\t",
                Properties.Resources.Text_Period,
                Properties.Resources.Text_StartDate,
                Properties.Resources.Text_MeasurementDuration,
                Properties.Resources.Text_WeightingDuration,
                Properties.Resources.Text_LAeq,
                Properties.Resources.Text_Penalty,
                Properties.Resources.Text_Result);
            sb.AppendLine();
            foreach (DenItem denItem in denWindowDataContext.MainViewDataContext.Den.DenList)
            {
                // Argument 0 is the tab separator. The start date uses the short date format d,
                // and both durations use the general format g.
                sb.AppendFormat("{1}{0}{2:d}{0}{3:g}{0}{4:g}{0}{5}{0}{6}{0}{7}",
                    "\t",
                    denItem.Period,
                    denItem.StartDate,
                    denItem.MeasurementDuration,
                    denItem.WeightingDuration,
                    denItem.LAeq.ToNtiString(),
                    denItem.Penalty.ToNtiString(),
                    denItem.Result.ToNtiString());
                sb.AppendLine();
            }
            DataObject dataObject = new DataObject();
            dataObject.SetData(DataFormats.Text, sb.ToString());
            try
            {
                Clipboard.Clear();
                // Passing true keeps the text on the clipboard after the application exits.
                Clipboard.SetDataObject(dataObject, true);
            }
            catch (Exception ex)
            {
                // Clipboard access can fail when another process holds the clipboard; the error is
                // shown in a dialog instead of being thrown.
                TaskDialog.ShowError(ex.Message, null, this);
            }
        }
        #endregion

        #region Private
        void DefinitionReset_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext is DenWindowDataContext denWindowDataContext)
            {
                denWindowDataContext.MainViewDataContext.SetDefault();
            }
        }

        /// <summary>
        /// Depth-first walk that fails on the first element with a validation error. Each level,
        /// leaves included, also returns false when the window's DataContext is not an
        /// IDexErrorInfo or reports HasError. A leaf therefore yields true only when it has no
        /// error and the context is free of errors.
        /// </summary>
        private bool AreAllChildElementsValid(DependencyObject d)
        {
            if (Validation.GetHasError(d))
            {
                return false;
            }
            for (int i = 0; i != VisualTreeHelper.GetChildrenCount(d); ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(d, i);
                if (AreAllChildElementsValid(child) == false)
                {
                    return false;
                }
            }
            if (this.DataContext is IDexErrorInfo denWindowDataContext == false)
            {
                return false;
            }
            return denWindowDataContext.HasError == false;
        }
        #endregion
    }
}
