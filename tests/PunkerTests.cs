/*
 * Rates Punker fans by name at airflow 20000 and static pressure 500. The library returns an
 * output object, or null when the fan is not found or there is no airflow. The tests check each
 * derived output against the others. GetChartPoints samples the fan curve for the same duty and
 * returns null for an unknown name.
 */
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class PunkerTests
    {
        [Fact]
        public void RatesTheNamedFanWithItsSoundAndSpeedLimit()
        {
            var Output = CPunkerLibrary.CalculateFan("Dprime 710 x 213-E", 20000, 500, 1.2, 0, true);
            Assert.Equal("Dprime 710 x 213-E", Output.out_LaufradBez.ToString());
            Assert.Equal(20000, Output.out_V);
            Assert.Equal(500, Output.out_dP_fa);
            Assert.True(Output.out_dP_tot > 500);
            Assert.InRange(Output.out_n, 300, 3000);
            // The maximum power carries a fixed 5 percent margin over the shaft power.
            Assert.Equal(Output.out_Pwe * 1.05, Output.out_PweMax, 9);
            Assert.Equal(2100, Output.MaxRpm);
            // Total efficiency is hourly airflow over 3600 times total pressure, divided by power
            // in watts, as a percent. For example, 20000 / 3600 = 5.56 and 5.56 × 540 = 3000,
            // which at 4 power gives 75.
            Assert.Equal(Output.out_V / 3600 * Output.out_dP_tot / (Output.out_Pwe * 1000) * 100, Output.out_Eta_tot, 6);
            Assert.True(Output.OutletLw > Output.Outlet1000 && Output.Outlet1000 > 0);
            var Next = CPunkerLibrary.CalculateFan("Dprime 800 x 240-E", 20000, 500, 1.2, 0, false);
            // The larger wheel meets the same duty at a lower speed.
            Assert.True(Next.out_n < Output.out_n);
            // An unknown name gives a speed limit of 0 instead of failing.
            Assert.Equal(0, CPunkerLibrary.GetMaxRpm("Unknown 100 x 10-E"));
        }

        [Fact]
        public void GivesNullForAFanNotFoundOrNoDuty()
        {
            Assert.Null(CPunkerLibrary.CalculateFan("Dclassic 225 x 63-E", 20000, 500, 1.2, 0, true));
            Assert.Null(CPunkerLibrary.CalculateFan("Dprime 710 x 213-E", 0, 500, 1.2, 0, true));
            Assert.Null(CPunkerLibrary.GetChartPoints("Dprime 9999 x 1-E", 20000, 500, 1.2, 0));
        }

        [Fact]
        public void ChartPointsFollowTheCurveRounded()
        {
            var Points = CPunkerLibrary.GetChartPoints("Dprime 710 x 213-E", 20000, 500, 1.2, 0);
            // Twenty points are expected, running from zero airflow to zero pressure. X rises and
            // Y never rises, and every Y is rounded to a whole number.
            Assert.Equal(20, Points.Length);
            Assert.Equal(0, Points[0].X);
            Assert.Equal(0, Points[19].Y);
            for (int I = 1; I < Points.Length; I++) Assert.True(Points[I].X > Points[I - 1].X && Points[I].Y <= Points[I - 1].Y);
            foreach (var Point in Points) Assert.Equal(System.Math.Round(Point.Y), Point.Y);
        }
    }
}
