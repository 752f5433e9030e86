/*
 * Shared view helpers. They set up a two-level XamDataGrid from its "master" and "nested" resource
 * layouts, keep nested label widths in step with parent fields, walk the visual tree up or down,
 * close a dialog on double click, select editor text and open a landscape print preview. The
 * methods keep no state of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Infragistics.Windows.Reporting;

namespace Dalrilia.View
{
    static class ViewUtilities
    {
        internal static void InitNestingFields(XamDataGrid xamDataGrid)
        {
            // Existing layouts are cleared so that "master" lands at index 0 and "nested" at index
            // 1, which the Key assignments rely on.
            xamDataGrid.FieldLayouts.Clear();

            xamDataGrid.FieldLayouts.Add(xamDataGrid.Resources["master"] as FieldLayout);
            xamDataGrid.FieldLayouts[0].Key = "master";

            xamDataGrid.FieldLayouts.Add(xamDataGrid.Resources["nested"] as FieldLayout);
            xamDataGrid.FieldLayouts[1].Key = "nested";

            // DataContext must be enumerable or null, or this cast throws. Records are expanded
            // only after the layouts and source are in place.
            xamDataGrid.DataSource = (System.Collections.IEnumerable)xamDataGrid.DataContext;
            xamDataGrid.FieldLayoutSettings.ExpansionIndicatorDisplayMode = ExpansionIndicatorDisplayMode.CheckOnExpand;
            xamDataGrid.Records.ExpandAll(true);
        }

        internal static void InitFieldLayout(FieldLayout parent, FieldLayout fieldLayout)
        {
            // Only visible fields take part, and they are paired by position. With three visible
            // parent fields and two child fields, only the first two child fields get bound.
            List<Field> parentFields = parent.Fields.Where((f) => (f as FieldItem).VisibilityResolved == Visibility.Visible).ToList();
            List<Field> fieldLayoutFields = fieldLayout.Fields.Where((f) => (f as FieldItem).VisibilityResolved == Visibility.Visible).ToList();

            for (int ix = 0, cnt = Math.Min(parentFields.Count, fieldLayoutFields.Count); ix < cnt; ix++)
            {
                System.Windows.Data.Binding bind = new System.Windows.Data.Binding()
                {
                    Path = new PropertyPath(nameof(Field.LabelWidthResolved)),
                    Source = parentFields[ix]
                };

                FieldSettings settings = fieldLayoutFields[ix].Settings;

                // Through this binding the child's LabelWidth follows the parent field's resolved
                // label width, so later changes to the parent carry over to the nested columns.
                System.Windows.Data.BindingOperations.SetBinding(settings, FieldSettings.LabelWidthProperty, bind);
            }
        }

        internal static void DoubleClicked(object sender)
        {
            FrameworkElement frameworkElement = sender as FrameworkElement;
            if (frameworkElement != null)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).CloseTopMostDialog();

                // This runs after the topmost dialog has been closed, and the sender's DataContext
                // must implement IDialogViewModel or the cast throws. Senders that are not
                // FrameworkElements are ignored.
                ViewModel.IDialogViewModel ivm = (ViewModel.IDialogViewModel)frameworkElement.DataContext;
                ivm.Ok();
                return;
            }
        }

        internal static T VisualUpwardSearch<T>(DependencyObject source)
        {
            // The search starts at source itself and climbs through the parents. It returns null
            // when no element up to the root is a T.
            while (source != null && !(source is T))
                source = VisualTreeHelper.GetParent(source);

            return (T)(object)source;
        }

        internal static void SelectAll(object sender)
        {
            // Any failure, including a sender that is not a XamMaskedEditor, is swallowed.
            try
            {
                ((XamMaskedEditor)sender).SelectAll();
            }
            catch
            {
                // Nothing to catch
            }
        }

        internal static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Results are produced lazily in depth-first order: each matching child comes
                // before its own descendants, and matches nested inside other matches are
                // included.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        internal static void DoGridPrint(string reportHeader, System.Windows.Media.Visual report, DataTemplate pageHeader, DataTemplate pageFooter, string reportFooter)
        {
            Report r = new Report();
            EmbeddedVisualReportSection ersection = new EmbeddedVisualReportSection(report);
            r.Sections.Add(ersection);
            r.ReportSettings.PageOrientation = PageOrientation.Landscape;
            r.ReportSettings.RepeatType = RepeatType.FirstOccurrence;
            r.ReportSettings.HorizontalPaginationMode = HorizontalPaginationMode.Mosaic;
            r.PageHeaderTemplate = pageHeader;
            r.PageFooterTemplate = pageFooter;
            r.PageHeader = reportHeader;
            r.PageFooter = reportFooter;
            r.ReportSettings.Margin = new Thickness(12, 0, 12, 0);
            XamReportPreview rp = new XamReportPreview();
            rp.GeneratePreview(r, false, false);

            // The preview opens in a separate non-modal window, so the method returns while that
            // window stays open.
            Window window = new Window { Title = "Print Preview", Content = rp };
            window.Show();
            window.Activate();
        }

        private static void ExpandAllRows(ViewableRecordCollection vrc, bool expand)
        {
            foreach (Record r in vrc)
            {
                // Each record and, recursively, every child record gets the same expanded state.
                r.IsExpanded = expand;

                if (r.HasChildren)
                    ExpandAllRows(r.ViewableChildRecords, expand);
            }
        }
    }
}
