/*
 * Rates Sanmu fans by name, and searches the duty to fill the shared not-defined list with prices.
 * CalculateFan has two forms. One returns a fan object, or null when the name is unknown or the
 * fan cannot reach the duty. The other fills a CCalculateFanResult by ref with motor data. The
 * search test clears the not-defined list before and after because the list is shared static
 * state.
 */
using System.IO;
using Framework.IO;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class SanmuTests
    {
        [Fact]
        public void RatesAFanByName()
        {
            // The duty is airflow 5000 and static pressure 500 at density 1.2; the trailing 1 is
            // passed through unchanged in each rating here.
            var Fan = CSanmuLibrary.CalculateFan("ECF(K)8D355-PLHDAL0", 5000, 500, 1.2, 0, true, true, false, false, 1);
            Assert.Equal(5000, Fan.TechParas.AirFlow);
            Assert.Equal(500, Fan.TechParas.StPressure);
            Assert.True(Fan.TechParas.Speed < 2100 && Fan.TechParas.TotalPressure > 500);
            Assert.InRange(Fan.TechParas.Eff_S, 20, 80);
            // The total efficiency includes the dynamic part, so it must be at least the static
            // efficiency.
            Assert.InRange(Fan.TechParas.Eff_T, Fan.TechParas.Eff_S, 100);
            Assert.Equal(355, Fan.ExtendInfo.BaseInfo.ProductSize);
            var Dense = CSanmuLibrary.CalculateFan("ECF(K)8D355-PLHDAL0", 5000, 500, 1.3, 0, true, true, false, false, 1);
            // At the same static pressure, denser air at 1.3 is expected to need a lower speed.
            Assert.True(Dense.TechParas.Speed < Fan.TechParas.Speed);
            Assert.Null(CSanmuLibrary.CalculateFan("ECF(K)9X999-UNKNOWN", 5000, 500, 1.2, 0, true, true, false, false, 1));
            // A known but small fan that cannot reach the duty gives null, and is also left out of
            // the not-defined list below.
            Assert.Null(CSanmuLibrary.CalculateFan("ECF(K)4E192-PLHDAL0", 5000, 500, 1.2, 0, true, true, false, false, 1));
        }

        [Fact]
        public void SearchesTheDutyAndListsNewFansWithTheirPrices()
        {
            CFanCommon.ClearNotDefinedFans();
            var Result = new CCalculateFanResult();
            // The final 7 is a currency id; every listed fan carries it with its price, and a fan
            // with no price gets 0.
            Assert.True(CSanmuLibrary.CalculateFan(CMotorStatus.Combined, "ECF(K)8D355-PLHDAL0", 5000, 500, 1.2, 20, 0, false, true, true, false, 7, ref Result));
            Assert.Equal(645, CFanCommon.NotDefinedFans[CFanTrademark.Sanmu, "ECF(K)8D355-PLHDAL0"].Price);
            Assert.Equal(7, CFanCommon.NotDefinedFans[CFanTrademark.Sanmu, "ECF(K)8D355-PLHDAL0"].CurrencyID);
            Assert.Equal(0, CFanCommon.NotDefinedFans[CFanTrademark.Sanmu, "ECF(K)8D355-PLHDAJ0"].Price);
            Assert.Equal(CMotorType.AC, CFanCommon.NotDefinedFans[CFanTrademark.Sanmu, "ACF(K)6D450-PLHDAL1"].MotorType);
            Assert.Null(CFanCommon.NotDefinedFans[CFanTrademark.Sanmu, "ECF(K)4E192-PLHDAL0"]);
            Assert.Equal(3, Result.Phase);
            Assert.Equal(400, Result.Voltage);
            Assert.Equal(230, Result.Voltage2);
            Assert.Equal(5000, Result.CalculationOutput.AirFlow);
            // MotorRpm is the fan speed truncated to an integer.
            Assert.Equal((int)Result.CalculationOutput.FanRPM, Result.MotorRpm);
            Assert.True(Result.CalculationOutput.SoundPowerLevelOutletSide > Result.CalculationOutput.SoundPowerLevelInletSide);
            Result = new CCalculateFanResult();
            Assert.True(CSanmuLibrary.CalculateFan(CMotorStatus.Combined, "ECF(K)6E250-PLHDAL1", 1000, 300, 1.2, 20, 0, true, true, false, false, 7, ref Result));
            Assert.Equal(1, Result.Phase);
            // A single-phase fan reports no second voltage, while the three-phase fan above
            // reports 230 beside 400.
            Assert.Equal(0, Result.Voltage2);
            CFanCommon.ClearNotDefinedFans();
        }

        [Fact]
        public void ChartOfAnUnknownFanGivesFalse()
        {
            string FileName = CIOHelper.GetTempFileName() + ".png";
            Assert.False(CSanmuLibrary.DrawChart(CMotorStatus.Combined, "Unknown", 6000, 400, 1.2, 20, 0, FileName, 500, 350));
            // A failed drawing leaves no image file behind.
            Assert.False(File.Exists(FileName));
        }
    }
}
