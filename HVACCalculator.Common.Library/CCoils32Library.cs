/*
 * Connects the caller to the coil calculation component in two ways. With External set, Calculate
 * writes the request as XML into the application folder and starts the helper process through
 * CCoils32Runner. It then polls every WaitTime ms for a non-empty results file, which it reads and
 * deletes; without External it runs the calculation in this process. The COM component is created
 * on first use from its class ID and kept in FCoil. Every file read, write and delete goes through
 * CIOHelper.CallFileAccessMethod, and both processes find the files only by fixed names in the
 * application base directory.
 */
using Coils32;
using Framework.Logging;
using Framework.Serialization;
using Framework.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;

namespace HVACCalculator.Common.Library
{
  public static partial class CCoils32Library
  {
    /// <summary>
    /// Poll step in milliseconds for the caller's wait on the results file.
    /// </summary>
    public const int WaitTime = 5;

    /// <summary>
    /// Caller-side limit in counted milliseconds: 5000 / 5 gives at most 1000 polls.
    /// </summary>
    public const int MaxWaitTime = 5000;

    /// <summary>
    /// Helper-side idle limit in counted milliseconds, used by the helper's polling loop.
    /// </summary>
    public const int MaximumIdleTime = 500000;

    public const string Coils32FileName = "Coils32.dll";

    public const string Coils32DatabaseFileName = "Coils32Database.mdb";

    public const string InputFileName = "Coils32Input.xml";

    public const string OutputFileName = "Coils32Output.xml";

    /// <summary>
    /// Cache for the COM object; it stays null until Coil is first read.
    /// </summary>
    private static ShowCoils32 FCoil;

    public static bool Initialized = false;

    /// <summary>
    /// Only sets the flag; a second call returns at once.
    /// </summary>
    public static void Initialize()
    {
      if(Initialized)
      {
        return;
      }
      Initialized = true;
    }

    /// <summary>
    /// Registers Coils32.dll from the application folder; a failure is only logged, so startup
    /// continues.
    /// </summary>
    public static void Register()
    {
      try
      {
        Framework.IO.CIOHelper.RegisterFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Coils32FileName));
      }
      catch(Exception exception)
      {
        CConsoleLogger.Log(exception);
      }
    }

    /// <summary>
    /// The COM object is created on first access from a fixed class ID and reused afterwards;
    /// CreateInstance throws if that class is not available.
    /// </summary>
    public static ShowCoils32 Coil
    {
      get
      {
        if(FCoil == null)
        {
          var type = Type.GetTypeFromCLSID(new Guid("E76D27EF-CE0A-4822-B63E-5539CA476668"));
          FCoil = (ShowCoils32)Activator.CreateInstance(type);
        }
        return FCoil;
      }
    }

    public static string GetInputFileName()
    {
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InputFileName);
    }

    public static string GetOutputFileName()
    {
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OutputFileName);
    }

    public static void DeleteInputFile()
    {
      Framework.IO.CIOHelper.CallFileAccessMethod(
        () => Framework.IO.CIOHelper.DeleteFile(GetInputFileName())
      );
    }

    public static void DeleteOutputFile()
    {
      Framework.IO.CIOHelper.CallFileAccessMethod(
        () => Framework.IO.CIOHelper.DeleteFile(GetOutputFileName())
      );
    }

    public static void SerializeInput(CCoils32Input Value)
    {
      Framework.IO.CIOHelper.CallFileAccessMethod(
        () => CXmlSerializer.SerializeToFile(Value, GetInputFileName())
      );
    }

    public static void SerializeOutput(CCoils32Output Value)
    {
      Framework.IO.CIOHelper.CallFileAccessMethod(
        () => CXmlSerializer.SerializeToFile(Value, GetOutputFileName())
      );
    }

    /// <summary>
    /// The method works on a local copy because a lambda cannot capture a ref parameter. The as
    /// cast leaves Value null if the file does not hold a CCoils32Input.
    /// </summary>
    public static void DeSerializeInput(ref CCoils32Input Value)
    {
      var MethodValue = Value;
      Framework.IO.CIOHelper.CallFileAccessMethod(
        () => MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue, GetInputFileName()) as CCoils32Input
      );
      Value = MethodValue;
    }

    /// <summary>
    /// Works on a local copy for the same reason as DeSerializeInput; Value becomes null if the
    /// file does not hold a CCoils32Output.
    /// </summary>
    public static void DeSerializeOutput(ref CCoils32Output Value)
    {
      var MethodValue = Value;
      Framework.IO.CIOHelper.CallFileAccessMethod(
        () => MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue, GetOutputFileName()) as CCoils32Output
      );
      Value = MethodValue;
    }

    /// <summary>
    /// Logs any failure from Show and rethrows it unchanged, so callers still see the exception.
    /// </summary>
    public static void Calculate(ShowCoils32 Coils32)
    {
      try
      {
        Coils32.Show();
      }
      catch(Exception exception)
      {
        CConsoleLogger.Log(exception);
        throw;
      }
    }

    /// <summary>
    /// Null Input or Output throws before anything else runs. Any later failure is logged, copied
    /// into Output.ErrorMessage and returned as false. Otherwise the result depends on the validity
    /// check of the output vector at the end of the method.
    /// </summary>
    public static bool Calculate(bool External, ref CCoils32Input Input, ref CCoils32Output Output)
    {
      if(Input == null)
      {
        throw new ArgumentNullException("Input");
      }
      if(Output == null)
      {
        throw new ArgumentNullException("Output");
      }
      try
      {
        if(External)
        {
          // Removes any leftover results file before the request is written, so the poll below
          // cannot pick up an old answer.
          DeleteOutputFile();
          SerializeInput(Input);
          CCoils32Runner.StartProcess();
          // A helper that failed to start or has already exited cannot answer, so the request is
          // given up at once. An exited handle is dropped from CCoils32Runner.Process.
          if(CCoils32Runner.Process == null)
          {
            return false;
          }
          else if(CCoils32Runner.Process.HasExited)
          {
            CCoils32Runner.Process = null;
            return false;
          }
          // Polls up to MaxWaitTime / WaitTime = 1000 times, about 5 s of counted sleep, and stops
          // early if the helper exits.
          var iWaitTime = 0;
          var Received = false;
          do
          {
            iWaitTime += WaitTime;
            Thread.Sleep(WaitTime);
            var file = new FileInfo(GetOutputFileName());
            // A zero-length file counts as not yet written, so polling goes on.
            if(file.Exists && (file.Length > 0))
            {
              // One extra WaitTime pause comes before the file is read.
              Thread.Sleep(WaitTime);
              DeSerializeOutput(ref Output);
              // Deleting the results right after reading keeps this answer from being read again
              // by the next call.
              DeleteOutputFile();
              Received = true;
              break;
            }
          }
          while((iWaitTime < MaxWaitTime) && ((CCoils32Runner.Process == null) || !CCoils32Runner.Process.HasExited));
          // On timeout, or when the helper exits without results, the helper is stopped and Output
          // keeps the values it held before.
          if(!Received)
          {
            CCoils32Runner.StopProcess();
          }
        }
        else
        {
          // Runs the calculation in this process instead of through the helper.
          Calculate(Input, Output);
        }
      }
      catch(Exception exception)
      {
        CFileLogger.Default.Log(exception);
        if(Output != null)
        {
          Output.ErrorMessage = exception.Message;
        }
        return false;
      }
      // The checks short-circuit, so a null or empty vector returns false instead of throwing, and
      // Output[0] equal to 0 marks the result as not validated.
      if((Output != null) && (Output.Output != null) && (Output.Output.Length > 0) && (Output.Output[0] != 0))
      {
        if(Input.CoilsType == CoilsTypeConstants.Steam)
        {
          // For steam coils element 13 must also be below 100: a result with Output[0] = 1 and
          // Output[13] = 85 passes, one with Output[13] = 120 fails.
          return Output.Output[13] < 100;
        }
        return true;
      }
      return false;
    }
  }
}
