/*
 * Runs as a headless worker that polls for an input file, computes a result, writes an output file
 * and exits after a stretch with no input. Before the loop it sets up logging and the library,
 * marks fan code as external and sets demo mode from an optional IsDemo argument.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Framework.Logging;
using Framework.Utils;
using HVACCalculator.Common.Library;

namespace HVACCalculator.FendaLia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            CConsoleLogger.Create();
            CFendaLiaLibrary.Initialize();
            CFanCommon.External = true;
            bool IsDemo = false;
            // A missing or empty IsDemo leaves demo off; any value other than true or false makes
            // bool.Parse throw.
            if (!String.IsNullOrEmpty(CCommandLineParser.Default["IsDemo"]))
                IsDemo = bool.Parse(CCommandLineParser.Default["IsDemo"]);
            CHVACCalculatorCommon.SetIsDemo(IsDemo);

            Int32 IdleTime = 0;
            do
            {
                // Idle time grows by one interval per empty poll, so with a limit ten times
                // WaitTime the worker quits after ten polls without input.
                IdleTime = IdleTime + CFendaLiaLibrary.WaitTime;
                Thread.Sleep(CFendaLiaLibrary.WaitTime);
                if (File.Exists(CFendaLiaLibrary.GetInputFileName(CFendaLiaLibrary.User)))
                {
                    Thread.Sleep(CFendaLiaLibrary.WaitTime);
                    CFendaLiaInput Input = new CFendaLiaInput();
                    CFendaLiaOutput Output = null;
                    CFendaLiaLibrary.DeSerializeInput(CFendaLiaLibrary.User, ref Input);
                    // The input is deleted before calculating, so a request that fails during
                    // calculation is not picked up again.
                    CFendaLiaLibrary.DeleteInputFile(CFendaLiaLibrary.User);
                    CFendaLiaLibrary.Calculate(Input, ref Output);
                    // An empty output is written when the calculation produces none.
                    if (Output == null)
                        Output = new CFendaLiaOutput();
                    CFendaLiaLibrary.SerializeOutput(CFendaLiaLibrary.User, Output);
                    IdleTime = 0;
                }
            }
            while (IdleTime < CFendaLiaLibrary.MaximumIdleTime);
        }
    }
}
