using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DataExplorer
{
    /// <summary>
    /// Interaction logic for TaskDialog.xaml
    /// </summary>
    public partial class TaskDialog : Window
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public TaskDialog()
        {
            // Defaults go through the property setters, not the controls, so every part without
            // content starts collapsed and the dialog sizes itself to what Show fills in.
            InitializeComponent();

            // Default-Werte setzen
            Title = string.Empty;
            FooterText = string.Empty;
            FooterIcon = null;
            InstructionText = string.Empty;
            InstructionIcon = null;
            InstructionHeading = string.Empty;
            AdditionalDetailsText = null;
            cntPresenter.Content = null;
        }

        /// <summary>
        /// Gibt den für das Dialogfeld auszugebenden Text an.
        /// </summary>
        /// <value>The footer text.</value>
        public string FooterText
        {
            // Null or empty text collapses only the text block. The footer icon has its own
            // visibility, so an icon can show without text and text without an icon.
            get { return tbFooterText.Text; }
            set
            {
                tbFooterText.Text = value;
                tbFooterText.Visibility = string.IsNullOrEmpty(value)
                                          ? Visibility.Collapsed
                                          : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gibt den Text für die Hauptanweisung für das Dialogfeld an.
        /// </summary>
        /// <value>The instruction text.</value>
        public string InstructionText
        {
            get { return tbInstructionText.Text; }
            set
            {
                // Text setzen
                tbInstructionText.Text = value;

                // Falls Text leer, Feld ausblenden
                tbInstructionText.Visibility = string.IsNullOrEmpty(value)
                                               ? Visibility.Collapsed
                                               : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gibt den für den erweiterbaren Teilbereich bestimmten Text an.
        /// </summary>
        /// <value>The additional text.</value>
        public string AdditionalDetailsText
        {
            get { return tbAdditionalDetailsText.Text; }
            set
            {
                // Text setzen
                tbAdditionalDetailsText.Text = value;

                // Falls Text leer, Feld ausblenden
                expAdditionalDetails.Visibility = string.IsNullOrEmpty(value)
                                                  ? Visibility.Collapsed
                                                  : Visibility.Visible;

                // Together with the expander, this keeps an empty Details section from showing a
                // header with nothing to expand.
                tbAdditionalDetailsText.Visibility = string.IsNullOrEmpty(value)
                                                 ? Visibility.Collapsed
                                                 : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gibt den für die Hauptanweisung für das Dialogfeld zu verwendenden Text an.
        /// </summary>
        /// <value>The instruction heading.</value>
        public string InstructionHeading
        {
            get { return tbInstructionHeading.Text; }
            // Unlike the other texts, the heading is never collapsed, even when it is null or
            // empty.
            set { tbInstructionHeading.Text = value; }
        }

        /// <summary>
        /// Der beim Schließen des Dialogfelds zurückzugebende Wert.
        /// </summary>
        /// <value>The dialog result.</value>
        public MessageBoxResult CustomDialogResult { get; private set; }

        /// <summary>
        /// Gibt ein mit dem Dialogfeld angezeigtes Symbol an.
        /// </summary>
        /// <value>The footer icon.</value>
        public Brush FooterIcon
        {
            get { return imgFooterIcon.Fill; }
            set
            {
                // Sicherstellen, dass die Grafik sichtbar ist
                imgFooterIcon.Fill = value;
                // A null brush collapses the 16 by 16 rectangle and its 5 pixel right margin, so
                // the footer text starts at the left edge.
                imgFooterIcon.Visibility = value == null
                                           ? Visibility.Collapsed
                                           : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gibt das im Bereich der Instruktionen für das Dialogfeld anzuzeigende Symbol an.
        /// </summary>
        /// <value>The instruction icon.</value>
        public Brush InstructionIcon
        {
            get { return imgInstructionIcon.Fill; }
            set
            {
                // Sicherstellen, dass die Grafik sichtbar ist
                imgInstructionIcon.Fill = value;
                // With no icon, the heading and text move left by 42 pixels (32 for the icon plus
                // its 10 pixel margin). The Details row keeps its fixed 52 pixel left margin (10 +
                // 32 + 10), which matches the column when the icon is shown.
                imgInstructionIcon.Visibility = value == null
                                           ? Visibility.Collapsed
                                           : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gibt die der Liste der anzuzeigenden MessageBox-Schaltflächen hinzuzufügenden Schaltflächen an.
        /// </summary>
        /// <value>The buttons.</value>
        public MessageBoxButton Buttons
        {
            set
            {
                // The buttons dock right in reverse markup order, so the visible ones read OK,
                // Yes, No, Cancel from left to right. Every case sets the visibility of all four
                // buttons.
                switch (value)
                {
                    case MessageBoxButton.OK:
                        btnOK.Visibility = Visibility.Visible;
                        btnCancel.Visibility = Visibility.Collapsed;
                        btnNo.Visibility = Visibility.Collapsed;
                        btnYes.Visibility = Visibility.Collapsed;
                        break;

                    case MessageBoxButton.OKCancel:
                        btnOK.Visibility = Visibility.Visible;
                        btnCancel.Visibility = Visibility.Visible;
                        btnNo.Visibility = Visibility.Collapsed;
                        btnYes.Visibility = Visibility.Collapsed;
                        break;

                    case MessageBoxButton.YesNo:
                        btnYes.Visibility = Visibility.Visible;
                        btnNo.Visibility = Visibility.Visible;
                        btnOK.Visibility = Visibility.Collapsed;
                        btnCancel.Visibility = Visibility.Collapsed;
                        break;

                    case MessageBoxButton.YesNoCancel:
                        btnYes.Visibility = Visibility.Visible;
                        btnNo.Visibility = Visibility.Visible;
                        btnCancel.Visibility = Visibility.Visible;
                        btnOK.Visibility = Visibility.Collapsed;
                        break;

                    default:
                        // Any other value, such as a cast integer, throws.
                        throw new NotSupportedException();
                }

                // Escape maps to Cancel when Cancel is shown and to No otherwise, so YesNoCancel
                // answers Cancel and YesNo answers No. With OK alone, no button is marked as
                // cancel.
                if (btnCancel.Visibility == Visibility.Visible)
                {
                    btnCancel.IsCancel = true;
                }
                else if (btnNo.Visibility == Visibility.Visible)
                {
                    btnNo.IsCancel = true;
                }
            }
        }

        /// <summary>
        /// Gibt die Standardschaltfläche für das Dialogfeld an.
        /// </summary>
        /// <value>The default button.</value>
        public MessageBoxResult DefaultButton
        {
            set
            {
                switch (value)
                {
                    case MessageBoxResult.Cancel:
                        btnCancel.IsDefault = true;
                        break;

                    case MessageBoxResult.No:
                        btnNo.IsDefault = true;
                        break;

                    case MessageBoxResult.OK:
                        btnOK.IsDefault = true;
                        break;

                    case MessageBoxResult.Yes:
                        btnYes.IsDefault = true;
                        break;
                    // None leaves every IsDefault flag unset, so no button is the default for
                    // Enter.
                    case MessageBoxResult.None:
                        // In diesem Fall wird keine Standardschaltfläche gesetzt!
                        break;
                        default:
                        // Any value outside the five listed throws.
                        throw new NotSupportedException();
                }
            }
        }

        #region Events

        private void btnCancel_Click(object sender,
                                     RoutedEventArgs e)
        {
            // Every button sets DialogResult to true, which closes the dialog. The true from
            // ShowDialog therefore only means that a button was pressed, and the answer itself is
            // in CustomDialogResult. Closing through the title bar leaves CustomDialogResult at
            // None.
            CustomDialogResult = MessageBoxResult.Cancel;
            DialogResult = true;
        }

        private void btnNo_Click(object sender,
                                 RoutedEventArgs e)
        {
            CustomDialogResult = MessageBoxResult.No;
            DialogResult = true;
        }

        private void btnOK_Click(object sender,
                                 RoutedEventArgs e)
        {
            CustomDialogResult = MessageBoxResult.OK;
            DialogResult = true;
        }

        private void btnYes_Click(object sender,
                                  RoutedEventArgs e)
        {
            CustomDialogResult = MessageBoxResult.Yes;
            DialogResult = true;
        }

        #endregion

        /// <summary>
        /// Ermittelt das Zeichenfolgenergebnis für den anzuzeigenden <see cref="T:System.Windows.Media.Brush" />, der mit dem Dialogfeld angezeigt werden soll.
        /// </summary>
        /// <param name="iconChoice">The icon choice.</param>
        /// <returns>The string result to find the <see cref="T:System.Windows.Media.Brush" /> to use with the dialog box</returns>
        /// <exception cref="T:System.NotSupportedException">Der mit <paramref name="iconChoice" /> angegebene Wert wird von dieser Methode nicht unterstützt.</exception>
        private static string GetIconBrushKey(CustomDialogIcons iconChoice)
        {
            // Zeichenfolge berechnen
            switch (iconChoice)
            {
                // Each key must name a Brush resource that Show can find with FindResource. None
                // maps to null, which Show turns into a hidden icon.
                case CustomDialogIcons.Information:
                    return "InformationBrush";
                case CustomDialogIcons.None:
                    return null;
                case CustomDialogIcons.Question:
                    return "QuestionBrush";
                case CustomDialogIcons.Shield:
                    return "ShieldBrush";
                case CustomDialogIcons.Stop:
                    return "StopBrush";
                case CustomDialogIcons.Warning:
                    return "WarningBrush";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Diese Methode wird verwendet, um einen <see cref="T:System.Windows.Application" />-Wert für ein Dialogfeld in einem bestimmten Besitzerfenster anzuzeigen.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title"></param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="expandText">The expand text.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultButton">The default button.</param>
        /// <param name="dialogIconChoice">The dialog icon choice.</param>
        /// <returns>
        /// Einer der <see cref="T:System.Windows.MessageBoxResult" />-Werte.
        /// </returns>
        public static MessageBoxResult Show(Window owner,
                                            string title,
                                            string instruction,
                                            string text,
                                            string expandText,
                                            MessageBoxButton buttons,
                                            MessageBoxResult defaultButton,
                                            CustomDialogIcons dialogIconChoice)
        {
            // This overload has no footer text, content or footer icon, and null footer text
            // collapses the footer.
            return Show(owner, title, instruction, text, expandText, null, null, buttons, defaultButton, dialogIconChoice, CustomDialogIcons.None);
        }

        /// <summary>
        /// Diese Methode wird verwendet, um einen <see cref="T:System.Windows.Application" />-Wert für ein Dialogfeld in einem bestimmten Besitzerfenster anzuzeigen.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="title"></param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="expandText">The expand text.</param>
        /// <param name="footerText">The footer text.</param>
        /// <param name="content">ToolStripContent</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultButton">The default button.</param>
        /// <param name="dialogIconChoice">The dialog icon choice.</param>
        /// <param name="footerIconChoice">The footer icon choice.</param>
        /// <returns>
        /// Einer der <see cref="T:System.Windows.MessageBoxResult" />-Werte.
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">Der mit einem der folgenden Werte angegebene Wert wird von dieser Methode nicht unterstützt: <paramref name="buttons" />, <paramref name="defaultButton" />, <paramref name="dialogIconChoice" />, <paramref name="footerIconChoice" />.</exception>
        /// <summary>A dialog with footer text and content (such as a help link), no icon, the first button as default.</summary>
        public static MessageBoxResult Show(Window owner, string title, string instruction, string text, string expandText, string footerText, object content, MessageBoxButton buttons)
        {
            var defaultButton = buttons == MessageBoxButton.YesNo || buttons == MessageBoxButton.YesNoCancel ? MessageBoxResult.Yes : MessageBoxResult.OK;
            return Show(owner, title, instruction, text, expandText, footerText, content, buttons, defaultButton, CustomDialogIcons.None);
        }

        public static MessageBoxResult Show(Window owner,
                                            string title,
                                            string instruction,
                                            string text,
                                            string expandText,
                                            string footerText,
                                            object content,
                                            MessageBoxButton buttons,
                                            MessageBoxResult defaultButton,
                                            CustomDialogIcons dialogIconChoice,
                                            CustomDialogIcons footerIconChoice = CustomDialogIcons.None)
        {
            // BrushKey ermitteln
            string iconBrushKey = GetIconBrushKey(dialogIconChoice);
            // Both keys are resolved before any window exists, so an unsupported icon choice
            // throws without creating a dialog.
            string footerIconBrushKey = GetIconBrushKey(footerIconChoice);

            // Werte an andere Methode übergeben
            return Show(owner, title, instruction, text, expandText, footerText, content, buttons, defaultButton,
                        iconBrushKey, footerIconBrushKey);
        }

        /// <summary>
        /// Diese Methode wird verwendet, um einen <see cref="T:System.Windows.Application" />-Wert für ein Dialogfeld in einem bestimmten Besitzerfenster anzuzeigen.
        /// </summary>
        /// <param name="owner">Besitzer des Dialog Fensters</param>
        /// <param name="title"></param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="expandText">The expand text.</param>
        /// <param name="footerText">The footer text.</param>
        /// <param name="content">ToolStrip Content et al.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="defaultButton">The default button.</param>
        /// <param name="dialogIconBrushKey">The dialog icon brush key.</param>
        /// <param name="footerIconBrushKey">The footer icon brush key.</param>
        /// <returns>
        /// Einer der <see cref="T:System.Windows.MessageBoxResult" />-Werte.
        /// </returns>
        private static MessageBoxResult Show
            (Window owner, string title, string instruction, string text, string expandText, string footerText,
             object content, MessageBoxButton buttons, MessageBoxResult defaultButton, string dialogIconBrushKey,
             string footerIconBrushKey)
        {
            // Neue Instanz der Klasse erzeugen
            var view = new TaskDialog();
            // A null title shows as an empty caption.
            view.Title = title ?? string.Empty;
            view.FooterText = footerText;
            // FindResource searches the window and application resources and throws if the key is
            // found nowhere. A null or empty key skips the lookup and hides the icon.
            view.FooterIcon = string.IsNullOrEmpty(footerIconBrushKey) ? null : (Brush)view.FindResource(footerIconBrushKey);
            view.InstructionText = text;
            view.InstructionIcon = string.IsNullOrEmpty(dialogIconBrushKey) ? null : (Brush)view.FindResource(dialogIconBrushKey);
            view.InstructionHeading = instruction;
            view.AdditionalDetailsText = expandText;
            // Content appears below the instruction text, and null leaves the presenter empty.
            view.cntPresenter.Content = content;
            view.Buttons = buttons;
            view.DefaultButton = defaultButton;
            view.ShowInTaskbar = false;
            // Owner must be set before ShowDialog so that CenterOwner can place the dialog over
            // it. With ShowInTaskbar false, only the owner appears in the taskbar.
            view.Owner = owner;

            // Fenster anzeigen
            view.ShowDialog();

            // Ergebnis zurückliefern
            return view.CustomDialogResult;
        }

        /// <summary>
        /// Diese Methode wird verwendet, um einen <see cref="T:System.Windows.MessageBoxResult" />-Wert für ein Dialogfeld anzuzeigen.
        /// </summary>
        /// <param name="owner">Besitzer des Dialog Fensters</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="expandText">The expand text.</param>
        /// <param name="buttons">The message box button choice.</param>
        /// <param name="defaultButton">The default button choice.</param>
        /// <param name="dialogIconChoice">The dialog icon choice.</param>
        /// <returns>
        /// Einer der <see cref="T:System.Windows.MessageBoxResult" />-Werte.
        /// </returns>
        public static MessageBoxResult Show(string instruction,
                                            string text,
                                            string expandText,
                                            MessageBoxButton buttons,
                                            MessageBoxResult defaultButton,
                                            CustomDialogIcons dialogIconChoice)
        {
            // This uses the application's main window as owner and MainWindow.ApplicationTitle as
            // caption, and shows neither footer nor extra content.
            return Show(Application.Current.MainWindow, MainWindow.ApplicationTitle, instruction, text, expandText, buttons, defaultButton, dialogIconChoice);
        }

        /// <summary>
        /// Diese Methode wird verwendet, um einen <see cref="T:System.Windows.MessageBoxResult" />-Wert für ein Dialogfeld anzuzeigen.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="expandText">The expand text.</param>
        /// <param name="footerText">The footer text.</param>
        /// <param name="content">The ToolStrip Content et al.</param>
        /// <param name="buttons">The message box button choice.</param>
        /// <param name="defaultButton">The default button choice.</param>
        /// <param name="dialogIconChoice">The dialog icon choice.</param>
        /// <param name="footerIconChoice">The footer icon choice.</param>
        /// <returns>
        /// Einer der <see cref="T:System.Windows.MessageBoxResult" />-Werte.
        /// </returns>
        public static MessageBoxResult Show(string instruction,
                                            string text,
                                            string expandText,
                                            string footerText,
                                            object content,
                                            MessageBoxButton buttons,
                                            MessageBoxResult defaultButton,
                                            CustomDialogIcons dialogIconChoice,
                                            CustomDialogIcons footerIconChoice)
        {
            // Same as above, with footer and content passed through.
            return Show(Application.Current.MainWindow, MainWindow.ApplicationTitle, instruction, text, expandText, footerText,
                        content, buttons, defaultButton, dialogIconChoice, footerIconChoice);
        }

        /// <summary>
        /// Zeigt einen Error Dialog an
        /// </summary>
        /// <param name="instruction">Hauptmeldung</param>
        /// <param name="title">Überschrift der Meldung</param>
        /// <param name="owner">Besitzer des Dialog Fensters</param>
        /// <returns></returns>
        public static MessageBoxResult ShowError(string instruction,
                                                 string title = null,
                                                 Window owner = null)
        {
            // The title parameter becomes the bold heading and falls back to the error resource
            // text. The window caption is always the application title, and instruction is shown
            // as the body text. Only OK is offered.
            return Show(owner ?? Application.Current.MainWindow, MainWindow.ApplicationTitle, title ?? Properties.Resources.Text_Error, instruction, null,
                        MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Stop);
        }

        /// <summary>
        /// Zeigt einen Warnungen Dialog an
        /// </summary>
        /// <param name="instruction">Hauptmeldung</param>
        /// <param name="title">Überschrift der Meldung</param>
        /// <param name="window">Besitzer des Dialog Fensters</param>
        /// <returns></returns>
        public static MessageBoxResult ShowWarning(string instruction,
                                                   string title = null,
                                                   Window owner = null)
        {
            // Same layout as ShowError, with the warning icon and the warning heading.
            return Show(owner ?? Application.Current.MainWindow, MainWindow.ApplicationTitle, title ?? Properties.Resources.Text_Warning, instruction, null,
                        MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Warning);
        }

        /// <summary>
        /// Zeigt einen Information Dialog an
        /// </summary>
        /// <param name="instruction">Hauptmeldung</param>
        /// <param name="title">Überschrift der Meldung</param>
        /// <param name="window">Besitzer des Dialog Fensters</param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformation(string instruction,
                                                       string title = null,
                                                       Window window = null)
        {
            return Show(window ?? Application.Current.MainWindow, MainWindow.ApplicationTitle, title ?? Properties.Resources.Text_Information, instruction, null,
                        MessageBoxButton.OK, MessageBoxResult.OK, CustomDialogIcons.Information);
        }

        /// <summary>
        /// Zeigt einen Dialog an, welcher eine Yes-No-Antwort erfragt
        /// </summary>
        /// <param name="instruction">Hauptmeldung</param>
        /// <param name="title">Überschrift der Meldung</param>
        /// <param name="window">Besitzer des Dialog Fensters</param>
        /// <returns></returns>
        public static MessageBoxResult ShowYesNoQuestion(string instruction,
                                                         string title = null,
                                                         Window window = null)
        {
            // Yes is the default for Enter and No takes Escape, because the Buttons setting marks
            // No as cancel when there is no Cancel button. Empty details and footer text keep
            // those parts hidden.
            return Show(window ?? Application.Current.MainWindow, MainWindow.ApplicationTitle, title ?? Properties.Resources.Text_Question, instruction, string.Empty,
                        string.Empty, null, MessageBoxButton.YesNo, MessageBoxResult.Yes, CustomDialogIcons.Question,
                        CustomDialogIcons.None);
        }

        private void CopyCurrentTaskDialogToClipboard(object sender,
                                                      ExecutedRoutedEventArgs e)
        {
            // Ctrl+C reaches this handler through the Copy command binding. Only the heading and
            // the instruction text are copied, separated by an empty line, while details, footer
            // and content are left out.
            try
            {
                var data = new DataObject();
                // For example, heading "Error" and text "File missing" give "Error", two line
                // feeds, then "File missing".
                data.SetData(DataFormats.Text, tbInstructionHeading.Text + "\n\n" + tbInstructionText.Text);
                Clipboard.Clear();
                // Passing true keeps the text on the clipboard after the application exits.
                // Another process can hold the clipboard, and the exceptions this causes are
                // swallowed below, so the copy then does nothing.
                Clipboard.SetDataObject(data, true);
            }
            catch (Exception)
            {
                // bei COM Fehlern nicht weitermachen.
            }
        }
    }
}
