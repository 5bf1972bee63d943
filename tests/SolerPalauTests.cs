/*
 * Selects and rates Soler & Palau fans from a library that keeps its loaded fans in static state.
 * Clear and then Initialize reload the list before the selection test. Fans can be found by short
 * description or by the corrected full description. A rating of an unknown name, or of a duty out
 * of range, gives null. Drawing renders into a static chart object whose pane the test reads after
 * the bitmap is disposed.
 */
using System.Drawing;
using System.Linq;
using HVACCalculator.Common.Library;
using Paramet.Cheetah2.SolerPalauOEM;
using Xunit;

namespace HVACCalculator.Tests
{
    public class SolerPalauTests
    {
        [Fact]
        public void SelectsAndRatesFansByDescriptionAndFullDescription()
        {
            CSolerPalauLibrary.Clear();
            CSolerPalauLibrary.Initialize();
            Assert.Contains(CSolerPalauLibrary.Fans, Fan => Fan.Description == "CBP-15/11");
            var Fans = CSolerPalauLibrary.CalculateFans(CFanType.BackwardCurved, 5000, 300, 1.2, 20, 10);
            // Only the fans that meet the duty are returned, in the order of this list.
            Assert.Equal(new[] { "BDB-400", "BDB-500", "BSB-630", "BSB-800" }, Fans.Select(Fan => Fan.Description).ToArray());
            var Fan1 = CSolerPalauLibrary.CalculateFan(CFanType.BackwardCurved, "BDB-400", 5000, 300, 1.2, 20, 10, true, false, false);
            Assert.Equal(5000, Fan1.SelectionVolume);
            Assert.Equal(300, Fan1.SelectionStaticPressure);
            // The duty speed has to stay below the fan's maximum speed and at or below the active
            // motor's rated speed.
            Assert.True(Fan1.SelectionTotalPressure > 300 && Fan1.SelectionSpeed < Fan1.MaximumSpeed && Fan1.SelectionSpeed <= Fan1.Motors.ActiveMotor.RatedSpeed);
            // CorrectFanName gives a longer name than the short description, and a non-first-time
            // rating by that name returns the same cached fan object.
            string FullName = CSolerPalauLibrary.CorrectFanName(Fan1.FullDescription);
            Assert.NotEqual("BDB-400", FullName);
            Assert.Same(CSolerPalauLibrary.Fans.First(Fan => Fan.Description == "BDB-400"), CSolerPalauLibrary.CalculateFan(CFanType.BackwardCurved, FullName, 5000, 300, 1.2, 20, 10, false, false, false));
            Assert.Null(CSolerPalauLibrary.CalculateFan(CFanType.BackwardCurved, "BDB-999", 5000, 300, 1.2, 20, 10, false, false, false));
            // An airflow of 500000 is outside the fan's range, so the rating gives null.
            Assert.Null(CSolerPalauLibrary.CalculateFan(CFanType.BackwardCurved, "BDB-400", 500000, 300, 1.2, 20, 10, true, false, false));
        }

        [Fact]
        public void FillsTheResultWithCombinedMotorData()
        {
            var Result = new CCalculateFanResult();
            Assert.True(CSolerPalauLibrary.CalculateFan(CMotorStatus.Combined, CFanType.Plenum, "BPHV-500", 10000, 500, 1.2, 20, 10, true, false, false, ref Result));
            Assert.Equal(3, Result.Phase);
            Assert.Equal(400, Result.Voltage);
            Assert.Equal(230, Result.Voltage2);
            Assert.Equal(50, Result.Frequency);
            Assert.True(Result.MotorRealRpm > 0 && Result.MotorRpm == (int)Result.CalculationOutput.FanRPM);
            // The required motor power keeps at least a 10 percent margin over the shaft power.
            Assert.True(Result.CalculationOutput.SmallestRequiredMotorPower >= Result.CalculationOutput.ShaftPower * 1.1);
            Assert.True(Result.CalculationOutput.SoundPowerLevelOutletSide > Result.CalculationOutput.SoundPowerLevelInletSide);
            var Separate = new CCalculateFanResult();
            Assert.True(CSolerPalauLibrary.CalculateFan(CMotorStatus.Separate, CFanType.Plenum, "BPHM-450", 5000, 300, 1.2, 20, 10, true, false, false, ref Separate));
            // With separate motor status the electrical data is not filled, so the phase stays 0.
            Assert.Equal(0, Separate.Phase);
        }

        [Fact]
        public void ListsFansWithFrameTypeAndDimensions()
        {
            var Infos = CSolerPalauLibrary.GetFanInfos();
            var Twin = Infos.First(Info => Info.FanName.StartsWith("BSB-630"));
            Assert.Equal(CFanFrameType.TwinFrame, Twin.FrameType);
            // The twin-frame BSB-630 reports its frame width of 1008 beside its 630 diameter.
            Assert.Equal(1008, Twin.Width);
            Assert.Equal(630, Twin.Diameter);
            Assert.Equal(CFanFrameType.TriFrame, Infos.First(Info => Info.FanName.StartsWith("BSB-800")).FrameType);
            var Plenum = Infos.First(Info => Info.FanType == CFanType.Plenum);
            // A plenum fan has no outlet, so its outlet width is 0.
            Assert.Equal(0, Plenum.OutletWidth);
            Assert.True(Infos.First(Info => Info.FanName.StartsWith("BDB-400")).OutletWidth > 0);
            // Every listed fan name is unique.
            Assert.Equal(Infos.Length, Infos.Select(Info => Info.FanName).Distinct().Count());
        }

        [Fact]
        public void ChartsDirectDriveOnAFixedStaticScaleAndKeepsThePaneForAnUnknownFan()
        {
            using (var Image = (Bitmap)CSolerPalauLibrary.DrawChart(CFanType.BackwardCurved, "BDB-400", 5000, 300, 1.2, 20, 10, 400, 300))
            {
                Assert.Equal(new Size(400, 300), Image.Size);
                // The chart is expected to draw into the lower right strip of the 400 by 300
                // image.
                Assert.True(DrawingTests.Changed(Image, new Rectangle(250, 280, 150, 20)));
            }
            // The static chart keeps the pane from the last drawing, so it can be inspected after
            // the bitmap is disposed.
            var Pane = CSolerPalauLibrary.Chart.Chart.GraphPane;
            Assert.StartsWith("Static", Pane.YAxis.Title.Text);
            // The X scale is set by the library instead of auto-scaled.
            Assert.False(Pane.XAxis.Scale.MaxAuto);
            CSolerPalauLibrary.DrawChart(CFanType.BackwardCurved, "BDB-999", 5000, 300, 1.2, 20, 10, 400, 300).Dispose();
            // An unknown fan still yields an image to dispose, but the pane keeps the previous
            // fan's title.
            Assert.Equal("BDB-400", Pane.Title.Text);
        }
    }
}
