// Example: the library's psychrometric and unit-conversion helpers in use.
using System;
using Framework.Misc.UnitConverter;
using HVAC.Common.Library;

namespace HVACCalculator.Example
{
    internal static class Program
    {
        private static void Main()
        {
            // 101325 Pa is standard sea-level pressure; the temperatures are in °C, as the output
            // text shows.
            const double Pressure = 101325, DryBulb = 25, WetBulb = 18;
            double SpecificHumidity;
            double RelativeHumidity = CPsychrometricHelper.CalculateRelativeHumidity(Pressure, DryBulb, WetBulb, out SpecificHumidity);
            // Density takes the relative humidity computed on the line above, so these two calls
            // must stay in this order.
            double Density = CPsychrometricHelper.CalculateAirDensity(Pressure, DryBulb, RelativeHumidity);
            Console.WriteLine("Air at {0} Pa, {1} °C dry bulb, {2} °C wet bulb:", Pressure, DryBulb, WetBulb);
            Console.WriteLine("  relative humidity {0:0.0} %, specific humidity {1:0.0000} kg/kg, density {2:0.000} kg/m³", RelativeHumidity, SpecificHumidity, Density);
            Console.WriteLine("  enthalpy {0:0.00} kJ/kg", CPsychrometricHelper.CalculateEnthalpy(Pressure, DryBulb, WetBulb));
            // Each value is converted first and then formatted with the unit it was converted to,
            // so the number and the unit text agree.
            Console.WriteLine("1 m = {0}", CUnitConverter.GetValueText(CUnitConverter.MeterToFeet(1), CUnitConverter.Feet));
            Console.WriteLine("20 °C = {0}", CUnitConverter.GetValueText(CUnitConverter.CelciusToKelvin(20), CUnitConverter.Kelvin));
        }
    }
}
