/*
 * Produces fan performance charts in one of two ways. In this process, it dispatches on the
 * trademark to a vendor chart library; otherwise it runs a separate HVACCalculator.FanChart.exe
 * process, fed through an XML input file in the application base directory. The process path has a
 * fixed order: write the input file, run the process, delete the input file, then read and delete
 * the chart file the process wrote. The input file name is constant, so every process-based
 * request uses the same input path.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using Framework.IO;
using Framework.Utils;
using Framework.Serialization;
using System.Drawing;

namespace HVACCalculator.Common.Library
{
    public static class CFanChartLibrary
    {
        public const string InputFileName = "FanChartInput.xml";

        public static String GetInputFileName()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InputFileName);
        }

        public static void DeleteInputFile()
        {
            CIOHelper.CallFileAccessMethod(() =>
            {
                CIOHelper.DeleteFile(GetInputFileName());
            });
        }

        public static void SerializeInput(CFanChartInput Value)
        {
            CIOHelper.CallFileAccessMethod(() =>
            {
                CXmlSerializer.SerializeToFile(Value, GetInputFileName());
            });
        }

        /// <summary>
        /// A lambda cannot capture a ref parameter, so Value is copied to a local, updated inside
        /// the file-access call and copied back. The result is cast with as, so file content that
        /// is not a CFanChartInput yields null.
        /// </summary>
        public static void DeSerializeInput(ref CFanChartInput Value)
        {
            var MethodValue = Value;
            CIOHelper.CallFileAccessMethod(() =>
            {
                MethodValue = CXmlSerializer.DeSerializeFromFile(MethodValue, GetInputFileName()) as CFanChartInput;
            });
            Value = MethodValue;
        }

        /// <summary>
        /// Nicotra and SolerPalau return an image that is saved here as PNG to Input.FileName and
        /// then disposed; a null image writes nothing. Comefri and Sanmu receive the file name and
        /// write the file themselves. Any other trademark does nothing.
        /// </summary>
        public static void DrawChart(CFanChartInput Input)
        {
            if (Input.Trademark == CFanTrademark.Nicotra)
            {
                using (Image Image = CNicotraLibrary.DrawChart(Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.MotorPowerCorrection, Input.Width, Input.Height))
                {
                    if (Image != null)
                    {
                        Image.Save(Input.FileName, ImageFormat.Png);
                    }
                }
            }
            else if (Input.Trademark == CFanTrademark.Comefri)
            {
                CComefriLibrary.DrawChart(Input.Database, Input.FanName, Input.AirFlow, Input.Rpm, Input.PressureDrop, Input.Temperature, Input.AirDensity, Input.Altitude, Input.FileName, Input.Width, Input.Height);
            }
            else if (Input.Trademark == CFanTrademark.SolerPalau)
            {
                using (Image Image = CSolerPalauLibrary.DrawChart(Input.FanType, Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.Temperature, Input.MotorPowerCorrection, Input.Width, Input.Height))
                {
                    if (Image != null)
                    {
                        Image.Save(Input.FileName, ImageFormat.Png);
                    }
                }
            }
            else if (Input.Trademark == CFanTrademark.Sanmu)
            {
                CSanmuLibrary.DrawChart(Input.MotorStatus, Input.FanName, Input.AirFlow, Input.PressureDrop, Input.AirDensity, Input.Temperature, Input.MotorPowerCorrection, Input.FileName, Input.Width, Input.Height);
            }
        }

        /// <summary>
        /// Returns null when the executable is missing, when ReturnFile is false, or when no chart
        /// file appears at Input.FileName.
        /// </summary>
        public static Byte[] DrawChartByProcess(CFanChartInput Input, Boolean ReturnFile = true)
        {
            var ApplicationFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.FanChart.exe");
            if (!File.Exists(ApplicationFileName)) return null;

            SerializeInput(Input);
            CUtils.StartProcess(ApplicationFileName, CHVACCalculatorCommon.GetIsDemoParameter(), true, 10000);
            // The input file is removed as soon as the process call returns, whether or not a
            // chart was written.
            DeleteInputFile();
            if (ReturnFile && File.Exists(Input.FileName))
            {
                // The chart bytes are read into memory before the file is deleted, so the file on
                // disk is consumed by this call.
                var Result = File.ReadAllBytes(Input.FileName);
                CIOHelper.DeleteFile(Input.FileName);
                return Result;
            }

            return null;
        }
    }
}
