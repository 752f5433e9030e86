namespace DataExplorer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DataExplorer;
    using DataExplorer.DAL;
    using DataExplorer.Properties;

    /// <summary>
    /// Custom 'TabControl' to generate a validation error message when the user
    /// clicks on a different tab. This custom tabcontrol assumes the selected
    /// tabitem contains a DataContext that implements IDexErrorInfo, 'user controls'
    /// under the tabitem(s) implement IDataErrorInfo.
    /// </summary>
    public class MyTabControl : TabControl
    {
        #region fields
        /// <summary>
        /// True while the selection is being reset to a tabitem with invalid data.
        /// </summary>
        private bool UserClicked;

        /// <summary>
        /// The tabitem being left while its data is checked, null otherwise.
        /// </summary>
        private TabItem CheckedTab;
        #endregion fields

        /// <summary>
        /// Check the data context and all children to see if there are valid
        /// </summary>
        /// <param name="d">The dependencyObject to check</param>
        /// <returns>True if there are no validation errors.</returns>
        public bool IsValid(DependencyObject d)
        {
            // Checked before the children, so an error on the node itself wins without walking the
            // subtree.
            if(Validation.GetHasError(d))
                return false;

            // The child count is read again on every pass; the tree must not change while it is
            // walked.
            for (int I = 0; I != VisualTreeHelper.GetChildrenCount(d); I++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(d, I);
                if (!this.IsValid(child))
                    return false;
            }

            // The data context of the tab being checked (or else the selected item) is checked on
            // every level of the recursion, so a model error fails the check even when every
            // control is valid.
            TabItem ti = this.CheckedTab ?? this.SelectedItem as TabItem;
            if (ti != null)
            {
                IDexErrorInfo ide = ti.DataContext as IDexErrorInfo;

                if (ide != null)
                    return !ide.HasError;
            }

            return true;
        }

        /// <summary>
        /// Generate a new ValidationError when 'd' doesnt contain valid data, this error is used
        /// to show a messagebox and enforce that the report is valid before moving on to the next tab.
        /// </summary>
        /// <param name="d">The dependencyObject to create a ValidationError for.</param>
        /// <returns>The validation error or null when there are no errors.</returns>
        public ValidationError GetError(DependencyObject d)
        {
            // Mirrors IsValid step by step: control errors first, depth first, then the model
            // error of the tab being checked.
            ReadOnlyObservableCollection<ValidationError> errors = Validation.GetErrors(d);
            
            if (errors.Any())
                return errors.First();
            
            for (int I = 0; I != VisualTreeHelper.GetChildrenCount(d); I++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(d, I);
                ValidationError error = this.GetError(child);

                if (error != null)
                    return error;
            }

            TabItem ti = this.CheckedTab ?? this.SelectedItem as TabItem;
            if (ti != null)
            {
                IDexErrorInfo ide = ti.DataContext as IDexErrorInfo;

                if (ide != null)
                    return (ide.ErrorMessage == null ? null : new ValidationError(new DataErrorValidationRule(), ti) { ErrorContent = ide.ErrorMessage });
            }

            // Null only when neither the controls nor the model report an error.
            return null;
        }

        #region method overrides
        /// <summary>
        /// Displays a warning messagebox and prevents the
        /// movement between tabitems with invalid data
        /// </summary>
        /// <param name="e">Arguments of the event being handled</param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Saving the value and movement occurs when 'OnLostKeyboardFocus'
            // Hence checking if the data is valid will not be enough
            if (this.IsLoaded && !UserClicked)
            {
                // Found by comparing contents because SelectedContent can still hold the tab being
                // left when this runs.
                TabItem TheLostTab = null;

                // Store tab item that generated the selection change
                foreach (TabItem itm in this.Items.OfType<TabItem>())
                {
                    if (itm.Content != null && itm.Content.Equals(this.SelectedContent))
                        TheLostTab = itm;
                }
                
                if (TheLostTab != null)
                {
                    // Taking focus forces a pending LostKeyboardFocus update into the source, so
                    // the check below sees the value just typed.
                    this.Focus(); // Focus tabcontrol

                    this.CheckedTab = TheLostTab;
                    if (!this.IsValid((DependencyObject)TheLostTab.Content))
                    {
                        // If IsValid failed only on HasError while ErrorMessage is null, this is
                        // null and the message box line below throws.
                        ValidationError ve = GetError((DependencyObject)TheLostTab.Content);
                        this.CheckedTab = null;
                        
                        // The flag makes the nested selection change caused by the next line skip
                        // validation, so it neither loops nor shows a second message.
                        UserClicked = true;
                        this.SelectedItem = TheLostTab;
                        UserClicked = false;

                        MessageBox.Show(ve.ErrorContent.ToString(), Properties.Resources.Text_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
                        // Returning here skips the base call, so the change away from the invalid
                        // tab is never raised to listeners.
                        return;
                    }
                    this.CheckedTab = null;
                }
            }
            base.OnSelectionChanged(e);
        }
        #endregion
    }
}
