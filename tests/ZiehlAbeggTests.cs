/*
 * Checks the Ziehl-Abegg library's rating, its nominal-value lookup and its chart. CalculateFan
 * fills arrays of nominal and duty values by ref and returns false for an unknown fan or an
 * unreachable duty. Retrieve_Nominal_Values fills a caller-supplied array of 40 values and writes
 * any failure into a StringBuilder instead of throwing. CreateFanInfo builds a fan description
 * from those values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class ZiehlAbeggTests
    {
        [Fact]
        public void RatesAKnownFanWithItsNominalAndDutyValues()
        {
            double[] Nominal = null, Duty = null;
            Assert.True(CZiehlAbeggLibrary.CalculateFan("ZiehlAbegg GR40C-4DN 400/Z01", 5000, 300, 1.2, 20, ref Nominal, ref Duty));
            // The arrays are positional: index 1 of the nominal values carries the size 400, and
            // indices 0 and 1 of the duty echo the requested airflow and pressure.
            Assert.Equal(400, Nominal[1]);
            Assert.Equal(5000, Duty[0]);
            Assert.Equal(300, Duty[1]);
            Assert.True(Duty[3] < Nominal[2]);
            Assert.False(CZiehlAbeggLibrary.CalculateFan("ZiehlAbegg GR41C-4DN 410/Z01", 5000, 300, 1.2, 20, ref Nominal, ref Duty));
            // A small fan cannot reach an airflow of 50000, so the rating fails.
            Assert.False(CZiehlAbeggLibrary.CalculateFan("ZiehlAbegg GR25C-4DN 250/Z01", 50000, 300, 1.2, 20, ref Nominal, ref Duty));
        }

        [Fact]
        public void FanInfoComesFromNominalValues()
        {
            var Values = new double[40];
            var Error = new StringBuilder(100);
            CZiehlAbeggLibrary.Retrieve_Nominal_Values("500/Z01", new StringBuilder(200), Values, Error);
            // On success the error buffer stays empty.
            Assert.Equal("", Error.ToString());
            var Info = CZiehlAbeggLibrary.CreateFanInfo(new KeyValuePair<string, string>("500/Z01", "GR50C-4DN"), Values, CMotorStatus.Combined, true);
            // The fan name joins the pair's value and key as type, space, part number.
            Assert.Equal("GR50C-4DN 500/Z01", Info.FanName);
            Assert.Equal(500, Info.Diameter);
            Assert.Equal(Values[10], Info.Weight);
            Assert.Equal(800, Info.Width);
            Assert.Equal(450, Info.Length);
            Assert.True(Info.SparkProof);
            CZiehlAbeggLibrary.Retrieve_Nominal_Values("501/Z01", new StringBuilder(200), Values, Error);
            // An unknown part number is reported in the error buffer rather than by an exception.
            Assert.StartsWith("Unknown part number", Error.ToString());
        }

        [Fact]
        public void DrawsNoChartForAnUnknownFan()
        {
            Assert.Null(CZiehlAbeggLibrary.DrawChart("ZiehlAbegg GR41C-4DN 410/Z01", 5000, 300, 1.2, 20));
        }
    }
}
