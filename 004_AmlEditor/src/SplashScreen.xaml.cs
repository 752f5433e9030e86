/*
 * Shows a splash window that closes itself after twenty seconds or as soon as its check box is
 * clicked. ShowAgain reports whether the box was left unchecked.
 */
using Aml.Editor.Extensions;
using Aml.Editor.Properties;
using Aml.Editor.Tools;
using AML.Editor.Logger;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace Aml.Editor
{
    using System.ComponentModel;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            this.InitializeComponent();

            // The box starts unchecked, so ShowAgain is true unless the user ticks the box.
            this.CheckShow.IsChecked = false;

            this.StartCloseTimer();
        }

        /// <summary>
        /// ShowAgain is the inverse of the check state. An indeterminate (null) state gives false.
        /// </summary>
        public bool ShowAgain => this.CheckShow.IsChecked.HasValue
                                     ? !this.CheckShow.IsChecked.Value
                                     : false;
        /// <summary>
        /// Clicking the box closes the window at once, so ShowAgain reads the state the click just
        /// set.
        /// </summary>
        private void CheckShow_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void StartCloseTimer()
        {
            DispatcherTimer CloseTimer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(20) };
            CloseTimer.Tick += TimerTick;
            CloseTimer.Start();
        }

        /// <summary>
        /// The timer only exists as a local in StartCloseTimer, so the handler gets it from sender.
        /// It stops the timer and unhooks itself so that Close is reached once.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            DispatcherTimer timer = (DispatcherTimer)sender;
            timer.Stop();
            timer.Tick -= TimerTick;
            this.Close();
        }
    }
}
