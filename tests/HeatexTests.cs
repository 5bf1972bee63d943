/*
 * Checks the plate and rotor calculations of the heat-exchanger library. The plate call is given
 * volume flow and relative humidity; it converts its input in place to mass flow and specific
 * humidity before computing outlet states, and the test checks those against an energy balance.
 * The rotor call is flagged to take mass flow directly. Its wheel types are compared for moisture
 * recovery and checked against a table of suitable well heights.
 */
using System.Text;
using HVAC.Common.Library;
using HVACCalculator.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class HeatexTests
    {
        [Fact]
        public void PlateCalculationConvertsVolumeFlowAndHumidity()
        {
            var Input = new CHeatexPlateInput { WarmAirMassFlowIn = 3000, WarmAirTemperatureIn = 22, WarmAirMoistureIn = 40, ColdAirMassFlowIn = 2500, ColdAirTemperatureIn = -5, ColdAirMoistureIn = 80, InletAirPressure = 101325, ExchangerSize = 600 };
            var Output = new CHeatexPlateOutput();
            // The last argument false makes the call read the input as volume flow in m³/h and
            // relative humidity, and it rewrites Input with the converted values.
            CHeatexLibrary.GET_CALCULATION_WithMassFlow(1, 1, ref Input, "key", 1, 1, ref Output, false);
            double Density = CPsychrometricHelper.CalculateAirDensity(101325, 22, 40);
            // With air at about 1.19 kg/m³, 3000 m³/h becomes about 0.99 kg/s.
            Assert.Equal(3000 * Density / 3600, Input.WarmAirMassFlowIn, 6);
            // Relative humidity becomes specific humidity by way of the wet-bulb temperature.
            Assert.Equal(CPsychrometricHelper.CalculateSpecificHumidity(101325, 22, CPsychrometricHelper.CalculateWetThermometer(101325, 22, 40)), Input.WarmAirMoistureIn, 9);
            Assert.InRange(Input.ColdAirMoistureIn, 0.001, 0.003);
            Assert.Equal(0, Output.ErrorCode);
            Assert.InRange(Output.WarmAirTemperatureOut, -5, 22);
            Assert.InRange(Output.ColdAirTemperatureOut, -5, 22);
            // There is more warm air than cold, and the warm side also gives up latent heat, so
            // the cold stream warms by more degrees than the warm stream cools.
            Assert.True(Output.ColdAirTemperatureOut - -5 > 22 - Output.WarmAirTemperatureOut);
            Assert.InRange(Output.TemperatureEfficiencyCold, 40, 95);
            Assert.True(Output.TemperatureEfficiencyWarm < Output.TemperatureEfficiencyCold);
            // The exhaust is cooled below its dew point: it leaves saturated, and the latent heat keeps the balance.
            Assert.Equal(CPsychrometricHelper.CalculateSpecificHumidityByRelativeHumidity(101325, Output.WarmAirTemperatureOut, 100), Output.WarmAirMoistureOut, 4);
            System.Func<double, double, double> Enthalpy = (T, X) => 1.006 * T + X * (2501 + 1.86 * T);
            // Mass flow in kg/s times enthalpy change in kJ/kg gives kW on each side, and the two
            // must agree within 1.
            Assert.Equal(Input.ColdAirMassFlowIn * (Enthalpy(Output.ColdAirTemperatureOut, Output.ColdAirMoistureOut) - Enthalpy(-5, Input.ColdAirMoistureIn)),
                Input.WarmAirMassFlowIn * (Enthalpy(22, Input.WarmAirMoistureIn) - Enthalpy(Output.WarmAirTemperatureOut, Output.WarmAirMoistureOut)), 1);
            Assert.True(Output.WarmAirPressureDrop > Output.ColdAirPressureDrop);
        }

        [Fact]
        public void MassFlowInputPassesThrough()
        {
            var Input = new CHeatexRotorInput { WarmAirMassFlowIn = 1.2, WarmAirTemperatureIn = 22, WarmAirMoistureIn = 0.008, ColdAirMassFlowIn = 1.2, ColdAirTemperatureIn = -5, ColdAirMoistureIn = 0.002, InletAirPressure = 101325, OuterDiameter = 1500, RotorDepth = 200, WheelType = (double)CHeatexRotorWheelType.EN };
            var Output = new CHeatexRotorOutput();
            byte S1 = 1, S2 = 1;
            // With true, mass flow and specific humidity are taken as given, so neither Input nor
            // the echoed output value is converted.
            CHeatexLibrary.GET_WHEELCALC_WithMassFlow(ref S1, ref S2, ref Input, "key", 1, 1, ref Output, true);
            Assert.Equal(1.2, Input.WarmAirMassFlowIn);
            Assert.Equal(0.002, Input.ColdAirMoistureIn);
            Assert.Equal(1.2, Output.WarmAirMassFlowIn);
            Assert.InRange(Output.TemperatureEfficiencyWarm, 60, 95);
            // The outlet moistures are set against 2 and 8 while the inputs were 0.002 and 0.008,
            // so they read in grams per kilogram; the cold air gains moisture and the warm air
            // loses it.
            Assert.True(Output.ColdAirMoistureOut > 2 && Output.WarmAirMoistureOut < 8);
            double Sorption = Output.HumidityEfficiencyCold;
            Input.WheelType = (double)CHeatexRotorWheelType.N;
            CHeatexLibrary.GET_WHEELCALC_WithMassFlow(ref S1, ref S2, ref Input, "key", 1, 1, ref Output, true);
            // Under the same conditions, the N wheel recovers less than half the moisture the EN
            // wheel does.
            Assert.True(Output.HumidityEfficiencyCold < Sorption / 2);
            Input.OuterDiameter = 0;
            CHeatexLibrary.GET_WHEELCALC_WithMassFlow(ref S1, ref S2, ref Input, "key", 1, 1, ref Output, true);
            // A zero outer diameter gives error code 1 in the output.
            Assert.Equal(1, Output.ErrorCode);
        }

        [Theory]
        [InlineData(CHeatexRotorWheelType.H, "1.5 1.7 2.0 2.5")]
        [InlineData(CHeatexRotorWheelType.N, "1.5 1.7 2.0")]
        [InlineData(CHeatexRotorWheelType.O, "1.4 1.6 1.8 2.0 2.2 2.5")]
        [InlineData(CHeatexRotorWheelType.EN, "1.4 1.6 1.8 2.0")]
        [InlineData(CHeatexRotorWheelType.W, "")]
        public void WellHeightFollowsTheTable(CHeatexRotorWheelType WheelType, string Suitable)
        {
            var Heights = new[] { CHeatexRotorWellHeight.HRWH1_4, CHeatexRotorWellHeight.HRWH1_5, CHeatexRotorWellHeight.HRWH1_6, CHeatexRotorWellHeight.HRWH1_7, CHeatexRotorWellHeight.HRWH1_8, CHeatexRotorWellHeight.HRWH2_0, CHeatexRotorWellHeight.HRWH2_2, CHeatexRotorWellHeight.HRWH2_5 };
            var Found = new StringBuilder();
            // Heights must list the enum values in the same order as RotorWellHeights, because the
            // index into one picks the printed value from the other.
            for (int I = 0; I < Heights.Length; I++)
                if (CHeatexLibrary.IsWellHeightSuitable(WheelType, Heights[I])) Found.Append(Found.Length > 0 ? " " : "").Append(CHeatexLibrary.RotorWellHeights[I].ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(Suitable, Found.ToString());
            // The All value is refused for each of these wheel types.
            Assert.False(CHeatexLibrary.IsWellHeightSuitable(WheelType, CHeatexRotorWellHeight.All));
        }
    }
}
