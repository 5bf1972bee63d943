/*
 * Looks up one named fan's performance data through the native VSQS.dll and can render its chart
 * to an image file. With External set, the input is written as XML, a helper process is started,
 * and its output XML is polled for and then read. Otherwise the work runs in this process:
 * FanSelectionEx2 selects candidates for the name's model, GetResultData reads them, and the first
 * whose name matches is returned. Static fields cache the last selection across calls, and
 * FirstTime resets them.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Text;
using Framework.Logging;
using Framework.Utils;
using Framework.Serialization;
using Framework.Drawing;
using Framework.IO;

namespace HVACCalculator.Common.Library
{
    public class CIxbedorOutput
    {
        public const int DataDimSize = 100;

        public double[] Data = new double[DataDimSize];

        public CIxbedorOutput()
        {

        }
    }

    public static class CIxbedorLibrary
    {
        public const int PressureType = 1;

        public const int AirDensityType = 1;

        public const int NameDimSize1 = 100;

        public const int NameDimSize2 = 255;

        public const string InputFileName = "IxbedorInput.xml";

        public const string OutputFileName = "IxbedorOutput.xml";

        /// <summary>
        /// Polling step in milliseconds; MaxWaitTime caps only the summed sleep time, so the real
        /// wait can run longer.
        /// </summary>
        public const int WaitTime = 5;

        public const int MaxWaitTime = 5 * 1000;

        public const int MaximumIdleTime = 500000;

        /// <summary>
        /// Cache of the last in-process selection: the candidate count and the model and type it
        /// was made for.
        /// </summary>
        private static int FanSelectionCount;

        private static string PreviousModel;

        private static string PreviousType;

        /// <summary>
        /// Its return value is used as the number of candidates to read back with GetResultData.
        /// </summary>
        [DllImport("VSQS.dll")]
        public static extern int FanSelectionEx2(String SeriesNames, string SubTypeNames, double AirFlow, double PressureDrop, int PressureType, int AirDensityType, double AirDensity, double B, double T, double V, double MotorSafeCoff, bool UserSetMotorSafeCoff);

        [DllImport("VSQS.dll")]
        public static extern void GetResultData(int Index, byte[,] NameData, double[] Data);

        [DllImport("VSQS.dll")]
        public static extern void ExportPicture(double AirFlow, double PressureDrop, byte[,] NameData, double[] Data, int Width, int Height, string FileName);

        public static void Clear()
        {
        }

        /// <summary>
        /// Reads candidates 0 to FanCount-1 into one shared Data array, so on a name match the
        /// array holds that candidate's values; returns null if nothing matches or FanCount is not
        /// positive.
        /// </summary>
        private static CIxbedorOutput CalculateFan(string FanName, int FanCount, double AirFlow, double PressureDrop, double AirDensity, double MotorPowerCorrection, string ChartFileName = null, int ChartWidth = 0, int ChartHeight = 0)
        {
            CIxbedorOutput Result = new CIxbedorOutput();
            for (int i = 0; i < FanCount; i++)
            {
                byte[,] NameData = new byte[NameDimSize1, NameDimSize2];
                GetResultData(i, NameData, Result.Data);

                if (string.Equals(GetFanName(NameData), FanName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // A name starting with 'SYWA ' is also computed with its fourth character
                    // removed, e.g. 'SYWA 500 R' becomes 'SYW 500 R', with FirstTime set; this
                    // replaces the cached model.
                    if (CUtils.InvariantStartsWith(FanName, "SYWA "))
                    {
                        var Temp = Result;
                        Result = CalculateFan(false, CFanType.Plenum, FanName.Remove(3, 1), AirFlow, PressureDrop, AirDensity, MotorPowerCorrection, true, ChartFileName, ChartWidth, ChartHeight);
                        if (Result != null)
                        {
                            // Only indices 7, 29, 38, 11 to 18 and 21 to 28 come from that result;
                            // if it was null the original is kept.
                            Temp.Data[7] = Result.Data[7];
                            Temp.Data[29] = Result.Data[29];
                            Temp.Data[38] = Result.Data[38];
                            Array.Copy(Result.Data, 11, Temp.Data, 11, 8);
                            Array.Copy(Result.Data, 21, Temp.Data, 21, 8);
                        }
                        Result = Temp;
                    }
                    if (!string.IsNullOrEmpty(ChartFileName))
                    {
                        // Rendered 110 pixels taller, then cropped from y = 40: for 640 by 480 it
                        // is drawn at 640 by 590 and rows 40 to 519 are kept.
                        ExportPicture(AirFlow, PressureDrop, NameData, Result.Data, ChartWidth, ChartHeight + 110, ChartFileName);
                        if (File.Exists(ChartFileName))
                        {
                            using (Image Image = CDrawingHelper.LoadImageFromFile(ChartFileName))
                            {
                                using (Image Image2 = CDrawingHelper.CropImage(Image, new Rectangle(0, 40, ChartWidth, ChartHeight)))
                                {
                                    Image2.Save(ChartFileName);
                                }
                            }
                            CHVACCalculatorCommon.DrawSoftwareSignature(ChartFileName);
                        }
                    }
                    return Result;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the helper cannot be started or has exited; in external mode an
        /// all-zero output comes back if no result file arrives in time.
        /// </summary>
        public static CIxbedorOutput CalculateFan(bool External, CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double MotorPowerCorrection, bool FirstTime, string ChartFileName = null, int ChartWidth = 0, int ChartHeight = 0)
        {
            CIxbedorOutput Value = new CIxbedorOutput();
            if (External)
            {
                // Removing earlier output first keeps a stale file from being read as this call's
                // result.
                DeleteOutputFile();
                SerializeInput(new CIxbedorInput(FanType, FanName, AirFlow, PressureDrop, AirDensity, MotorPowerCorrection, FirstTime, ChartFileName, ChartWidth, ChartHeight));
                CIxbedorRunner.StartProcess();
                if (CIxbedorRunner.Process == null) return null;
                if (CIxbedorRunner.Process.HasExited)
                {
                    CIxbedorRunner.Process = null;
                    return null;
                }
                int Count = 0;
                do
                {
                    Count += WaitTime;
                    Thread.Sleep(WaitTime);
                    // Output counts as ready only once the file exists and is non-empty; the extra
                    // sleep allows for a file still being written.
                    var FileInfo = new FileInfo(GetOutputFileName());
                    if (FileInfo.Exists && FileInfo.Length > 0)
                    {
                        Thread.Sleep(WaitTime);
                        DeSerializeOutput(ref Value);
                        DeleteOutputFile();
                        break;
                    }
                }
                while (Count < MaxWaitTime && (CIxbedorRunner.Process == null || !CIxbedorRunner.Process.HasExited));
                CIxbedorRunner.StopProcess();
            }
            else
            {
                if (FirstTime)
                {
                    PreviousModel = null;
                    PreviousType = null;
                    FanSelectionCount = 0;
                }
                // The model is the first space-separated word, e.g. 'SYQ 400 R' gives 'SYQ', and
                // Type is always empty, so without FirstTime new duty values for the same model
                // reuse the earlier selection.
                string[] SubString = FanName.Split(' ');
                string Model = SubString[0];
                string Type = "";
                if (FirstTime || (PreviousModel != Model) || (PreviousType != Type))
                {
                    PreviousModel = Model;
                    PreviousType = Type;
                    // The three zeros fill B, T and V, and the last argument flags whether a
                    // nonzero motor correction was given.
                    FanSelectionCount = FanSelectionEx2(Model, Type, AirFlow, PressureDrop, PressureType, AirDensityType, AirDensity, 0, 0, 0, MotorPowerCorrection, 0 != MotorPowerCorrection);
                }
                return CalculateFan(FanName, FanSelectionCount, AirFlow, PressureDrop, AirDensity, MotorPowerCorrection, ChartFileName, ChartWidth, ChartHeight);
            }
            return Value;
        }

        public static string ByteArrayToString(byte[,] Buffer, int Index)
        {
            // Otherwise the string runs to the first zero byte; a row with no zero byte yields an
            // empty string because Length stays 0.
            if (Buffer[Index, 0] == 0) return "";
            byte[] Bytes = new byte[Buffer.GetUpperBound(1) + 1];
            int Length = 0;
            for (int J = 0; J < Bytes.Length; J++)
            {
                Bytes[J] = Buffer[Index, J];
                if ((Length == 0) && (Bytes[J] == 0)) Length = J;
            }
            return Encoding.ASCII.GetString(Bytes, 0, Length);
        }

        public static string GetFanName(byte[,] NameData)
        {
            string Suffix = ByteArrayToString(NameData, 1);
            // Rows are joined as 0, 2, then 1 as an optional suffix: rows 'SYQ', 'R', '400' give
            // 'SYQ 400 R', the form callers pass as FanName.
            return ByteArrayToString(NameData, 0) + " " + ByteArrayToString(NameData, 2) + ((!string.IsNullOrEmpty(Suffix)) ? " " + Suffix : "");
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
            CIOHelper.CallFileAccessMethod(() => CIOHelper.DeleteFile(GetInputFileName(), false));
        }

        public static void DeleteOutputFile()
        {
            CIOHelper.CallFileAccessMethod(() => CIOHelper.DeleteFile(GetOutputFileName(), false));
        }

        public static void SerializeInput(CIxbedorInput Value)
        {
            CIOHelper.CallFileAccessMethod(delegate { CXmlSerializer.SerializeToFile(Value, GetInputFileName()); });
        }

        public static void SerializeOutput(CIxbedorOutput Value)
        {
            CIOHelper.CallFileAccessMethod(delegate { CXmlSerializer.SerializeToFile(Value, GetOutputFileName()); });
        }

        public static void DeSerializeInput(ref CIxbedorInput Value)
        {
            // A ref parameter cannot be captured by an anonymous method, so the value goes through
            // a local; the as cast leaves null for another type.
            var MethodValue = Value;
            CIOHelper.CallFileAccessMethod(delegate { MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue, GetInputFileName()) as CIxbedorInput; });
            Value = MethodValue;
        }

        public static void DeSerializeOutput(ref CIxbedorOutput Value)
        {
            var MethodValue = Value;
            CIOHelper.CallFileAccessMethod(delegate { MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue, GetOutputFileName()) as CIxbedorOutput; });
            Value = MethodValue;
        }

        public static void Calculate(CIxbedorInput Input, ref CIxbedorOutput Output)
        {
            try
            {
                // Always runs in-process; the exception is logged and rethrown so the caller still
                // sees it.
                Output = CalculateFan(false, Input.FanType, Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.MotorPowerCorrection, Input.FirstTime, Input.ChartFileName, Input.ChartWidth, Input.ChartHeight);
            }
            catch (Exception E)
            {
                CConsoleLogger.Log(E, null, true, true);
                throw;
            }
        }

        public static void Test()
        {
            // Every case passes FirstTime, so each call selects afresh; chart cases write to a
            // fixed file on drive C.
            for (int I = 0; I < 10; I++)
            {
                CalculateFan(false, CFanType.BackwardCurved, "SYQ 400 R", 10000, 300, 1.2, 30, true);
                CalculateFan(false, CFanType.BackwardCurved, "SYQ 400 R", 10000, 300, 1.2, 30, true, @"C:\IxbedorChart.bmp", 640, 480);
                CalculateFan(false, CFanType.Plenum, "SYW 500 R", 10000, 300, 1.2, 30, true);
                CalculateFan(false, CFanType.Plenum, "SYW 500 R", 10000, 300, 1.2, 30, true, @"C:\IxbedorChart.bmp", 640, 480);
                CalculateFan(false, CFanType.Plenum, "SYWA 500 R", 10000, 300, 1.2, 30, true);
                CalculateFan(false, CFanType.Plenum, "SYWA 500 R", 10000, 300, 1.2, 30, true, @"C:\IxbedorChart.bmp", 640, 480);
            }
            Console.WriteLine("Press <ENTER> to exit...");
            Console.ReadLine();
        }
    }
}
