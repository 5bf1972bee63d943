/*
 * Holds rotor recuperator results as plain data: an output object carries a list of device
 * records, each storing one device's dimensions, piece count, weight, price, two purge values, and
 * a winter and a summer set of performance figures with supply and exhaust outlet conditions.
 * Nothing is calculated here; values are set and read elsewhere.
 */
using System.Collections.Generic;

namespace HVACCalculator.Common.Library
{
    /// <summary>
    /// One result row; every numeric property defaults to zero and Nomenclature to null until
    /// assigned.
    /// </summary>
    public class CRecuperatorRotorOutputDevice
    {
        public string Nomenclature { get; set; }
        public double RotorDiameter { get; set; }
        public double RotorDepth { get; set; }
        public double ActualWidth { get; set; }
        public double ActualHeight { get; set; }
        public double ActualDepth { get; set; }
        public int NumberOfPieces { get; set; }
        public double TotalWeight { get; set; }
        public double SellingPrice { get; set; }
        public double oacf_250PaPurge { get; set; }
        public double eatr_250PaPurge { get; set; }
    
        //Winter
        public double WinterTotalCapacity { get; set; }
        /// <summary>
        /// The winter and summer blocks mirror each other property for property, so code that fills
        /// or shows one season can follow the same order for the other.
        /// </summary>
        public double WinterSensibleCapacity { get; set; }
        public double WinterTemperatureRatio { get; set; }
        public double WinterHumidityRatio { get; set; }
        public double WinterHumidityEffectiveness { get; set; }
        public double WinterEnergyEfficiency { get; set; }
        public double WinterErPEfficiency { get; set; }

        public double WinterSupplyOutletAirTemp { get; set; }
        public double WinterSupplyOutletAirRelativeHumidity { get; set; }
        public double WinterSupplyAirVelocity { get; set; }
        public double WinterSupplyAirPressureDrop { get; set; }
        /// <summary>
        /// Stored apart from WinterSupplyAirPressureDrop, so two pressure drop figures can be kept
        /// for the same airstream.
        /// </summary>
        public double WinterSupplyAirPressureDropStandard { get; set; }

        public double WinterExhaustOutletAirTemp { get; set; }
        public double WinterExhaustOutletAirRelativeHumidity { get; set; }
        public double WinterExhaustAirVelocity { get; set; }
        public double WinterExhaustAirPressureDrop { get; set; }
        public double WinterExhaustAirPressureDropStandard { get; set; }
        
        // Summer
        public double SummerTotalCapacity { get; set; }
        public double SummerSensibleCapacity { get; set; }
        public double SummerTemperatureRatio { get; set; }
        public double SummerHumidityRatio { get; set; }
        public double SummerHumidityEffectiveness { get; set; }
        public double SummerEnergyEfficiency { get; set; }
        public double SummerErPEfficiency { get; set; }

        public double SummerSupplyOutletAirTemp { get; set; }
        public double SummerSupplyOutletAirRelativeHumidity { get; set; }
        public double SummerSupplyAirVelocity { get; set; }
        public double SummerSupplyAirPressureDrop { get; set; }
        public double SummerSupplyAirPressureDropStandard { get; set; }
        
        public double SummerExhaustOutletAirTemp { get; set; }
        public double SummerExhaustOutletAirRelativeHumidity { get; set; }
        public double SummerExhaustAirVelocity { get; set; }
        public double SummerExhaustAirPressureDrop { get; set; }
        public double SummerExhaustAirPressureDropStandard { get; set; }

        public override string ToString()
        {
            // object.ToString gives the full type name, so Nomenclature "R1200" yields
            // "HVACCalculator.Common.Library.CRecuperatorRotorOutputDevice-R1200"; null or empty
            // Nomenclature returns the type name alone, with no trailing dash.
            return base.ToString() + (!string.IsNullOrEmpty(Nomenclature) ? "-" + Nomenclature : "");
        }

    }

    public class CRecuperatorRotorOutput
    {
        /// <summary>
        /// Starts as an empty list so devices can be added at once, but the public setter can still
        /// replace it, even with null.
        /// </summary>
        public List<CRecuperatorRotorOutputDevice> Devices { get; set; } = new List<CRecuperatorRotorOutputDevice>();
    }
}
