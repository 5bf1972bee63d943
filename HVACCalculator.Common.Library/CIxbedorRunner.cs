/*
 * Keeps the path of the helper executable beside the application and one shared Process reference,
 * which CIxbedorLibrary starts before an external calculation and stops after it.
 */
using System;
using System.IO;
using Framework.IO;
using Framework.Utils;

namespace HVACCalculator.Common.Library
{
    public static class CIxbedorRunner
    {
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.Ixbedor.exe");
        
        /// <summary>
        /// Shared with CIxbedorLibrary, which clears it when it finds the helper already exited.
        /// </summary>
        public static System.Diagnostics.Process Process = null;

        public static bool StartProcess()
        {
            return CUtils.StartWindowlessProcessIfNotStarted(FileName, ref Process, CHVACCalculatorCommon.GetIsDemoParameter(), null, false, 0, CUtils.DebugMode, true);
        }

        public static bool StopProcess()
        {
            return CUtils.StopProcess(ref Process);
        }

        public static void UnInitialize()
        {
            StopProcess();
        }
    }
}
