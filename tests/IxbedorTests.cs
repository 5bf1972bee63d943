/*
 * Checks the fan rating both through its helper program and in process. The first argument chooses
 * the path; the external run must give the same data as the in-process one and leave no exchange
 * files. The tests also cover the chart file written with the rating, its signature and demo
 * watermark, names that give null, and a plenum variant that reuses its base fan's values.
 */
using System;
using System.Drawing;
using System.IO;
using Framework.IO;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class IxbedorTests
    {
        [Fact]
        public void RatesThroughTheProgramAsInProcess()
        {
            try
            {
                CHVACCalculatorCommon.SetIsDemo(true);
                string Chart = CIOHelper.GetTempFileName() + ".png";
                // Running through the program must match the in-process rating exactly, while the
                // demo flag puts a watermark in the centre of the chart.
                var Output = CIxbedorLibrary.CalculateFan(true, CFanType.BackwardCurved, "SYQ 400 R", 10000, 300, 1.2, 30, true, Chart, 320, 240);
                var Local = CIxbedorLibrary.CalculateFan(false, CFanType.BackwardCurved, "SYQ 400 R", 10000, 300, 1.2, 30, true);
                Assert.False(File.Exists(CIxbedorLibrary.GetInputFileName()));
                Assert.False(File.Exists(CIxbedorLibrary.GetOutputFileName()));
                Assert.Equal(Local.Data, Output.Data);
                using (var Image = (Bitmap)System.Drawing.Image.FromFile(Chart))
                {
                    Assert.Equal(new Size(320, 240), Image.Size);
                    Assert.InRange(Image.GetPixel(160, 120).G, 180, 200);
                }
                File.Delete(Chart);
            }
            finally { CHVACCalculatorCommon.SetIsDemo(false); }
        }

        [Fact]
        public void RatesTheDutyInProcess()
        {
            var Output = CIxbedorLibrary.CalculateFan(false, CFanType.BackwardCurved, "SYQ 400 R", 10000, 300, 1.2, 30, true);
            // The given duty comes back in the first two data entries.
            Assert.Equal(10000, Output.Data[0]);
            Assert.Equal(300, Output.Data[1]);
            Assert.InRange(Output.Data[7], 500, 2600);
            Assert.InRange(Output.Data[29], 1.0, 5.0);
            Assert.InRange(Output.Data[38], 40, 80);
            var Bigger = CIxbedorLibrary.CalculateFan(false, CFanType.BackwardCurved, "SYQ 500 R", 10000, 300, 1.2, 30, false);
            // At the same duty the larger fan gives a lower value in entry 7.
            Assert.True(Bigger.Data[7] < Output.Data[7]);
            // Both of these names give null instead of a result.
            Assert.Null(CIxbedorLibrary.CalculateFan(false, CFanType.BackwardCurved, "SYQ 401 R", 10000, 300, 1.2, 30, true));
            Assert.Null(CIxbedorLibrary.CalculateFan(false, CFanType.BackwardCurved, "SYQ 200 R", 10000, 300, 1.2, 30, true));
        }

        [Fact]
        public void WritesCropsAndSignsTheChart()
        {
            string Chart = CIOHelper.GetTempFileName() + ".png";
            Assert.NotNull(CIxbedorLibrary.CalculateFan(false, CFanType.BackwardCurved, "SYQ 400 R", 10000, 300, 1.2, 30, true, Chart, 400, 300));
            using (var Image = (Bitmap)System.Drawing.Image.FromFile(Chart))
            {
                Assert.Equal(new Size(400, 300), Image.Size);
                // The chart is cut to the requested size and signed in the lower right strip.
                Assert.True(DrawingTests.Changed(Image, new Rectangle(250, 280, 150, 20)));
            }
            File.Delete(Chart);
        }

        [Fact]
        public void PlenumVariantTakesTheBaseFansValues()
        {
            var Base = CIxbedorLibrary.CalculateFan(false, CFanType.Plenum, "SYW 500 R", 10000, 300, 1.2, 30, true);
            var Variant = CIxbedorLibrary.CalculateFan(false, CFanType.Plenum, "SYWA 500 R", 12000, 350, 1.2, 30, true);
            Assert.Equal(12000, Variant.Data[0]);
            // A different duty changes the values, but at the same duty the variant matches its
            // base fan at each listed entry.
            Assert.NotEqual(Base.Data[7], Variant.Data[7]);
            Variant = CIxbedorLibrary.CalculateFan(false, CFanType.Plenum, "SYWA 500 R", 10000, 300, 1.2, 30, true);
            foreach (int I in new[] { 7, 11, 18, 21, 28, 29, 38 }) Assert.Equal(Base.Data[I], Variant.Data[I]);
        }
    }
}
