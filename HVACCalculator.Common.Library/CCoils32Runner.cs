/*
 * Tracks the single helper process that all callers share. StartProcess launches
 * HVACCalculator.Coils32.exe from the application folder without a window, and StopProcess and
 * UnInitialize end it.
 */
using Framework.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace HVACCalculator.Common.Library
{
  public static class CCoils32Runner
  {
    public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.Coils32.exe");

    /// <summary>
    /// Shared handle, updated through the ref calls below and set to null by
    /// CCoils32Library.Calculate when the helper has exited.
    /// </summary>
    public static Process Process = null;

    public static bool StartProcess()
    {
      return CUtils.StartWindowlessProcessIfNotStarted(FileName, ref Process, null, null, false, 0, CUtils.DebugMode, true);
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
