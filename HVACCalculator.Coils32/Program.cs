/*
 * Runs the helper process as a polling loop: every 5 ms it checks the application folder for the
 * request file, then reads it, deletes it, runs the coil calculation and writes the results file.
 * Each handled request resets the idle counter.
 */
using Framework.Logging;
using HVACCalculator.Common.Library;
using System;
using System.IO;
using System.Threading;

namespace HVACCalculator.Coils32
{
  internal static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      CConsoleLogger.Create();
      CCoils32Library.Register();
      // Only the sleeps are counted, so with MaximumIdleTime at 500000 the loop exits after 100000
      // polls in a row with no request, which takes at least 500 s.
      var iWaitTime = 0;
      do
      {
        iWaitTime += 5;
        Thread.Sleep(5);
        if(File.Exists(CCoils32Library.GetInputFileName()))
        {
          Thread.Sleep(5);
          var InputInformation = new CCoils32Input();
          var OutputInformation = new CCoils32Output();
          CCoils32Library.DeSerializeInput(ref InputInformation);
          // The request is removed before calculating, so a later poll reacts only to a newly
          // written request.
          CCoils32Library.DeleteInputFile();
          CCoils32Library.Calculate(InputInformation, OutputInformation);
          CCoils32Library.SerializeOutput(OutputInformation);
          iWaitTime = 0;
        }
      }
      while(iWaitTime < CCoils32Library.MaximumIdleTime);
    }
  }
}
