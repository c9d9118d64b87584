/*
 * Wraps the kernel32 restart registration calls, so Windows can relaunch the application with a
 * /restart argument, except in cases the given flags exclude.
 */
using System;
using System.Runtime.InteropServices;

namespace FSDataDesktop
{
    internal class RestartManager
    {
        [DllImport("kernel32.dll")]
        static extern int RegisterApplicationRestart([MarshalAs(UnmanagedType.BStr)] string commandLineArgs, int flags);

        [DllImport("kernel32.dll")]
        static extern int UnregisterApplicationRestart();

        public static void RegisterForRestart(RestartRestrictions restartRestrictions = RestartRestrictions.None)
        {
            // The HRESULT result is discarded. Flags combine by OR, so NotOnCrash | NotOnReboot
            // passes 9.
            RegisterApplicationRestart(@"/restart", (int)restartRestrictions);      
        }

        public static void UnregisterForRestart()
        {
            UnregisterApplicationRestart();
        }

        /// <summary>
        /// Each value is a distinct bit, so values can be combined.
        /// </summary>
        [Flags]
        public enum RestartRestrictions
        {
            None = 0,
            NotOnCrash = 1,
            NotOnHang = 2,
            NotOnPatch = 4,
            NotOnReboot = 8
        }
    }
}
