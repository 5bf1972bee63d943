/*
 * Starts the fan chart helper. It reads an optional IsDemo command-line value and records it
 * globally. Only when the saved input file exists does it deserialize the fan selection and draw
 * its chart.
 */
using System;
using System.IO;
using HVACCalculator.Common.Library;
using Framework.Utils;
namespace HVACCalculator.FanChart
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isDemo = false;
            // A missing or empty IsDemo value leaves demo mode off, and bool.Parse throws on any
            // text other than true or false.
            if (!string.IsNullOrEmpty(CCommandLineParser.Default["IsDemo"]))
                isDemo = bool.Parse(CCommandLineParser.Default["IsDemo"]);
            CHVACCalculatorCommon.SetIsDemo(isDemo);
            if (File.Exists(CFanChartLibrary.GetInputFileName()))
            {
                CFanChartInput input = new CFanChartInput();
                CFanChartLibrary.DeSerializeInput(ref input);
                if (input != null)
                    CFanChartLibrary.DrawChart(input);
            }
        }
    }
}
