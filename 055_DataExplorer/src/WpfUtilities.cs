/*
 * Loads PNG bytes from the application's Reporting folder and turns image bytes into WPF bitmaps,
 * shrinking large images as they are decoded. It also searches the visual tree up for ancestors
 * and down for children of a given type, clears focus, and strips the minimize and maximize
 * buttons from a window through user32 style calls. The image helpers chain: a Get method returns
 * bytes or null, and ToImageSource or ToBitmapImage decodes them through CreateBitmapImage.
 */
using Infragistics.Windows.Themes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DataExplorer
{
    public static class WpfUtilities
    {
        public static byte[] GetDefaultImage(string name)
        {
            // The file is looked up under BaseDirectory\Reporting\name, so callers pass a bare
            // file name such as "DefaultLogo.png".
            FileInfo cursorTrackingFile = new FileInfo(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reporting"), name));
            // A missing file yields null rather than an exception, and ToImageSource passes that
            // null straight through.
            if (!cursorTrackingFile.Exists) { return null; }
            using (FileStream fs = new FileStream(cursorTrackingFile.FullName, FileMode.Open, FileAccess.Read))
            {
                byte[] byteCursorShape = new byte[fs.Length];
                fs.Read(byteCursorShape, 0, byteCursorShape.Length);
                fs.Flush();
                return byteCursorShape;
            }
        }

        public static byte[] GetCursorTrackPointShape()
        {
            return GetDefaultImage("CursorTrackPointShape.png");
        }

        public static byte[] GetDefaultLogo()
        {
            return GetDefaultImage("DefaultLogo.png");
        }

        public static byte[] GetDefaultSignature()
        {
            return GetDefaultImage("DefaultSignature.png");
        }

        public static ImageSource ToImageSource(this byte[] imageBytes)
        {
            if (imageBytes == null) { return null; }

            using (MemoryStream ms = new MemoryStream(imageBytes))
            {
                try
                {
                    // Bytes WPF cannot decode raise NotSupportedException and become a null image;
                    // other exceptions still propagate.
                    return imageBytes.CreateBitmapImage();
                }
                catch (NotSupportedException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Convert to image.
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        public static BitmapImage ToBitmapImage(this byte[] imageData, int decodeWidth)
        {
            return imageData.CreateBitmapImage(decodeWidth);
        }

        /// <summary>
        /// Convert to image.
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        private static BitmapImage CreateBitmapImage(this byte[] imageData, int decodeWidth = 1200)
        {
            using (var ms = new MemoryStream(imageData))
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = ms;
                // OnLoad makes EndInit read the whole stream, so the image stays usable after the
                // using block disposes the MemoryStream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;

                // Only data over 1,000,000 bytes is downscaled: a 2 MB photo decodes 1200 pixels
                // wide by default, and with only the width set, WPF scales the height to keep the
                // aspect ratio.
                if (imageData.Length > 1000000)
                {
                    image.DecodePixelWidth = decodeWidth;
                }
                image.EndInit();
                return image;
            }
        }

        public static FrameworkElement FindAncestor(Type ancestorType, Visual visual)
        {
            // The search starts at the given visual itself, so it can return that visual; it
            // returns null if nothing matches or the match is not a FrameworkElement.
            while (visual != null && !ancestorType.IsInstanceOfType(visual))
            {
                visual = (Visual)VisualTreeHelper.GetParent(visual);
            }

            return visual as FrameworkElement;
        }

        public static T FindAncestor<T>(DependencyObject reference)
            where T : DependencyObject
        {
            // Unlike the other overload, this begins at the parent, so the reference itself is
            // never returned; null means no ancestor of type T.
            DependencyObject parent = VisualTreeHelper.GetParent(reference);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return (T)parent;
        }

        /// <summary>
        /// Yields lazily in depth-first order, and it also descends into children that match T, so
        /// nested matches appear after their container.
        /// </summary>
        public static IEnumerable<T> GetVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                if (child is T)
                {
                    yield return (T)child;
                }

                foreach (var otherTChild in GetVisualChildren<T>(child))
                {
                    yield return otherTChild;
                }
            }
        }

        public static void ClearFocus(DependencyObject focusableObject)
        {
            //clears programmatic and keyboard focus using
            //the specified object to identify the scope to operate within
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(focusableObject), null);
            Keyboard.ClearFocus();
        }


        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            var hwnd = new WindowInteropHelper(window).Handle;
            // Index -16 reads the window style; the handle is zero until the window has been shown
            // or source-initialized.
            var currentStyle = GetWindowLong(hwnd, (-16));

            // Clearing bits 0x10000 and 0x20000 removes the maximize and minimize boxes while
            // leaving every other style bit as it was.
            SetWindowLong(hwnd, -16, currentStyle & ~0x10000 & ~0x20000);
        }

    }
}
