/*
 * Drives the fan chart through its separate program and checks the PNG bytes that come back. The
 * helper passes one fixed size and air state, then confirms that neither the chart file nor the
 * program's input file is left behind. The tests cover three trademarks, the demo watermark, and
 * the null results for an unsupported trademark or a missing program.
 */
using System;
using System.Drawing;
using System.IO;
using Framework.IO;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class FanChartTests
    {
        /// <summary>
        /// The chart comes back as bytes, so the temporary files can be gone by the time this
        /// returns; both existence checks depend on that.
        /// </summary>
        private static byte[] Draw(CFanTrademark Trademark, CFanType FanType, string FanName, double AirFlow, double PressureDrop)
        {
            var Input = new CFanChartInput { Trademark = Trademark, FanType = FanType, FanName = FanName, AirFlow = AirFlow, PressureDrop = PressureDrop, AirDensity = 1.2, Temperature = 20, MotorPowerCorrection = 10, FileName = CIOHelper.GetTempFileName() + ".png", Width = 320, Height = 240 };
            byte[] Result = CFanChartLibrary.DrawChartByProcess(Input);
            Assert.False(File.Exists(Input.FileName));
            Assert.False(File.Exists(CFanChartLibrary.GetInputFileName()));
            return Result;
        }

        private static Bitmap Image(byte[] Data)
        {
            return new Bitmap(new MemoryStream(Data));
        }

        [Theory]
        [InlineData(CFanTrademark.Nicotra, CFanType.BackwardCurved, "RDH 400 K", 5000, 500)]
        [InlineData(CFanTrademark.Comefri, CFanType.Plenum, "NPL1000CL1", 30000, 500)]
        [InlineData(CFanTrademark.SolerPalau, CFanType.BackwardCurved, "BDB-400", 5000, 300)]
        public void DrawsTheTrademarksChartThroughTheProgram(CFanTrademark Trademark, CFanType FanType, string FanName, double AirFlow, double PressureDrop)
        {
            using (var Chart = Image(Draw(Trademark, FanType, FanName, AirFlow, PressureDrop)))
            {
                Assert.Equal(new Size(320, 240), Chart.Size);
                // The signature has to put non-white pixels in a 120 by 15 strip at the lower
                // right of the 320 by 240 image.
                Assert.True(DrawingTests.Changed(Chart, new Rectangle(200, 225, 120, 15)));
            }
        }

        [Fact]
        public void DemoChartCarriesTheWatermark()
        {
            try
            {
                // The demo flag is process-wide, so the finally block resets it for the other
                // tests.
                CHVACCalculatorCommon.SetIsDemo(true);
                using (var Chart = Image(Draw(CFanTrademark.Nicotra, CFanType.BackwardCurved, "RDH 400 K", 5000, 500)))
                    Assert.InRange(Chart.GetPixel(160, 100).G, 150, 200);
            }
            finally { CHVACCalculatorCommon.SetIsDemo(false); }
        }

        [Fact]
        public void GivesNullForOtherTrademarksOrWithoutTheProgram()
        {
            // An unsupported trademark gives null.
            Assert.Null(Draw(CFanTrademark.Punker, CFanType.BackwardCurved, "Dprime 710 x 213-E", 20000, 500));
            string Program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HVACCalculator.FanChart.exe");
            // Renaming the program makes it unavailable; moving it back in finally keeps it for
            // the remaining tests even when the assertion fails.
            File.Move(Program, Program + ".away");
            try { Assert.Null(Draw(CFanTrademark.Nicotra, CFanType.BackwardCurved, "RDH 400 K", 5000, 500)); }
            finally { File.Move(Program + ".away", Program); }
        }
    }
}
