using System;
using System.IO;
using System.Security;

namespace Melrilix.Pfx.NGDeploy.Shared.Helper
{
    /// <summary> 
    /// Manages the console feature 
    /// </summary> 
    [SuppressUnmanagedCodeSecurity]
    public static class WPFConsoleManager
    {
        /// <summary> 
        /// A value indicating whether this <see cref="WPFConsoleManager"/> has a console. 
        /// </summary> 
        public static bool HasConsole
        {
            get
            {
                // A non-zero window handle means a console is attached to this process.
                return ManagedWrapper.ManagedWrapperInstance.ManagedGetConsoleWindow() != IntPtr.Zero;
            }
        }

        /// <summary> 
        /// Shows the console. 
        /// </summary> 
        public static void Show()
        {
            //If there is no console - create one 
            if (!HasConsole)
            {
                ManagedWrapper.ManagedWrapperInstance.ManagedAllocConsole();
                // Console caches its writers, so after a new console is allocated the cache has to
                // be reset for output to reach it.
                InvalidateOutAndError();
            }
            else
            {
                return;
            }
        }

        /// <summary> 
        /// Hides the console. 
        /// </summary> 
        public static void Hide()
        {
            //If there is a console - get rid of it 
            if (HasConsole)
            {
                // Writers are redirected to TextWriter.Null before the console is freed, so later
                // writes do not fail against a released handle.
                SetOutAndErrorNull();
                ManagedWrapper.ManagedWrapperInstance.ManagedFreeConsole();
            }
        }

        /// <summary> 
        /// Toggles the console. 
        /// </summary> 
        public static void Toggle()
        {
            if (HasConsole)
            {
                Hide();
            }
            else
            {
                Show();
            }
        }

        /// <summary> 
        /// Invalidates the cached value of Console.Out and Console.Error properties. 
        /// </summary> 
        private static void InvalidateOutAndError()
        {
            Type type = typeof(System.Console);

            // Reflects on private members of System.Console. If these names are absent, the
            // lookups return null and the SetValue calls below throw.
            System.Reflection.FieldInfo _out = type.GetField("_out", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            System.Reflection.FieldInfo _error = type.GetField("_error", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            System.Reflection.MethodInfo _InitializeStdOutError = type.GetMethod("InitializeStdOutError", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            _out.SetValue(null, null);

            _error.SetValue(null, null);

            // Reinitializes the standard output and error writers, passing true, so they bind to
            // the newly allocated console.
            _InitializeStdOutError.Invoke(null, new object[] { true });
        }

        /// <summary> 
        /// Sets the standard output & error writer to null. 
        /// </summary> 
        private static void SetOutAndErrorNull()
        {
            Console.SetOut(TextWriter.Null);

            Console.SetError(TextWriter.Null);
        }
    }
}
