/*
 * Data-transfer classes for a plate heat-recovery calculation. CRecuperatorPlateInput carries unit
 * and option settings, the air volumes, and the inlet temperature and relative humidity of the
 * supply and exhaust streams for both a winter and a summer case. CRecuperatorPlateOutput returns
 * a list of CRecuperatorPlateOutputDevice records and an integer ReturnValue. Each device record
 * holds dimensions, weight, price and per-season outlet states, efficiencies and pressure drops.
 * There is no logic apart from ToString, so every value is set and read by whoever fills or
 * consumes these objects.
 */
namespace HVACCalculator.Common.Library {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;

    /// <summary>
    /// Every property is a plain auto-property with its type's default (false, null or zero) until
    /// the caller sets it. Nothing here checks that codes are in range or that the winter and
    /// summer blocks are both filled.
    /// </summary>
    public class CRecuperatorPlateInput {
        public Boolean OldLibrary { get; set; }
        public String Password { get; set; }
        public Byte AirFlowType { get; set; }
        public Boolean StepCento { get; set; }
        public Int32 TypeOfRequiredEfficiency { get; set; }
        public Int32 CalculationMode { get; set; }
        public Int32 NumberOfParallelUnits { get; set; }
        public Double AmbientPressure { get; set; }
        public Double Altitude { get; set; }
        public Int32 SeriesCode { get; set; }
        /// <summary>
        /// Model is a Double here, not an Int32 like the other codes, so callers can pass
        /// fractional values.
        /// </summary>
        public Double Model { get; set; }
        public Int32 TemperatureRangeCode { get; set; }
        public Int32 PlatesMaterial { get; set; }
        public Double MaxAllowedPressureDrop { get; set; }
        public Double PlateWidth { get; set; }
        public Int32 AdditionalSealing { get; set; }
        public Double MinRequestedEfficiency { get; set; }
        public Int32 PlateSpacing { get; set; }
        public Int32 BypassType { get; set; }
        public Double BypassWidth { get; set; }
        public Int32 BypassSide { get; set; }
        public Int32 OptionAZ { get; set; }
        public Int32 OptionAR { get; set; }
        public Int32 OptionAE { get; set; }
        public Int32 OptionCD { get; set; }
        public Int32 OptionCS { get; set; }
        public Int32 OptionNS { get; set; }
        public Int32 OptionRF { get; set; }
        public Int32 OptionTV { get; set; }
        public Int32 OptionXS { get; set; }
        public Int32 OptionAF { get; set; }
        /// <summary>
        /// The winter block and the summer block below use the same six inputs in the same order:
        /// supply and exhaust volume, then inlet temperature and relative humidity for supply, then
        /// for exhaust.
        /// </summary>
        public Double WinterSupplyAirVolume { get; set; }
        public Double WinterExhaustAirVolume { get; set; }
        public Double WinterSupplyInletAirTemp { get; set; }
        public Double WinterSupplyInletAirRelativeHumidity { get; set; }
        public Double WinterExhaustInletAirTemp { get; set; }
        public Double WinterExhaustInletAirRelativeHumidity { get; set; }
        public Double SummerSupplyAirVolume { get; set; }
        public Double SummerExhaustAirVolume { get; set; }
        public Double SummerSupplyInletAirTemp { get; set; }
        public Double SummerSupplyInletAirRelativeHumidity { get; set; }
        public Double SummerExhaustInletAirTemp { get; set; }
        public Double SummerExhaustInletAirRelativeHumidity { get; set; }
    }

    /// <summary>
    /// One candidate or selected unit in the output list. The winter group has frosted-surface
    /// values for supply and exhaust, and the summer group has none.
    /// </summary>
    public class CRecuperatorPlateOutputDevice {
        public String Nomenclature { get; set; }
        public Double ExternalHeight { get; set; }
        public Double OverallExternalLength { get; set; }
        public Int32 NumberOfUnits { get; set; }
        public Double ByPassLength { get; set; }
        public Double Weight { get; set; }
        public Double Price { get; set; }
        public Double Oacf { get; set; }
        public Double Eatr { get; set; }
        public Double WinterCapacity { get; set; }
        public Double WinterTemperatureRatio { get; set; }
        public Double WinterDryTemperatureRatio { get; set; }
        public Double WinterEnergyEfficiency { get; set; }
        public Double WinterErPEfficiency { get; set; }
        public Double WinterSupplyOutletAirTemp { get; set; }
        public Double WinterSupplyOutletAirRelativeHumidity { get; set; }
        public Double WinterSupplyFrostedSurface { get; set; }
        public Double WinterSupplyAirVelocity { get; set; }
        public Double WinterSupplyAirPressureDrop { get; set; }
        /// <summary>
        /// Each pressure drop has a second "Standard" value next to the calculated one. The same
        /// pair appears for both air sides in both seasons.
        /// </summary>
        public Double WinterSupplyAirPressureDropStandard { get; set; }
        public Double WinterExhaustOutletAirTemp { get; set; }
        public Double WinterExhaustOutletAirRelativeHumidity { get; set; }
        public Double WinterExhaustFrostedSurface { get; set; }
        public Double WinterExhaustAirVelocity { get; set; }
        public Double WinterExhaustAirPressureDrop { get; set; }
        public Double WinterExhaustAirPressureDropStandard { get; set; }
        public Double SummerCapacity { get; set; }
        public Double SummerTemperatureRatio { get; set; }
        public Double SummerDryTemperatureRatio { get; set; }
        public Double SummerEnergyEfficiency { get; set; }
        public Double SummerErPEfficiency { get; set; }
        public Double SummerSupplyOutletAirTemp { get; set; }
        public Double SummerSupplyOutletAirRelativeHumidity { get; set; }
        public Double SummerSupplyAirVelocity { get; set; }
        public Double SummerSupplyAirPressureDrop { get; set; }
        public Double SummerSupplyAirPressureDropStandard { get; set; }
        public Double SummerExhaustOutletAirTemp { get; set; }
        public Double SummerExhaustOutletAirRelativeHumidity { get; set; }
        public Double SummerExhaustAirVelocity { get; set; }
        public Double SummerExhaustAirPressureDrop { get; set; }
        public Double SummerExhaustAirPressureDropStandard { get; set; }

        /// <summary>
        /// Makes list and debugger entries tell devices apart by name while keeping the type name
        /// as a prefix.
        /// </summary>
        public override String ToString() {
            // If Nomenclature is null or empty, the conditional yields null and string
            // concatenation treats it as empty, so only base.ToString() (the full type name) is
            // returned. If Nomenclature is "AB", the result is that type name followed by "-AB".
            return base.ToString() + (String.IsNullOrEmpty(Nomenclature) ? null : "-" + Nomenclature);
        }
    }

    /// <summary>
    /// Results container. A new instance always has an empty device list, never null.
    /// </summary>
    public class CRecuperatorPlateOutput {
        /// <summary>
        /// The initializer creates the list at construction, so callers can Add devices directly.
        /// Assigning the setter can still replace it, including with null.
        /// </summary>
        public System.Collections.Generic.List<CRecuperatorPlateOutputDevice> Devices { get; set; } = new System.Collections.Generic.List<CRecuperatorPlateOutputDevice>();
        public Int32 ReturnValue { get; set; }
    }
}
