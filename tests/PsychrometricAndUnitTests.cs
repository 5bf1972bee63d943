/*
 * Checks the psychrometric helper at one air state and the unit converter on known conversions.
 * Psychrometric results are compared within InRange windows. Conversions use Assert.Equal with a
 * digit precision, so tiny floating-point errors pass. The air state is 101325 Pa at 25 dry bulb
 * and 18 wet bulb, and each derived value is checked against it. The wet bulb is then recovered
 * from both the relative humidity and the specific humidity as a round trip.
 */
using System;
using Framework.Misc.UnitConverter;
using HVAC.Common.Library;
using Xunit;

namespace HVACCalculator.Tests
{
    public class PsychrometricTests
    {
        [Fact]
        public void AirAt25DryAnd18WetBulb()
        {
            double SpecificHumidity;
            // The specific humidity comes back through the out parameter and is reused below to
            // recover the wet bulb a second way.
            double RelativeHumidity = CPsychrometricHelper.CalculateRelativeHumidity(101325, 25, 18, out SpecificHumidity);
            Assert.InRange(RelativeHumidity, 49.5, 51.5);
            Assert.InRange(SpecificHumidity, 0.0098, 0.0103);
            Assert.InRange(CPsychrometricHelper.CalculateAirDensity(101325, 25, RelativeHumidity), 1.17, 1.18);
            Assert.InRange(CPsychrometricHelper.CalculateEnthalpy(101325, 25, 18), 50, 51.5);
            Assert.InRange(CPsychrometricHelper.CalculateWetThermometer(101325, 25, RelativeHumidity), 17.8, 18.2);
            // The path through specific humidity lands slightly lower, so its window of 17.6 to 18
            // sits under the one for the relative-humidity path.
            Assert.InRange(CPsychrometricHelper.CalculateWetThermometerBySpecificHumidity(101325, 25, SpecificHumidity), 17.6, 18);
        }

        [Fact]
        public void CorrectionsClampToPhysicalRange()
        {
            // Relative humidity is clamped into 0.01 to 100: 120 becomes 100, and 0 becomes 0.01
            // rather than zero.
            Assert.Equal(100, CPsychrometricHelper.CorrectRelativeHumidity(120));
            Assert.Equal(0.01, CPsychrometricHelper.CorrectRelativeHumidity(0));
            Assert.Equal(40, CPsychrometricHelper.CorrectRelativeHumidity(40));
            // A wet bulb above the dry bulb, here 30 against 25, is clamped to the dry bulb; 18 is
            // kept.
            Assert.Equal(25, CPsychrometricHelper.CorrectWetThermometer(25, 30));
            Assert.Equal(18, CPsychrometricHelper.CorrectWetThermometer(25, 18));
        }

        [Fact]
        public void PressureFallsWithAltitude()
        {
            Assert.InRange(CPsychrometricHelper.CalculateAtmospherePressure(0), 101000, 101400);
            // Pressure drops by about a tenth between 0 and 1000, from about 101325 to about
            // 89900.
            Assert.InRange(CPsychrometricHelper.CalculateAtmospherePressure(1000), 89500, 90300);
        }
    }

    public class UnitConverterTests
    {
        [Fact]
        public void ConvertsBetweenUnits()
        {
            // The third argument of Assert.Equal on doubles is the number of decimal places
            // compared.
            Assert.Equal(3.28084, CUnitConverter.MeterToFeet(1), 5);
            Assert.Equal(293.15, CUnitConverter.CelciusToKelvin(20), 10);
            // ReverseConvert undoes the conversion: 293.15 in Kelvin maps back to 20 in degrees
            // Celsius.
            Assert.Equal(20, CUnitConverter.ReverseConvert(293.15, CUnitConverter.Degree_Celcius, CUnitConverter.Kelvin), 10);
            Assert.Equal(68, CUnitConverter.Convert(20, "°C", "°F"), 10);
            Assert.Equal(1.5, CUnitConverter.PascalToKilopascal(1500), 10);
            Assert.Equal(1000, CUnitConverter.Convert(1, CUnitConverter.Kilogram_Meter, CUnitConverter.Gram_Meter), 10);
            // Per-length units convert through their length part: 1 kg per metre is 0.01 kg per
            // centimetre.
            Assert.Equal(0.01, CUnitConverter.Convert(1, "kg/m", "kg/cm"), 10);
            Assert.Equal(3600, CUnitConverter.Convert(1, "Hour", "Second"), 10);
            Assert.Equal(2, CUnitConverter.Convert(120, "Second", "Minute"), 10);
            // The text rounds 3.28084 to two decimals and appends the unit's short name.
            Assert.Equal("3.28 ft", CUnitConverter.GetValueText(CUnitConverter.MeterToFeet(1), CUnitConverter.Feet));
        }

        [Fact]
        public void FindsUnitsByNameOrShortNameAndKind()
        {
            CUnitType? Type = null;
            // The lookup by short name ignores case, so "kpa" finds Kilopascal, and the ref
            // argument receives the unit's kind.
            Assert.Same(CUnitConverter.Kilopascal, CUnitConverter.GetUnitInfo("kpa", ref Type));
            Assert.Equal(CUnitType.Pressure, Type);
            Assert.Same(CUnitConverter.Kelvin, CUnitConverter.GetUnitInfo(CUnitType.Temperature, "Kelvin"));
            Assert.Null(CUnitConverter.GetUnitInfo("parsec"));
        }

        [Fact]
        public void WithoutBaseValueConvertsDifferences()
        {
            // The flag converts a difference, which drops the offset: 10 × 1.8 = 18, while the
            // absolute value is 10 × 1.8 + 32 = 50.
            Assert.Equal(18, CUnitConverter.Convert(10, CUnitConverter.Degree_Fahrenheit, true), 10);
            Assert.Equal(50, CUnitConverter.Convert(10, CUnitConverter.Degree_Fahrenheit), 10);
        }

        [Fact]
        public void FormatsZeroNaNAndDigits()
        {
            // Decimal places shrink as the magnitude grows: 12.345 gets 2, 150.25 gets 1, 1500.5
            // gets 0, and 0.123456 gets 4. Zero and NaN get 0.
            Assert.Equal(0, CUnitConverter.GetFloatingDigitCount(0));
            Assert.Equal(0, CUnitConverter.GetFloatingDigitCount(double.NaN));
            Assert.Equal(2, CUnitConverter.GetFloatingDigitCount(12.345));
            Assert.Equal(1, CUnitConverter.GetFloatingDigitCount(150.25));
            Assert.Equal(0, CUnitConverter.GetFloatingDigitCount(1500.5));
            Assert.Equal(4, CUnitConverter.GetFloatingDigitCount(0.123456));
            // With a unit, the format is a composite string with a placeholder and the short name;
            // with a null unit and no parentheses, it is the bare numeric format.
            Assert.Equal("{0:n1} K", CUnitConverter.GetValueFormat(293.15, CUnitConverter.Kelvin));
            Assert.Equal("n2", CUnitConverter.GetValueFormat(1.25, (CUnitInfo)null, WithParentheses: false));
            Assert.Equal("0", CUnitConverter.GetValueText(0));
        }
    }
}
