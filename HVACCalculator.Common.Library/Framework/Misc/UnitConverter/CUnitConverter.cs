/*
 * Converts numbers between units of one physical quantity and formats them for display. Each unit
 * is a CUnitInfo whose Factor and BaseValue are measured against the one unit of its group with
 * factor 1. Convert maps a value from that reference unit into a unit as BaseValue + Factor *
 * Value, and ReverseConvert undoes it. Unit-to-unit conversion passes through the reference unit:
 * first out of the source unit, then into the target. The formatting helpers choose a decimal
 * count from the value's size and build a composite format string that can carry a unit's short
 * name.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Framework.Misc.UnitConverter
{
	/// <summary>
	/// All members are static. The unit fields below are created once, when the type is first used,
	/// and every caller shares them.
	/// </summary>
	public static class CUnitConverter
	{
		#region Core Functions

		/// <summary>
		/// Maps a value given in the group's reference unit into the unit described by BaseValue
		/// and Factor. Example: 2 with BaseValue 0 and Factor 1000 gives 2000, as for metres to
		/// millimetres.
		/// </summary>
		public static double Convert(double Value, double BaseValue, double Factor)
		{
			return BaseValue + Factor * Value;
		}

		/// <summary>
		/// Inverse of the Convert above. It subtracts the offset first and then divides by the
		/// scale, so ReverseConvert(Convert(v, b, f), b, f) gives back v up to rounding. Factor
		/// must not be 0: double division then yields infinity or NaN and does not throw.
		/// </summary>
		public static double ReverseConvert(double Value, double BaseValue, double Factor)
		{
			return (Value - BaseValue) / Factor;
		}

		/// <summary>
		/// WithoutBaseValue drops the offset and keeps only the scale, which suits differences
		/// rather than readings. With BaseValue 32 and Factor 1.8, a value of 10 becomes 18 instead
		/// of 50.
		/// </summary>
		public static double Convert(double Value, CUnitInfo Unit, bool WithoutBaseValue = false)
		{
			return Convert(Value, (WithoutBaseValue ? 0 : Unit.BaseValue), Unit.Factor);
		}

		/// <summary>
		/// Looks the unit up by long or short name across all groups. An unknown name makes
		/// GetUnitInfo return null, and reading BaseValue from that null then throws
		/// NullReferenceException.
		/// </summary>
		public static double Convert(double Value, string Unit, bool WithoutBaseValue = false)
		{
			return Convert(Value, GetUnitInfo(Unit), WithoutBaseValue);
		}

		/// <summary>
		/// Takes Value back to the group's reference unit and then maps it out into ActiveUnit.
		/// Example: 1500 from Millimeter to Meter becomes 1500 / 1000 = 1.5, then 0 + 1 * 1.5 =
		/// 1.5. Both units must come from the same group, because each factor is measured against
		/// its own group's reference unit and nothing here compares groups.
		/// </summary>
		public static double Convert(double Value, CUnitInfo BaseUnit, CUnitInfo ActiveUnit, bool WithoutBaseValue = false)
		{
			return Convert(ReverseConvert(Value, BaseUnit, WithoutBaseValue), ActiveUnit, WithoutBaseValue);
		}

		/// <summary>
		/// Resolves each name across all groups before delegating. An unknown name for either unit
		/// ends in the same NullReferenceException as the single-name overload.
		/// </summary>
		public static double Convert(double Value, string BaseUnit, string ActiveUnit, bool WithoutBaseValue = false)
		{
			return Convert(Value, GetUnitInfo(BaseUnit), GetUnitInfo(ActiveUnit), WithoutBaseValue);
		}

		/// <summary>
		/// Unit-object form of the reverse mapping. WithoutBaseValue ignores the offset exactly as
		/// in the matching Convert overload.
		/// </summary>
		public static double ReverseConvert(double Value, CUnitInfo Unit, bool WithoutBaseValue = false)
		{
			return ReverseConvert(Value, (WithoutBaseValue ? 0 : Unit.BaseValue), Unit.Factor);
		}

		/// <summary>
		/// Resolves the name first. An unknown name fails the same way as in the Convert overload
		/// that takes a name.
		/// </summary>
		public static double ReverseConvert(double Value, string Unit, bool WithoutBaseValue = false)
		{
			return ReverseConvert(Value, GetUnitInfo(Unit), WithoutBaseValue);
		}

		/// <summary>
		/// Runs the two steps in the opposite order to the matching Convert: Value is first mapped
		/// into BaseUnit and then taken back out through ActiveUnit. Example: 1 with Meter and
		/// Millimeter gives Convert(1, Meter) = 1, then 1 / 1000 = 0.001. For units without an
		/// offset the result equals Value * BaseUnit.Factor / ActiveUnit.Factor.
		/// </summary>
		public static double ReverseConvert(double Value, CUnitInfo BaseUnit, CUnitInfo ActiveUnit, bool WithoutBaseValue = false)
		{
			return ReverseConvert(Convert(Value, BaseUnit, WithoutBaseValue), ActiveUnit, WithoutBaseValue);
		}

		/// <summary>
		/// Resolves both names through the cross-group lookup before delegating.
		/// </summary>
		public static double ReverseConvert(double Value, string BaseUnit, string ActiveUnit, bool WithoutBaseValue = false)
		{
			return ReverseConvert(Value, GetUnitInfo(BaseUnit), GetUnitInfo(ActiveUnit), WithoutBaseValue);
		}

		/// <summary>
		/// Linear search of one group, ignoring letter case under the invariant culture. The first
		/// match in array order is returned, so of two entries whose names differ only in case,
		/// only the earlier one can be found. Null means no entry matched.
		/// </summary>
		public static CUnitInfo GetUnitInfo(CUnitInfo[] Units, string Name)
		{
			foreach (var unit in Units)
			{
				// Checks both Name and ShortName, so "Meter" and "m" both find the same entry.
				// Whole strings are compared, so a short name matches only when it is given in
				// full.
				if (string.Equals(unit.Name, Name, StringComparison.InvariantCultureIgnoreCase) || string.Equals(unit.ShortName, Name, StringComparison.InvariantCultureIgnoreCase))
					return unit;
			}
			return null;
		}

		/// <summary>
		/// Casts the enum to an index into Units, so the numeric values of CUnitType must follow
		/// the order of the groups in Units. A value outside that range throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static CUnitInfo GetUnitInfo(CUnitType UnitType, string Name)
		{
			return GetUnitInfo(Units[(int)UnitType], Name);
		}

		/// <summary>
		/// Searches every group in the order of Units and returns the first unit whose name
		/// matches. On success UnitType is set to that group's index, cast to CUnitType. When
		/// nothing matches, the method returns null and UnitType keeps whatever value the caller
		/// passed in.
		/// </summary>
		public static CUnitInfo GetUnitInfo(string Name, ref CUnitType? UnitType)
		{
			CUnitInfo result = null;
			// Counts groups in step with the foreach, since the foreach gives no index of its own.
			int type = 0;
			foreach (var units in Units)
			{
				// The assignment inside the condition keeps the match in result, so after the
				// break it is ready to return.
				if ((result = GetUnitInfo(units, Name)) != null)
				{
					// The nth group in Units becomes CUnitType value n, the same mapping the
					// enum-taking overload relies on.
					UnitType = (CUnitType)type;
					break;
				}
				++type;
			}
			return result;
		}

		/// <summary>
		/// For callers that need only the unit. The group that was found is discarded.
		/// </summary>
		public static CUnitInfo GetUnitInfo(string Name)
		{
			CUnitType? unitType = null;
			// A local is needed only because the parameter is passed by ref. Its value is not read
			// afterwards.
			return GetUnitInfo(Name, ref unitType);
		}

		#endregion

		#region Specific Functions

		/// <summary>
		/// Example: 2 m becomes 2 * 3.280839895013123, about 6.5617 ft.
		/// </summary>
		public static double MeterToFeet(double Value)
		{
			return Convert(Value, Meter, Feet);
		}

		/// <summary>
		/// Example: 25 mm is first reduced to 0.025 m and then multiplied by 100, giving 2.5 cm.
		/// </summary>
		public static double MillimeterToCentimeter(double Value)
		{
			return Convert(Value, Millimeter, Centimeter);
		}

		public static double MillimeterToMeter(double Value)
		{
			return Convert(Value, Millimeter, Meter);
		}

		/// <summary>
		/// Example: 2,500,000 mm² divided by 1,000,000 gives 2.5 m².
		/// </summary>
		public static double Millimeter_SquareToMeter_Square(double Value)
		{
			return Convert(Value, Millimeter_Square, Meter_Square);
		}

		public static double Meter_SquareToMillimeter_Square(double Value)
		{
			return Convert(Value, Meter_Square, Millimeter_Square);
		}

		/// <summary>
		/// If Kelvin holds BaseValue 273.15 and Factor 1, then 25 °C stays 25 in the reference unit
		/// and becomes 273.15 + 1 * 25 = 298.15 K.
		/// </summary>
		public static double CelciusToKelvin(double Value)
		{
			return Convert(Value, Degree_Celcius, Kelvin);
		}

		/// <summary>
		/// Example: 101325 Pa is already in the reference unit and becomes 101325 * 0.001 = 101.325
		/// kPa.
		/// </summary>
		public static double PascalToKilopascal(double Value)
		{
			return Convert(Value, Pascal, Kilopascal);
		}

		/// <summary>
		/// Example: 0.005 kg/g is divided by 0.001 to give 5 in the reference unit, and the kg/kg
		/// factor of 1 leaves it at 5.
		/// </summary>
		public static double Kilogram_GramToKilogram_Kilogram(double Value)
		{
			return Convert(Value, Kilogram_Gram, Kilogram_Kilogram);
		}

		public static double Kilogram_KilogramToKilogram_Gram(double Value)
		{
			return Convert(Value, Kilogram_Kilogram, Kilogram_Gram);
		}

		/// <summary>
		/// Example: 2500 J/kg becomes 2500 * 0.001 = 2.5 kJ/kg.
		/// </summary>
		public static double Joule_KilogramToKilojoule_Kilogram(double Value)
		{
			return Convert(Value, Joule_Kilogram, Kilojoule_Kilogram);
		}

		/// <summary>
		/// Passes through watts, the power group's reference. Example: 3600 kJ/h divided by 3.6
		/// gives 1000 W, and 1000 * 0.001 gives 1 kW.
		/// </summary>
		public static double Kilojoule_HourToKilowatt(double Value)
		{
			return Convert(Value, Kilojoule_Hour, Kilowatt);
		}

		/// <summary>
		/// Example: 7200 kg/h divided by 3600 gives 2 kg/s.
		/// </summary>
		public static double Kilogram_HourToKilogram_Second(double Value)
		{
			return Convert(Value, Kilogram_Hour, Kilogram_Second);
		}

		/// <summary>
		/// Example: 7200 m³/h divided by 3600 gives 2 m³/s.
		/// </summary>
		public static double Meter_Cube_HourToMeter_Cube_Second(double Value)
		{
			return Convert(Value, Meter_Cube_Hour, Meter_Cube_Second);
		}

		/// <summary>
		/// Example: 7200 s times Hour's factor of about 0.00027778 gives 2 h. HourToSecond divides
		/// by the same factor, so the two round-trip up to floating-point error.
		/// </summary>
		public static double SecondToHour(double Value)
		{
			return Convert(Value, Second, Hour);
		}

		public static double HourToSecond(double Value)
		{
			return Convert(Value, Hour, Second);
		}
		#endregion

		#region Common Units

		/// <summary>
		/// Each factor is how many of that unit make one of its group's reference unit, the entry
		/// with factor 1. For example, Convert(1, Millimeter) returns 1000, the millimetres in one
		/// metre.
		/// </summary>
		public static readonly CUnitInfo Meter = new CUnitInfo("Meter", "m", 1);
		public static readonly CUnitInfo Decimeter = new CUnitInfo("Decimeter", "dm", 10);
		public static readonly CUnitInfo Centimeter = new CUnitInfo("Centimeter", "cm", 100);
		public static readonly CUnitInfo Millimeter = new CUnitInfo("Millimeter", "mm", 1000);
		public static readonly CUnitInfo Inch = new CUnitInfo("Inch", "in", 39.37007874015748d);
		public static readonly CUnitInfo Feet = new CUnitInfo("Feet", "ft", 3.280839895013123d);
		/// <summary>
		/// Units larger than the reference get factors below 1: 1 m is about 0.000621 mi.
		/// </summary>
		public static readonly CUnitInfo Mile = new CUnitInfo("Mile", "mi", 0.0006213710d);
		public static readonly CUnitInfo Degree = new CUnitInfo("Degree", "°", 1);
		public static readonly CUnitInfo Angle_Minute = new CUnitInfo("Arcminute", "'", 60);
		public static readonly CUnitInfo Angle_Second = new CUnitInfo("Arcsecond", "\"", 3600);
		public static readonly CUnitInfo Radian = new CUnitInfo("Radian", "rad", 0.0174532930);

		public static readonly CUnitInfo Meter_Square = new CUnitInfo("Meter²", "m²", 1);
		public static readonly CUnitInfo Decimeter_Square = new CUnitInfo("Decimeter²", "dm²", 100);
		public static readonly CUnitInfo Centimeter_Square = new CUnitInfo("Centimeter²", "cm²", 10000);
		public static readonly CUnitInfo Millimeter_Square = new CUnitInfo("Millimeter²", "mm²", 1000000);
		public static readonly CUnitInfo Yard_Square = new CUnitInfo("Yard²", "yd²", 1.195990046d);
		public static readonly CUnitInfo Foot_Square = new CUnitInfo("Foot²", "ft²", 10.763910417d);

		/// <summary>
		/// Liter has the same factor as Decimeter³, 1000 per cubic metre, so converting between the
		/// two leaves the value unchanged.
		/// </summary>
		public static readonly CUnitInfo Meter_Cube = new CUnitInfo("Meter³", "m³", 1);
		public static readonly CUnitInfo Decimeter_Cube = new CUnitInfo("Decimeter³", "dm³", 1000);
		public static readonly CUnitInfo Centimeter_Cube = new CUnitInfo("Centimeter³", "cm³, cc", 1000000);
		public static readonly CUnitInfo Millimeter_Cube = new CUnitInfo("Millimeter³", "mm³", 1000000000);
		public static readonly CUnitInfo Liter = new CUnitInfo("Liter", "L", 1000);

		/// <summary>
		/// Time is measured against the second, so every longer unit has a factor below 1. Minute,
		/// for instance, is 1/60.
		/// </summary>
		public static readonly CUnitInfo Second = new CUnitInfo("Second", "s", 1);
		public static readonly CUnitInfo Millisecond = new CUnitInfo("Millisecond", "ms", 1000);
		public static readonly CUnitInfo Minute = new CUnitInfo("Minute", "min", 0.016666666666666666d);
		public static readonly CUnitInfo Hour = new CUnitInfo("Hour", "h", 0.0002777777777777778d);
		public static readonly CUnitInfo Day = new CUnitInfo("Day", "d", 0.0000115740740740740741d);
		public static readonly CUnitInfo Week = new CUnitInfo("Week", "wk", 1.6534391534391535e-06d);
		public static readonly CUnitInfo Month = new CUnitInfo("Month", "mo", 3.8580246913580245e-07d);
		public static readonly CUnitInfo Year = new CUnitInfo("Year", "yr", 0.00000003170979198376458660504009d);

		public static readonly CUnitInfo Meter_Second = new CUnitInfo("Meter/Second", "m/s", 1);
		public static readonly CUnitInfo Meter_Minute = new CUnitInfo("Meter/Minute", "m/min", 60);
		public static readonly CUnitInfo Meter_Hour = new CUnitInfo("Meter/Hour", "m/h", 3600);
		public static readonly CUnitInfo Centimeter_Second = new CUnitInfo("Centimeter/Second", "cm/s", 100);
		public static readonly CUnitInfo Centimeter_Minute = new CUnitInfo("Centimeter/Minute", "cm/min", 6000);
		public static readonly CUnitInfo Centimeter_Hour = new CUnitInfo("Centimeter/Hour", "cm/h", 360000);
		public static readonly CUnitInfo Millimeter_Second = new CUnitInfo("Millimeter/Second", "mm/s", 1000);
		public static readonly CUnitInfo Millimeter_Minute = new CUnitInfo("Millimeter/Minute", "mm/min", 60000);
		public static readonly CUnitInfo Millimeter_Hour = new CUnitInfo("Millimeter/Hour", "mm/h", 3600000);
		public static readonly CUnitInfo Foot_Second = new CUnitInfo("Foot/Second", "ft/s", 3.280839895d);
		public static readonly CUnitInfo Foot_Minute = new CUnitInfo("Foot/Minute", "ft/min", 196.850393701d);
		public static readonly CUnitInfo Foot_Hour = new CUnitInfo("Foot/Hour", "ft/h", 11811.023622047d);
		public static readonly CUnitInfo Yard_Second = new CUnitInfo("Yard/Second", "yd/s", 1.093613298d);
		public static readonly CUnitInfo Yard_Minute = new CUnitInfo("Yard/Minute", "yd/min", 65.6167979d);
		public static readonly CUnitInfo Yard_Hour = new CUnitInfo("Yard/Hour", "yd/h", 3937.007874016d);

		public static readonly CUnitInfo Meter_Second_Square = new CUnitInfo("Meter/Second²", "m/s²", 1);
		public static readonly CUnitInfo Decimeter_Second_Square = new CUnitInfo("Decimeter/Second²", "dm/s²", 10);
		public static readonly CUnitInfo Centimeter_Second_Square = new CUnitInfo("Centimeter/Second²", "cm/s²", 100);
		public static readonly CUnitInfo Millimeter_Second_Square = new CUnitInfo("Millimeter/Second²", "mm/s²", 1000);
		public static readonly CUnitInfo Yard_Second_Square = new CUnitInfo("Yard/Second²", "yd/s²", 1.093613298);
		public static readonly CUnitInfo Foot_Second_Square = new CUnitInfo("Foot/Second²", "ft/s²", 3.280839895d);
		public static readonly CUnitInfo Inch_Second_Square = new CUnitInfo("Inch/Second²", "in/s²", 39.37007874);

		/// <summary>
		/// Mass is measured against the kilogram, so Gram is 1000 and Pound about 2.2 per kilogram.
		/// </summary>
		public static readonly CUnitInfo Kilogram = new CUnitInfo("Kilogram", "kg", 1);
		public static readonly CUnitInfo Gram = new CUnitInfo("Gram", "g", 1000);
		public static readonly CUnitInfo Deciram = new CUnitInfo("Deciram", "dg", 10000);
		public static readonly CUnitInfo Centigram = new CUnitInfo("Centigram", "cg", 100000);
		public static readonly CUnitInfo Milligram = new CUnitInfo("Milligram", "mg", 1000000);
		public static readonly CUnitInfo Microgram = new CUnitInfo("Microgram", "µg", 1000000000);
		public static readonly CUnitInfo Pound = new CUnitInfo("Pound", "lb", 2.204622622d);
		public static readonly CUnitInfo Ounce = new CUnitInfo("Ounce", "oz", 35.273961950d);
		public static readonly CUnitInfo Carat = new CUnitInfo("Carat", "car", 5000);

		public static readonly CUnitInfo Kilogram_Meter_Cube = new CUnitInfo("Kilogram/Meter³", "kg/m³", 1);
		public static readonly CUnitInfo Kilogram_Centimeter_Cube = new CUnitInfo("Kilogram/Centimeter³", "kg/cm³", 0.000001);
		public static readonly CUnitInfo Gram_Meter_Cube = new CUnitInfo("Gram/Meter³", "g/m³", 1000);
		public static readonly CUnitInfo Gram_Centimeter_Cube = new CUnitInfo("Gram/Centimeter³", "g/cm³", 0.001);
		public static readonly CUnitInfo Gram_Millimeter_Cube = new CUnitInfo("Gram/Millimeter³", "g/mm³", 0.000001);
		public static readonly CUnitInfo Milligram_Meter_Cube = new CUnitInfo("Milligram/Meter³", "mg/m³", 1000000);
		public static readonly CUnitInfo Milligram_Centimeter_Cube = new CUnitInfo("Milligram/Centimeter³", "mg/cm³", 1);
		public static readonly CUnitInfo Milligram_Millimeter_Cube = new CUnitInfo("Milligram/Millimeter³", "mg/mm³", 0.001);

		public static readonly CUnitInfo Meter_Cube_Kilogram = new CUnitInfo("Meter³/Kilogram", "m³/kg", 1);
		public static readonly CUnitInfo Centimeter_Cube_Kilogram = new CUnitInfo("Centimeter³/Kilogram", "cm³/kg", 1000000);
		public static readonly CUnitInfo Liter_Kilogram = new CUnitInfo("Liter/Kilogram", "L/kg", 1000);
		public static readonly CUnitInfo Liter_Gram = new CUnitInfo("Liter/Gram", "L/g", 1);
		public static readonly CUnitInfo Gram_Kilogram = new CUnitInfo("Gram/Kilogram", "g/kg", 1000);
		public static readonly CUnitInfo Kilogram_Kilogram = new CUnitInfo("Kilogram/Kilogram", "kg/kg", 1);
		public static readonly CUnitInfo Kilogram_Gram = new CUnitInfo("Kilogram/Gram", "kg/g", 0.001);
		public static readonly CUnitInfo Foot_Cube_Kilogram = new CUnitInfo("Foot³/Kilogram", "ft³/kg", 35.314666720d);
		public static readonly CUnitInfo Foot_Cube_Pound = new CUnitInfo("Foot³/Pound", "ft³/lb", 16.01846353d);
		public static readonly CUnitInfo Gallon_US_Pound = new CUnitInfo("Gallon (US)/Pound", "gal (US)/lb", 119.826435935d);
		public static readonly CUnitInfo Gallon_UK_Pound = new CUnitInfo("Gallon (UK)/Pound", "gal (UK)/lb", 99.776373650d);

		public static readonly CUnitInfo Watt_Meter_Cube_Second = new CUnitInfo("Watt/(Meter³/Second)", "W/(m³/s)", 1);
		public static readonly CUnitInfo Watt_Liter_Second = new CUnitInfo("Watt/(Liter/Second)", "W/(l/s)", 0.001);
		public static readonly CUnitInfo Kilowatt_Meter_Cube_Second = new CUnitInfo("Kilowatt/(Meter³/Second)", "kW/(m³/s)", 0.001);

		public static readonly CUnitInfo Newton = new CUnitInfo("Newton", "N", 1);
		public static readonly CUnitInfo Decinewton = new CUnitInfo("Decinewton", "dN", 10);
		public static readonly CUnitInfo Centinewton = new CUnitInfo("Centinewton", "cN", 100);
		public static readonly CUnitInfo Millinewton = new CUnitInfo("Millinewton", "mN", 1000);
		public static readonly CUnitInfo Micronewton = new CUnitInfo("Micronewton", "µN", 1000000);

		public static readonly CUnitInfo Pascal = new CUnitInfo("Pascal", "Pa", 1);
		/// <summary>
		/// Prefixed units above the reference have factors below 1: 1 Pa is 0.001 kPa and 0.00001
		/// bar.
		/// </summary>
		public static readonly CUnitInfo Kilopascal = new CUnitInfo("Kilopascal", "kPa", 0.001);
		public static readonly CUnitInfo Hektopascal = new CUnitInfo("Hektopascal", "hPa", 0.01);
		public static readonly CUnitInfo Dekapascal = new CUnitInfo("Dekapascal", "daPa", 0.1);
		public static readonly CUnitInfo Decipascal = new CUnitInfo("Decipascal", "dPa", 10);
		public static readonly CUnitInfo Centipascal = new CUnitInfo("Centipascal", "cPa", 100);
		public static readonly CUnitInfo Millipascal = new CUnitInfo("Millipascal", "mPa", 1000);
		public static readonly CUnitInfo Micropascal = new CUnitInfo("Micropascal", "µPa", 1000000);
		public static readonly CUnitInfo Bar = new CUnitInfo("Bar", "bar", 0.00001);
		public static readonly CUnitInfo Pounds_Per_Square_Inch = new CUnitInfo("Pounds per square inch", "Psi", 0.00014503773800d);
		public static readonly CUnitInfo Centimeter_Mercury_0_C = new CUnitInfo("Centimeter Mercury (0°C)", "cmHg", 0.000750064d);
		public static readonly CUnitInfo Millimeter_Mercury_0_C = new CUnitInfo("Millimeter Mercury (0°C)", "mmHg", 0.007500638d);
		public static readonly CUnitInfo Inch_Mercury_32_F = new CUnitInfo("Inch Mercury (32°F)", "inHg", 0.000295301d);
		public static readonly CUnitInfo Inch_Mercury_60_F = new CUnitInfo("Inch Mercury (60°F)", "inHg (60°F)", 0.000296134d);
		public static readonly CUnitInfo Millimeter_Water_4_C = new CUnitInfo("Millimeter Water (4°C)", "mmAq", 0.10197442889221d);
		public static readonly CUnitInfo Inch_Water_4_C = new CUnitInfo("Inch Water (4°C)", "inAq", 0.0040146307866177d);
		public static readonly CUnitInfo Meter_Water_4_C = new CUnitInfo("Meter Water (4°C)", "mAq", 0.00010197442889221d);
		public static readonly CUnitInfo Standard_Atmosphere = new CUnitInfo("Standard Atmosphere", "atm", 0.0000098692326671601d);

		public static readonly CUnitInfo Kilogram_Meter_Square = new CUnitInfo("Kilogram Meter²", "kg*m²", 1);
		public static readonly CUnitInfo Kilogram_Centimeter_Square = new CUnitInfo("Kilogram Centimeter²", "kg*cm²", 10000);
		public static readonly CUnitInfo Kilogram_Millimeter_Square = new CUnitInfo("Kilogram Millimeter²", "kg*mm²", 1000000);
		public static readonly CUnitInfo Gram_Centimeter_Square = new CUnitInfo("Gram Centimeter²", "g*cm²", 10000000);
		public static readonly CUnitInfo Gram_Millimeter_Square = new CUnitInfo("Gram Millimeter²", "g*mm²", 1000000000);

		public static readonly CUnitInfo Joule = new CUnitInfo("Joule", "J", 1);
		public static readonly CUnitInfo Kilojoule = new CUnitInfo("Kilojoule", "kJ", 0.001);
		public static readonly CUnitInfo Millijoule = new CUnitInfo("Millijoule", "mJ", 1000);
		public static readonly CUnitInfo Microjoule = new CUnitInfo("Microjoule", "µJ", 1000000);
		public static readonly CUnitInfo Kilowatt_Hour = new CUnitInfo("Kilowatt-Hour", "kW*h", 0.000000278d);
		public static readonly CUnitInfo Kilowatt_Second = new CUnitInfo("Kilowatt-Second", "kW*s", 0.001);
		public static readonly CUnitInfo Watt_Hour = new CUnitInfo("Watt-Hour", "W*h", 0.000277778d);
		public static readonly CUnitInfo Watt_Second = new CUnitInfo("Watt-Second", "W*S", 1);
		public static readonly CUnitInfo Newton_Meter = new CUnitInfo("Newton Meter", "N*m", 1);
		public static readonly CUnitInfo Horsepower_Hour = new CUnitInfo("Horsepower Hour", "hp*h", 0.000000373d);
		public static readonly CUnitInfo Kilocalorie = new CUnitInfo("Kilocalorie", "kcal", 0.000238846d);
		public static readonly CUnitInfo Calorie = new CUnitInfo("Calorie", "cal", 0.238845897d);
		public static readonly CUnitInfo Btu = new CUnitInfo("Btu", "btu", 0.000947817d);

		public static readonly CUnitInfo Joule_Kilogram = new CUnitInfo("Joule/Kilogram", "J/kg", 1);
		public static readonly CUnitInfo Kilojoule_Kilogram = new CUnitInfo("Kilojoule/Kilogram", "kJ/kg", 0.001);
		public static readonly CUnitInfo Calorie_Gram = new CUnitInfo("Calorie/Gram", "cal/g", 0.000238846d);
		public static readonly CUnitInfo Btu_Pound = new CUnitInfo("Btu/Pound", "Btu/lb", 0.000429923d);
		public static readonly CUnitInfo Kilogram_Joule = new CUnitInfo("Kilogram/Joule", "kg/J", 0.999999102);
		public static readonly CUnitInfo Kilogram_Kilojoule = new CUnitInfo("Kilogram/Kilojoule", "kg/kJ", 1000);
		public static readonly CUnitInfo Gram_Calorie = new CUnitInfo("Gram/Calorie", "g/cal", 4186.8d);

		/// <summary>
		/// Power is measured against the watt, which is why the kJ/h to kW helper converts through
		/// watts.
		/// </summary>
		public static readonly CUnitInfo Watt = new CUnitInfo("Watt", "W", 1);
		public static readonly CUnitInfo Kilowatt = new CUnitInfo("Kilowatt", "kW", 0.001);
		public static readonly CUnitInfo Hectowatt = new CUnitInfo("Hectowatt", "hW", 0.01);
		public static readonly CUnitInfo Dekawatt = new CUnitInfo("Dekawatt", "daW", 0.1);
		public static readonly CUnitInfo Deciwatt = new CUnitInfo("Deciwatt", "dW", 10);
		public static readonly CUnitInfo Centiwatt = new CUnitInfo("Centiwatt", "cW", 100);
		public static readonly CUnitInfo Milliwatt = new CUnitInfo("Milliwatt", "mW", 1000);
		public static readonly CUnitInfo Microwatt = new CUnitInfo("Microwatt", "µW", 1000000);

		public static readonly CUnitInfo Horsepower = new CUnitInfo("Horsepower", "hp", 0.001340483d);
		public static readonly CUnitInfo Btu_Hour = new CUnitInfo("Btu/Hour", "Btu/h", 3.412141633d);
		public static readonly CUnitInfo Btu_Minute = new CUnitInfo("Btu/Minute", "Btu/min", 0.056869027d);
		public static readonly CUnitInfo Btu_Second = new CUnitInfo("Btu/Second", "Btu/s", 0.000947817d);
		public static readonly CUnitInfo Mbh = new CUnitInfo("Mbh", "mbh", 0.003412141633d);
		public static readonly CUnitInfo Kilocalorie_Hour = new CUnitInfo("Kilocalorie/Hour", "kcal/h", 0.859845228d);
		public static readonly CUnitInfo Kilocalorie_Minute = new CUnitInfo("Kilocalorie/Minute", "kcal/min", 0.014330754d);
		public static readonly CUnitInfo Kilocalorie_Second = new CUnitInfo("Kilocalorie/Second", "kcal/s", 0.000238846d);
		public static readonly CUnitInfo Calorie_Hour = new CUnitInfo("Calorie/Hour", "cal/h", 859.845227859d);
		public static readonly CUnitInfo Calorie_Minute = new CUnitInfo("Calorie/Minute", "cal/min", 14.330753798d);
		public static readonly CUnitInfo Calorie_Second = new CUnitInfo("Calorie/Second", "cal/s", 0.238845897d);
		public static readonly CUnitInfo Joule_Hour = new CUnitInfo("Joule/Hour", "j/h", 3600);
		public static readonly CUnitInfo Joule_Minute = new CUnitInfo("Joule/Minute", "j/m", 60);
		public static readonly CUnitInfo Kilojoule_Hour = new CUnitInfo("Kilojoule/Hour", "kJ/h", 3.6);
		public static readonly CUnitInfo Kilojoule_Minute = new CUnitInfo("Kilojoule/Minute", "kJ/m", 0.06);

		public static readonly CUnitInfo Ton_Of_Refrigeration = new CUnitInfo("Ton of Refrigeration", "ton", 0.00028434513626109d);

		/// <summary>
		/// Fahrenheit, Rankine and Kelvin are the entries built with two numbers, an offset and a
		/// scale. With Convert's formula, 100 in the Celsius reference gives 32 + 1.8 * 100 = 212
		/// for Fahrenheit.
		/// </summary>
		public static readonly CUnitInfo Degree_Celcius = new CUnitInfo("Degree Celcius", "°C", 1);
		public static readonly CUnitInfo Degree_Fahrenheit = new CUnitInfo("Degree Fahrenheit", "°F", 32, 1.8);
		public static readonly CUnitInfo Degree_Rankine = new CUnitInfo("Degree Rankine", "°R", 491.67, 1.8);
		public static readonly CUnitInfo Degree_Reaumur = new CUnitInfo("Degree Reaumur", "°r", 0.8);
		public static readonly CUnitInfo Kelvin = new CUnitInfo("Kelvin", "K", 273.15, 1);

		public static readonly CUnitInfo Meter_Cube_Second = new CUnitInfo("Meter³/Second", "m³/s", 1);
		public static readonly CUnitInfo Meter_Cube_Minute = new CUnitInfo("Meter³/Minute", "m³/min", 60);
		public static readonly CUnitInfo Meter_Cube_Hour = new CUnitInfo("Meter³/Hour", "m³/h", 3600);
		public static readonly CUnitInfo Meter_Cube_Day = new CUnitInfo("Meter³/Day", "m³/d", 86400);
		public static readonly CUnitInfo Decimeter_Cube_Second = new CUnitInfo("Decimeter³/Second", "dm³/s", 1000);
		public static readonly CUnitInfo Decimeter_Cube_Minute = new CUnitInfo("Decimeter³/Minute", "dm³/min", 60000);
		public static readonly CUnitInfo Decimeter_Cube_Hour = new CUnitInfo("Decimeter³/Hour", "dm³/h", 3600000);
		public static readonly CUnitInfo Decimeter_Cube_Day = new CUnitInfo("Decimeter³/Day", "dm³/d", 86400000);
		public static readonly CUnitInfo Centimeter_Cube_Second = new CUnitInfo("Centimeter³/Second", "cm³/s", 1000000);
		public static readonly CUnitInfo Centimeter_Cube_Minute = new CUnitInfo("Centimeter³/Minute", "cm³/min", 60000000);
		public static readonly CUnitInfo Centimeter_Cube_Hour = new CUnitInfo("Centimeter³/Hour", "cm³/h", 3600000000);
		public static readonly CUnitInfo Centimeter_Cube_Day = new CUnitInfo("Centimeter³/Day", "cm³/d", 86400000000);
		public static readonly CUnitInfo Liter_Second = new CUnitInfo("Liter/Second", "L/s", 1000);
		public static readonly CUnitInfo Liter_Minute = new CUnitInfo("Liter/Minute", "L/min", 60000);
		public static readonly CUnitInfo Liter_Hour = new CUnitInfo("Liter/Hour", "L/h", 3600000);
		public static readonly CUnitInfo Liter_Day = new CUnitInfo("Liter/Day", "L/d", 86400000);
		public static readonly CUnitInfo Milliliter_Second = new CUnitInfo("Milliliter/Second", "mL/s", 1000000);
		public static readonly CUnitInfo Milliliter_Minute = new CUnitInfo("Milliliter/Minute", "mL/min", 60000000);
		public static readonly CUnitInfo Milliliter_Hour = new CUnitInfo("Milliliter/Hour", "mL/h", 3600000000);
		public static readonly CUnitInfo Milliliter_Day = new CUnitInfo("Milliliter/Day", "mL/d", 86400000000);
		public static readonly CUnitInfo Gallon_Second = new CUnitInfo("Gallon/Second", "gal/s", 264.172052358d);
		public static readonly CUnitInfo Gallon_Minute = new CUnitInfo("Gallon/Minute", "gal/min", 15850.323141489d);
		public static readonly CUnitInfo Gallon_Hour = new CUnitInfo("Gallon/Hour", "gal/h", 951019.38848933d);
		public static readonly CUnitInfo Gallon_Day = new CUnitInfo("Gallon/Day", "gal/d", 22824465.323744d);
		public static readonly CUnitInfo Ounce_Second = new CUnitInfo("Ounce/Second", "oz/s", 33814.022701843d);
		public static readonly CUnitInfo Ounce_Minute = new CUnitInfo("Ounce/Minute", "oz/min", 2028841.3621106d);
		public static readonly CUnitInfo Ounce_Hour = new CUnitInfo("Ounce/Hour", "oz/h", 121730481.72663d);
		public static readonly CUnitInfo Yard_Cube_Second = new CUnitInfo("Yard³/Second", "yd³/s", 1.307950619d);
		public static readonly CUnitInfo Yard_Cube_Minute = new CUnitInfo("Yard³/Minute", "yd³/min", 78.477037155d);
		public static readonly CUnitInfo Yard_Cube_Hour = new CUnitInfo("Yard³/Hour", "yd³/h", 4708.622229301d);
		public static readonly CUnitInfo Foot_Cube_Second = new CUnitInfo("Foot³/Second", "ft³/s", 35.31466672d);
		public static readonly CUnitInfo Foot_Cube_Minute = new CUnitInfo("Foot³/Minute", "ft³/min", 2118.880003185d);
		public static readonly CUnitInfo Foot_Cube_Hour = new CUnitInfo("Foot³/Hour", "ft³/h", 127132.80019736d);
		public static readonly CUnitInfo Inch_Cube_Second = new CUnitInfo("Inch³/Second", "in³/s", 61023.744094732d);
		public static readonly CUnitInfo Inch_Cube_Minute = new CUnitInfo("Inch³/Minute", "in³/min", 3661424.6456839d);
		public static readonly CUnitInfo Inch_Cube_Hour = new CUnitInfo("Inch³/Hour", "in³/h", 219685478.73026d);

		public static readonly CUnitInfo Kilogram_Second = new CUnitInfo("Kilogram/Second", "kg/s", 1);
		public static readonly CUnitInfo Kilogram_Minute = new CUnitInfo("Kilogram/Minute", "kg/min", 60);
		public static readonly CUnitInfo Kilogram_Hour = new CUnitInfo("Kilogram/Hour", "kg/h", 3600);
		public static readonly CUnitInfo Kilogram_Day = new CUnitInfo("Kilogram/Day", "kg/d", 86400);
		public static readonly CUnitInfo Gram_Second = new CUnitInfo("Gram/Second", "g/s", 1000);
		public static readonly CUnitInfo Gram_Minute = new CUnitInfo("Gram/Minute", "g/min", 60000);
		public static readonly CUnitInfo Gram_Hour = new CUnitInfo("Gram/Hour", "g/h", 3600000);
		public static readonly CUnitInfo Gram_Day = new CUnitInfo("Gram/Day", "g/d", 86400000);
		public static readonly CUnitInfo Milligram_Second = new CUnitInfo("Milligram/Second", "mg/s", 1000000);
		public static readonly CUnitInfo Milligram_Minute = new CUnitInfo("Milligram/Minute", "mg/min", 60000000);
		public static readonly CUnitInfo Milligram_Hour = new CUnitInfo("Milligram/Hour", "mg/h", 3600000000);
		public static readonly CUnitInfo Milligram_Day = new CUnitInfo("Milligram/Day", "mg/d", 86400000000);
		public static readonly CUnitInfo Pound_Second = new CUnitInfo("Pound/Second", "lb/s", 2.204622622d);
		public static readonly CUnitInfo Pound_Minute = new CUnitInfo("Pound/Minute", "lb/min", 132.277357311d);
		public static readonly CUnitInfo Pound_Hour = new CUnitInfo("Pound/Hour", "lb/h", 7936.641438656d);
		public static readonly CUnitInfo Pound_Day = new CUnitInfo("Pound/Day", "lb/d", 190479.39452773d);

		public static readonly CUnitInfo Kilogram_Meter = new CUnitInfo("Kilogram/Meter", "kg/m", 1);
		public static readonly CUnitInfo Kilogram_Decimeter = new CUnitInfo("Kilogram/Decimeter", "kg/dm", 0.1);
		public static readonly CUnitInfo Kilogram_Centimeter = new CUnitInfo("Kilogram/Centimeter", "kg/cm", 0.01);
		public static readonly CUnitInfo Kilogram_Millimeter = new CUnitInfo("Kilogram/Millimeter", "kg/mm", 0.001);
		public static readonly CUnitInfo Gram_Meter = new CUnitInfo("Gram/Meter", "g/m", 1000);
		public static readonly CUnitInfo Gram_Decimeter = new CUnitInfo("Gram/Decimeter", "g/dm", 100);
		public static readonly CUnitInfo Gram_Centimeter = new CUnitInfo("Gram/Centimeter", "g/cm", 10);
		public static readonly CUnitInfo Gram_Millimeter = new CUnitInfo("Gram/Millimeter", "g/mm", 1);

		/// <summary>
		/// Bel is the reference for sound levels. Decibel's factor of 10 turns 2 B into 20 dB.
		/// </summary>
		public static readonly CUnitInfo Bel = new CUnitInfo("Bel", "B", 1);
		public static readonly CUnitInfo Decibel = new CUnitInfo("Decibel", "dB", 10);
		public static readonly CUnitInfo Neper = new CUnitInfo("Neper", "Np", 1.151277918);

		/// <summary>
		/// Rotation speed is measured per minute, so the per-second unit carries a factor of 1/60.
		/// </summary>
		public static readonly CUnitInfo RevolutionsPerMinute = new CUnitInfo("Revolutions Per Minute", "rpm", 1);
		public static readonly CUnitInfo RevolutionsPerSecond = new CUnitInfo("Revolutions Per Second", "rps", 0.0166666666666666666666666666666667);

		public static readonly CUnitInfo Percentage = new CUnitInfo("Percentage", "%", 1);

		#region Units' Arrays

		/// <summary>
		/// Static readonly fields are initialised in textual order. Each array must therefore stay
		/// below every unit it lists, and Units must stay below every array; placed earlier, they
		/// would capture null entries.
		/// </summary>
		public static readonly CUnitInfo[] LengthUnits = new CUnitInfo[] { Meter, Decimeter, Centimeter, Millimeter, Inch, Feet, Mile };
		public static readonly CUnitInfo[] AngleUnits = new CUnitInfo[] { Degree, Angle_Minute, Angle_Second, Radian };
		public static readonly CUnitInfo[] AreaUnits = new CUnitInfo[] { Meter_Square, Decimeter_Square, Centimeter_Square, Millimeter_Square, Yard_Square, Foot_Square };
		public static readonly CUnitInfo[] VolumeUnits = new CUnitInfo[] { Meter_Cube, Decimeter_Cube, Centimeter_Cube, Millimeter_Cube, Liter };
		public static readonly CUnitInfo[] TimeUnits = new CUnitInfo[] { Second, Millisecond, Minute, Hour, Day, Week, Month, Year };
		public static readonly CUnitInfo[] VelocityUnits = new CUnitInfo[] { Meter_Second, Meter_Minute, Meter_Hour, Centimeter_Second, Centimeter_Minute, Centimeter_Hour, Millimeter_Second, Millimeter_Minute, Millimeter_Hour
		, Foot_Second, Foot_Minute, Foot_Hour, Yard_Second, Yard_Minute, Yard_Hour };
		public static readonly CUnitInfo[] AccelerationUnits = new CUnitInfo[] { Meter_Second_Square, Decimeter_Second_Square, Centimeter_Second_Square, Millimeter_Second_Square, Yard_Second_Square, Foot_Second_Square, Inch_Second_Square };
		public static readonly CUnitInfo[] MassUnits = new CUnitInfo[] { Kilogram, Gram, Deciram, Centigram, Milligram, Microgram, Pound, Ounce, Carat };
		public static readonly CUnitInfo[] DensityUnits = new CUnitInfo[] { Kilogram_Meter_Cube, Kilogram_Centimeter_Cube, Gram_Meter_Cube, Gram_Centimeter_Cube, Gram_Millimeter_Cube,
		Milligram_Meter_Cube, Milligram_Centimeter_Cube, Milligram_Millimeter_Cube };
		public static readonly CUnitInfo[] SpecificVolumeUnits = new CUnitInfo[] { Meter_Cube_Kilogram, Centimeter_Cube_Kilogram, Liter_Kilogram, Liter_Gram, Gram_Kilogram, Kilogram_Kilogram,
		Kilogram_Gram, Foot_Cube_Kilogram, Foot_Cube_Pound, Gallon_US_Pound, Gallon_UK_Pound };
		public static readonly CUnitInfo[] SpecificFanPowerUnits = new CUnitInfo[] { Watt_Meter_Cube_Second, Watt_Liter_Second, Kilowatt_Meter_Cube_Second };
		public static readonly CUnitInfo[] ForceUnits = new CUnitInfo[] { Newton, Decinewton, Centinewton, Millinewton, Micronewton };
		public static readonly CUnitInfo[] PressureUnits = new CUnitInfo[] { Pascal, Kilopascal, Hektopascal, Dekapascal, Decipascal, Centipascal, Millipascal, Micropascal, Bar, Pounds_Per_Square_Inch,
		Centimeter_Mercury_0_C, Millimeter_Mercury_0_C, Inch_Mercury_32_F, Inch_Mercury_60_F, Millimeter_Water_4_C, Inch_Water_4_C, Meter_Water_4_C, Standard_Atmosphere };
		public static readonly CUnitInfo[] MomentOfInertiaUnits = new CUnitInfo[] { Kilogram_Meter_Square, Kilogram_Centimeter_Square, Kilogram_Millimeter_Square, Gram_Centimeter_Square, Gram_Millimeter_Square };
		public static readonly CUnitInfo[] EnergyUnits = new CUnitInfo[] { Joule, Kilojoule, Millijoule, Microjoule, Kilowatt_Hour, Kilowatt_Second, Watt_Hour, Watt_Second, Newton_Meter, Horsepower_Hour,
		Kilocalorie, Calorie, Btu };
		public static readonly CUnitInfo[] SpecificEnergyUnits = new CUnitInfo[] { Joule_Kilogram, Kilojoule_Kilogram, Calorie_Gram, Btu_Pound, Kilogram_Joule, Kilogram_Kilojoule, Gram_Calorie };
		public static readonly CUnitInfo[] PowerUnits = new CUnitInfo[] { Watt, Kilowatt, Hectowatt, Dekawatt, Deciwatt, Centiwatt, Milliwatt, Microwatt, Horsepower, Btu_Hour, Btu_Minute, Btu_Second,
		Mbh, Kilocalorie_Hour, Kilocalorie_Minute, Kilocalorie_Second, Calorie_Hour, Calorie_Minute, Calorie_Second, Joule_Hour, Joule_Minute, Kilojoule_Hour, Kilojoule_Minute, Ton_Of_Refrigeration };
		public static readonly CUnitInfo[] TemperatureUnits = new CUnitInfo[] { Degree_Celcius, Degree_Fahrenheit, Degree_Rankine, Degree_Reaumur, Kelvin };
		public static readonly CUnitInfo[] FlowUnits = new CUnitInfo[] { Meter_Cube_Second, Meter_Cube_Minute, Meter_Cube_Hour, Meter_Cube_Day, Decimeter_Cube_Second, Decimeter_Cube_Minute,
		Decimeter_Cube_Hour, Decimeter_Cube_Day, Centimeter_Cube_Second, Centimeter_Cube_Minute, Centimeter_Cube_Hour, Centimeter_Cube_Day, Liter_Second, Liter_Minute, Liter_Hour, Liter_Day,
		Milliliter_Second, Milliliter_Minute, Milliliter_Hour, Milliliter_Day, Gallon_Second, Gallon_Minute, Gallon_Hour, Gallon_Day, Ounce_Second, Ounce_Minute, Ounce_Hour, Yard_Cube_Second,
		Yard_Cube_Minute, Yard_Cube_Hour, Foot_Cube_Second, Foot_Cube_Minute, Foot_Cube_Hour, Inch_Cube_Second, Inch_Cube_Minute, Inch_Cube_Hour };
		public static readonly CUnitInfo[] MassFlowUnits = new CUnitInfo[] { Kilogram_Second, Kilogram_Minute, Kilogram_Hour, Kilogram_Day, Gram_Second, Gram_Minute, Gram_Hour, Gram_Day, Milligram_Second,
		Milligram_Minute, Milligram_Hour, Milligram_Day, Pound_Second, Pound_Minute, Pound_Hour, Pound_Day };
		public static readonly CUnitInfo[] LengthMassUnits = new CUnitInfo[] { Kilogram_Meter, Kilogram_Decimeter, Kilogram_Centimeter, Kilogram_Millimeter, Gram_Meter, Gram_Decimeter,
		Gram_Centimeter, Gram_Millimeter };
		public static readonly CUnitInfo[] SoundUnits = new CUnitInfo[] { Bel, Decibel, Neper };
		public static readonly CUnitInfo[] RotationSpeedUnits = new CUnitInfo[] { RevolutionsPerMinute, RevolutionsPerSecond };
		/// <summary>
		/// A single-entry group: "%" resolves here, and converting within the group returns the
		/// value unchanged.
		/// </summary>
		public static readonly CUnitInfo[] PercentageUnits = new CUnitInfo[] { Percentage };

		/// <summary>
		/// A group's position in this array is both the index that the name lookup reports as
		/// CUnitType and its place in the search order. Reordering or inserting groups therefore
		/// changes both.
		/// </summary>
		public static readonly CUnitInfo[][] Units = new CUnitInfo[][] { LengthUnits, AngleUnits, AreaUnits, VolumeUnits, TimeUnits, VelocityUnits, AccelerationUnits, MassUnits, DensityUnits, SpecificVolumeUnits,
		SpecificFanPowerUnits, ForceUnits, PressureUnits, MomentOfInertiaUnits, EnergyUnits, SpecificEnergyUnits, PowerUnits, TemperatureUnits, FlowUnits, MassFlowUnits, LengthMassUnits, SoundUnits,
		RotationSpeedUnits, PercentageUnits };

		#endregion

		#endregion Common Units

		#region Functions 

		/// <summary>
		/// Works out how many decimals suit Value and caps them at DigitCount when DigitCount is 0
		/// or more; -1 means no cap. It then builds a format for argument 0 and appends the unit
		/// name. Example: 1.234 with "m" gets 2 decimals and returns "{0:n2} m".
		/// </summary>
		public static string GetValueFormat(double Value, string UnitName, bool WithUnit = true, bool WithSpace = true, int DigitCount = -1, bool WithParentheses = true)
		{
			// The function returns a format string such as "{0:n2} m" for the given Value and UnitInfo.
			int floatingDigitCount = GetFloatingDigitCount(Value);
			if (DigitCount > -1 && floatingDigitCount > DigitCount)
				floatingDigitCount = DigitCount;
			if (floatingDigitCount > 0)
			{
				// Rounding to the chosen decimals and counting again drops digits that rounding
				// turned into trailing zeros. Example: 1.996 gets 2 decimals, rounds to 2.0 and
				// ends with 0, giving "{0:n0}". The rounded Value is used only for this count and
				// is not returned.
				Value = Math.Round(Value, floatingDigitCount); floatingDigitCount = GetFloatingDigitCount(Value);
			}
			// Leaves out the braces when WithParentheses is false, giving a bare "n2" plus any
			// unit. The unit is added only when WithUnit is true and the name is non-empty, after
			// a space unless WithSpace is false.
			return (WithParentheses ? "{0:" : string.Empty) + "n" + floatingDigitCount.ToString() + (WithParentheses ? "}" : string.Empty) + (WithUnit && !string.IsNullOrEmpty(UnitName) ? (WithSpace ? " " : string.Empty) + UnitName : string.Empty);
		}

		/// <summary>
		/// Takes the unit's short name. A null UnitInfo leaves the unit off, so only the number
		/// format is returned.
		/// </summary>
		public static string GetValueFormat(double Value, CUnitInfo UnitInfo = null, bool WithUnit = true, bool WithSpace = true, int DigitCount = -1, bool WithParentheses = true)
		{
			// The function returns a format string such as "{0:n2} m" for the given Value and UnitInfo.
			return GetValueFormat(Value, (UnitInfo != null ? UnitInfo.ShortName : null), WithUnit, WithSpace, DigitCount, WithParentheses);
		}

		/// <summary>
		/// GetValueFormat is called with its default WithParentheses, so the format always has the
		/// braces string.Format needs. The "n" specifier applies the current culture's decimal and
		/// group separators to the chosen decimal count.
		/// </summary>
		public static string GetValueText(double Value, string UnitName, bool WithUnit = true, bool WithSpace = true, int DigitCount = -1, bool WithParentheses = true)
		{
			// The function returns a string such as "1.23 m" for the given Value and UnitInfo.
			return string.Format(GetValueFormat(Value, UnitName, WithUnit, WithSpace, DigitCount), Value, WithParentheses);
		}

		/// <summary>
		/// Same as the overload above, using the unit's short name; a null UnitInfo yields the
		/// number alone.
		/// </summary>
		public static string GetValueText(double Value, CUnitInfo UnitInfo, bool WithUnit = true, bool WithSpace = true, int DigitCount = -1, bool WithParentheses = true)
		{
			// The function returns a string such as "1.23 m" for the given Value and UnitInfo.
			return string.Format(GetValueFormat(Value, UnitInfo, WithUnit, WithSpace, DigitCount), Value, WithParentheses);
		}

		/// <summary>
		/// The cast selects the CUnitInfo overload, since a bare null would be ambiguous between
		/// the string and CUnitInfo overloads.
		/// </summary>
		public static string GetValueText(double Value, bool WithUnit = true, bool WithSpace = true, int DigitCount = -1, bool WithParentheses = true)
		{
			// The function returns a string such as "1.23" for the given Value.
			return GetValueText(Value, (CUnitInfo)null, WithUnit, WithSpace, DigitCount, WithParentheses);
		}

		/// <summary>
		/// Decimal caps depend on magnitude: up to 4 below 1, up to 2 below 100, up to 1 below 300
		/// and none from 300 on. Within those caps the count comes from the length of the
		/// fraction's text, and ForEditing gives 2 for any fractional value of 1 or more. Examples:
		/// 0.123456 gives 4, 42.5 gives 1, 150.75 gives 1 and 512.3 gives 0.
		/// </summary>
		public static int GetFloatingDigitCount(double Value, bool ForEditing = false)
		{
			if (Value == 0 || double.IsNaN(Value))
				return 0;   // for 0 and NaN returns 0.
			// Dropping the sign gives -2.5 and 2.5 the same count.
			Value = Math.Abs(Value);
			// The fraction is taken in decimal and rounded to 15 places, so binary noise such as
			// 0.1 + 0.2 does not turn into a long tail of digits. The cast to decimal throws
			// OverflowException for infinities and for magnitudes beyond the decimal range.
			double round = (double)Math.Round((decimal)Value - Math.Truncate((decimal)Value), 15);
			// A whole number gives 0, as does a fraction that rounds up to a full 1 at 15 places.
			if (round == 0 || round == 1)
				return 0;
			else if (round > Value)
				return GetFloatingDigitCount(round);
			else
			{
				// Subtracting 2 removes the leading "0." of the invariant text, so 0.75 counts 2
				// digits.
				int floatingLength = round.ToString(CultureInfo.InvariantCulture).Length - 2; ;
				// This check comes before ForEditing, so a value such as 0.12345 still gets 4
				// decimals when editing, not 2.
				if (Value < 1)
					return Math.Min(floatingLength, 4);
				if (ForEditing)
					return 2;
				else if (Value < 100)
					return Math.Min(floatingLength, 2);
				else if (Value < 300)
					return Math.Min(floatingLength, 1);
				else
					return 0;
			}
		}
		#endregion Functions

	}
}
