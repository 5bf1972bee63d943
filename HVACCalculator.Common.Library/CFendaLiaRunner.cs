/*
 * Starts and stops two windowless copies of one executable in the application's base directory:
 * the base file and a copy with a user suffix. Before the user copy is started, it is refreshed
 * from the base file when it is missing or differs, then launched with the demo parameter. Each
 * process handle sits in a static field passed by ref to the start and stop helpers, so they can
 * record or clear it. UnInitialize stops both.
 */
using System;
using System.Diagnostics;
using System.IO;
using Framework.IO;
using Framework.Utils;
using Microsoft.Win32;

namespace HVACCalculator.Common.Library
{
    public static class CFendaLiaRunner
    {
        /// <summary>
        /// The {0} placeholder gets an empty string for the base executable and the user suffix for
        /// the user copy.
        /// </summary>
        public static String BaseFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.FendaLia{0}.exe");
        public static String FileName = String.Format(CFendaLiaRunner.BaseFileName, "");
        public static String UserFileName = String.Format(CFendaLiaRunner.BaseFileName, CFendaLiaLibrary.UserSuffix);
        public static Process Process = null;
        public static Process UserProcess = null;

        public static Boolean StartProcess()
        {
            return CUtils.StartWindowlessProcessIfNotStarted(CFendaLiaRunner.FileName, ref CFendaLiaRunner.Process, null, null, false, 0, CUtils.DebugMode, true);
        }

        public static Boolean StartUserProcess()
        {
            // When the base file is absent, no copy is made and whatever user file exists is
            // started as it is.
            if (File.Exists(CFendaLiaRunner.FileName))
            {
                // Compares file contents, so an updated base executable replaces a stale user
                // copy; the copy overwrites the old one.
                if (!File.Exists(CFendaLiaRunner.UserFileName) || !CIOHelper.CompareFiles(CFendaLiaRunner.FileName, CFendaLiaRunner.UserFileName))
                    File.Copy(CFendaLiaRunner.FileName, CFendaLiaRunner.UserFileName, true);
            }
            return CUtils.StartWindowlessProcessIfNotStarted(CFendaLiaRunner.UserFileName, ref CFendaLiaRunner.UserProcess, CHVACCalculatorCommon.GetIsDemoParameter(), null, false, 0, CUtils.DebugMode, true);
        }

        public static Boolean StopProcess()
        {
            return CUtils.StopProcess(ref CFendaLiaRunner.Process);
        }

        public static Boolean StopUserProcess()
        {
            return CUtils.StopProcess(ref CFendaLiaRunner.UserProcess);
        }

        public static void UnInitialize()
        {
            CFendaLiaRunner.StopProcess();
            CFendaLiaRunner.StopUserProcess();
        }
    }
}
