/*
 * Checks the rotor and coil calculations through their public entry points. A helper builds one
 * fixed winter and summer duty for the rotor calculation, and the tests compare series, models and
 * coil inputs by the outputs and return codes they produce. The rotor checks rely on equal supply
 * and return flows, so the heat one stream loses can be set against the heat the other gains.
 */
using System;
using HVAC.Common.Library;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class DRIAndDBMTests
    {
        /// <summary>
        /// Every call uses the same duty and changes only series, model and flow, so two results
        /// differ only through those; CalculateRotor fills the output object in place rather than
        /// returning one.
        /// </summary>
        private static CDRIRotorOutput Rotor(byte Serie, int Model, double Flow = 5000)
        {
            var Input = new CDRIRotorInput { DRISerie = Serie, DRIinputModel = Model, DRIinputSupplyAir = Flow, DRIinputReturnAir = Flow, DRIinputOAW_DBT = -5, DRIinputOAW_RH = 80, DRIinputRaW_DBT = 22, DRIinputRaW_RH = 40, DRIinputOAS_DBT = 32, DRIinputOAS_RH = 50, DRIinputRaS_DBT = 26, DRIinputRaS_RH = 50 };
            var Output = new CDRIRotorOutput();
            CDRILibrary.CalculateRotor(Input, Output);
            return Output;
        }

        [Fact]
        public void SorptionRotorChoosesItsModelAndRecoversHeatAndMoisture()
        {
            // Model 0 leaves the size to the calculation, which here settles on the 1100 rotor
            // with supply velocity at most 3.5.
            var Output = Rotor(0, 0);
            Assert.Equal("F2_1100", Output.DRIOutECOFRESHModel);
            Assert.True(Output.DRIoutSaVelocity <= 3.5);
            Assert.InRange(Output.DRIoutSaW_DBT, -5, 22);
            Assert.InRange(Output.DRIoutEaW_DBT, -5, 22);
            Assert.True(Output.DRIoutSaS_DBT < 32);
            // For the sorption rotor, moisture recovery lies between 80% and 100% of total
            // recovery.
            Assert.InRange(Output.DRIoutHumEffectiveness, 0.8f * Output.DRIoutTotalEffectiveness, Output.DRIoutTotalEffectiveness);
            Assert.True(Output.DRIoutEnergyRecoverWinterCondensation_KW > 0);
            Assert.True(Output.DRIoutERWithWheelTotalWinter_KW > Output.DRIoutERWithWheelTotalSummer_KW);
            Assert.True(Output.DRIoutPDActualSupplyW > 0 && Output.DRIoutPDActualExhaustS > 0);
            Assert.True(Output.DRIoutCassetteWidth > 1100);
        }

        [Fact]
        public void CondensationSeriesAndAGivenModel()
        {
            var Sorption = Rotor(0, 0);
            var Condensation = Rotor(1, 0);
            Assert.Equal("S_1100", Condensation.DRIOutECOFRESHModel);
            // Changing only the series to 1 drops humidity effectiveness below a third of the
            // sorption rotor's.
            Assert.True(Condensation.DRIoutHumEffectiveness < Sorption.DRIoutHumEffectiveness / 3);
            Assert.True(Condensation.DRIoutEnergyRecoverSummerCondensation_KW < Sorption.DRIoutEnergyRecoverSummerCondensation_KW);
            // A non-zero model fixes the size: model 8 gives the larger 1900 rotor, so air moves
            // more slowly and more is recovered.
            var Given = Rotor(1, 8);
            Assert.Equal("S_1900", Given.DRIOutECOFRESHModel);
            Assert.True(Given.DRIoutSaVelocity < Condensation.DRIoutSaVelocity);
            Assert.True(Given.DRIoutTotalEffectiveness > Condensation.DRIoutTotalEffectiveness);
            // The exhaust is cooled below its dew point: the surplus condenses, and what it loses the supply gains (equal flows).
            Func<double, double, double> Enthalpy = (T, RH) => { double X = CPsychrometricHelper.CalculateSpecificHumidityByRelativeHumidity(101325, T, RH); return 1.006 * T + X * (2501 + 1.86 * T); };
            Assert.Equal(100, Condensation.DRIoutEaW_RH, 6);
            // The enthalpy helper gives kJ per kg of dry air; at 22 °C and 40% the moisture is
            // about 0.0066 kg/kg, giving roughly 39, and the two sides must agree within 1.
            Assert.Equal(Enthalpy(22, 40) - Enthalpy(Condensation.DRIoutEaW_DBT, Condensation.DRIoutEaW_RH), Enthalpy(Condensation.DRIoutSaW_DBT, Condensation.DRIoutSaW_RH) - Enthalpy(-5, 80), 1);
        }

        [Fact]
        public void DBMCoilReturnsTheComponentsCodeAndFillsTheOutput()
        {
            // Ten values go in, the coil description echoes four of them (4, 1500, 1000 and 2.5),
            // and 0 is the success code.
            var Input = new double[] { 10000, 30, 50, 7, 12, 1500, 1000, 4, 2.5, 10 };
            var Output = new CDBMOutput();
            Assert.Equal(0, CDBMLibrary.Calculate(ref Input, ref Output));
            Assert.InRange(Output.AirOutTemperature, 7, 30);
            Assert.InRange(Output.Capacity, 20, 120);
            Assert.Equal(Output.Capacity, Output.vRis[0]);
            Assert.Equal("4R 1500x1000 FP2.5", Output.CoilDesc);
            Assert.Equal(100, Output.AirOutHumidity, 6);
            // Too few values give code 1, while a full set with the fifth value equal to the
            // fourth, or the second value lowered from 30 to 3, gives code 2.
            Input = new double[] { 10000, 30, 50 };
            Assert.Equal(1, CDBMLibrary.Calculate(ref Input, ref Output));
            Input = new double[] { 10000, 30, 50, 7, 7, 1500, 1000, 4, 2.5, 10 };
            Assert.Equal(2, CDBMLibrary.Calculate(ref Input, ref Output));
            Input = new double[] { 10000, 3, 50, 7, 12, 1500, 1000, 4, 2.5, 10 };
            Assert.Equal(2, CDBMLibrary.Calculate(ref Input, ref Output));
        }
    }
}
