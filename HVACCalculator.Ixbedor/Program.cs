/*
 * Runs as a polling helper that logs to the console, records the command-line demo flag, then
 * keeps sleeping and checking for an input file. Each input found is read, deleted, calculated and
 * answered with a serialized output. The process exits once MaximumIdleTime passes with no input.
 */
using System;
using System.IO;
using System.Threading;
using Framework.Utils;
using Framework.Logging;
using HVACCalculator.Common.Library;

namespace HVACCalculator.Ixbedor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread()]
        static void Main()
        {
            CConsoleLogger.Create();
            CFanCommon.External = true;
            bool IsDemo = false;
            if (!string.IsNullOrEmpty(CCommandLineParser.Default["IsDemo"])) IsDemo = bool.Parse(CCommandLineParser.Default["IsDemo"]);
            CHVACCalculatorCommon.SetIsDemo(IsDemo);
            int IdleTime = 0;

            do
            {
                // IdleTime sums the waits since the last processed input and is reset at 125, so
                // only an unbroken idle stretch ends the loop.
                IdleTime += CIxbedorLibrary.WaitTime;
                Thread.Sleep(CIxbedorLibrary.WaitTime);
                if (File.Exists(CIxbedorLibrary.GetInputFileName()))
                {
                    Thread.Sleep(CIxbedorLibrary.WaitTime);
                    CIxbedorInput Input = new CIxbedorInput();
                    CIxbedorOutput Output = null;
                    CIxbedorLibrary.DeSerializeInput(ref Input);
                    // Deleting before calculating keeps the next pass from taking the same request
                    // again.
                    CIxbedorLibrary.DeleteInputFile();
                    CIxbedorLibrary.Calculate(Input, ref Output);
                    // A null result still yields an output file, as a default output.
                    if (Output == null) Output = new CIxbedorOutput();
                    CIxbedorLibrary.SerializeOutput(Output);
                    IdleTime = 0;
                }
            }
            while (IdleTime < CIxbedorLibrary.MaximumIdleTime);
        }
    }
}
