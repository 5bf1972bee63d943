/*
 * Wraps four native entry points for plate and rotor exchanger calculation and pricing. The two
 * _WithMassFlow wrappers can first rewrite the airflow and moisture fields of the input struct in
 * place using psychrometric helpers. They then hand both structs to the matching native call,
 * which fills them through out parameters. The rotor part also checks which well heights fit each
 * wheel type and exposes shared lists of heights and depths.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using Framework.Serialization;
using Framework.Utils;
using HVAC.Common.Library;

namespace HVACCalculator.Common.Library
{
    public static class CHeatexLibrary
    {
        /// <summary>
        /// The entry point is named explicitly; with no CharSet given, key is marshalled as an ANSI
        /// string.
        /// </summary>
        [DllImport(@"Heatex32.dll", EntryPoint = "GET_CALCULATION")]
        public static extern void GET_CALCULATION(byte s1, byte s2, out CHeatexPlateInput IN, string key, byte z1, byte z2, out CHeatexPlateOutput OUT);

        /// <summary>
        /// The native side writes the two codes into the StringBuilders, so each needs enough
        /// capacity before the call, since marshalling uses that capacity as the buffer size.
        /// </summary>
        [DllImport(@"Heatex32.dll", EntryPoint = "GET_PRICE")]
        public static extern void GET_PRICE(byte s1, byte s2, out CHeatexPlatePriceInput IN, string key, byte z1, byte z2, out CHeatexPlatePriceOutput OUT, StringBuilder ExchangerCode, StringBuilder ExchangerDamperCode);

        /// <summary>
        /// With no EntryPoint given, the method name itself is looked up; unlike the plate call, s1
        /// and s2 go by ref and may come back changed.
        /// </summary>
        [DllImport(@"Heatex32.dll")]
        public static extern void GET_WHEELCALC(ref byte s1, ref byte s2, out CHeatexRotorInput IN, string key, byte z1, byte z2, out CHeatexRotorOutput OUT);

        [DllImport(@"Heatex32.dll")]
        public static extern void GET_WHEELPRICE(byte s1, byte s2, out CHeatexRotorPriceInput IN, string key, byte z1, byte z2, out CHeatexRotorPriceOutput OUT, StringBuilder ExchangerCode);

        /// <summary>
        /// When MassFlow is true the input is passed on untouched; otherwise the flow and moisture
        /// fields are recomputed in place before the native call.
        /// </summary>
        public static void GET_CALCULATION_WithMassFlow(byte s1, byte s2, ref CHeatexPlateInput IN, string key, byte z1, byte z2, ref CHeatexPlateOutput OUT, Boolean MassFlow)
        {
            if (!MassFlow)
            {
                // Order matters: the density here reads ColdAirMoistureIn before the next
                // statement overwrites it with a specific humidity, so swapping the two would feed
                // the converted value into the density.
                IN.ColdAirMassFlowIn = CPsychrometricHelper.CalculateMassAirFlowSecond(IN.ColdAirMassFlowIn,
                    CPsychrometricHelper.CalculateAirDensity(IN.InletAirPressure, IN.ColdAirTemperatureIn, IN.ColdAirMoistureIn));
                IN.ColdAirMoistureIn = CPsychrometricHelper.CalculateSpecificHumidity(IN.InletAirPressure, IN.ColdAirTemperatureIn,
                    CPsychrometricHelper.CalculateWetThermometer(IN.InletAirPressure, IN.ColdAirTemperatureIn, IN.ColdAirMoistureIn));
                IN.WarmAirMassFlowIn = CPsychrometricHelper.CalculateMassAirFlowSecond(IN.WarmAirMassFlowIn,
                    CPsychrometricHelper.CalculateAirDensity(IN.InletAirPressure, IN.WarmAirTemperatureIn, IN.WarmAirMoistureIn));
                IN.WarmAirMoistureIn = CPsychrometricHelper.CalculateSpecificHumidity(IN.InletAirPressure, IN.WarmAirTemperatureIn,
                    CPsychrometricHelper.CalculateWetThermometer(IN.InletAirPressure, IN.WarmAirTemperatureIn, IN.WarmAirMoistureIn));
            }

            // Both structs are passed as out, so whatever the native code writes replaces their
            // contents for the caller.
            GET_CALCULATION(s1, s2, out IN, key, z1, z2, out OUT);
        }

        /// <summary>
        /// Same conversion as the plate wrapper, applied to the rotor struct; s1 and s2 stay by ref
        /// so native writes reach the caller.
        /// </summary>
        public static void GET_WHEELCALC_WithMassFlow(ref byte s1, ref byte s2, ref CHeatexRotorInput IN, string key, byte z1, byte z2, ref CHeatexRotorOutput OUT, Boolean MassFlow)
        {
            if (!MassFlow)
            {
                IN.ColdAirMassFlowIn = CPsychrometricHelper.CalculateMassAirFlowSecond(IN.ColdAirMassFlowIn,
                    CPsychrometricHelper.CalculateAirDensity(IN.InletAirPressure, IN.ColdAirTemperatureIn, IN.ColdAirMoistureIn));
                IN.ColdAirMoistureIn = CPsychrometricHelper.CalculateSpecificHumidity(IN.InletAirPressure, IN.ColdAirTemperatureIn,
                    CPsychrometricHelper.CalculateWetThermometer(IN.InletAirPressure, IN.ColdAirTemperatureIn, IN.ColdAirMoistureIn));
                IN.WarmAirMassFlowIn = CPsychrometricHelper.CalculateMassAirFlowSecond(IN.WarmAirMassFlowIn,
                    CPsychrometricHelper.CalculateAirDensity(IN.InletAirPressure, IN.WarmAirTemperatureIn, IN.WarmAirMoistureIn));
                IN.WarmAirMoistureIn = CPsychrometricHelper.CalculateSpecificHumidity(IN.InletAirPressure, IN.WarmAirTemperatureIn,
                    CPsychrometricHelper.CalculateWetThermometer(IN.InletAirPressure, IN.WarmAirTemperatureIn, IN.WarmAirMoistureIn));
            }

            GET_WHEELCALC(ref s1, ref s2, out IN, key, z1, z2, out OUT);
        }

        /// <summary>
        /// Any wheel type not named in the switch falls through to false. For example, O with
        /// HRWH1_5 gives false, while H with HRWH1_5 gives true; N differs from H and V only by
        /// rejecting HRWH2_5.
        /// </summary>
        public static Boolean IsWellHeightSuitable(CHeatexRotorWheelType WheelType, CHeatexRotorWellHeight WellHeight)
        {
            switch (WheelType)
            {
                case CHeatexRotorWheelType.H:
                case CHeatexRotorWheelType.V:
                    return WellHeight == CHeatexRotorWellHeight.HRWH1_5 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH1_7 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_0 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_5;
                case CHeatexRotorWheelType.N:
                    return WellHeight == CHeatexRotorWellHeight.HRWH1_5 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH1_7 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_0;
                case CHeatexRotorWheelType.O:
                    return WellHeight == CHeatexRotorWellHeight.HRWH1_4 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH1_6 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH1_8 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_0 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_2 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_5;
                case CHeatexRotorWheelType.EN:
                case CHeatexRotorWheelType.EV:
                    return WellHeight == CHeatexRotorWellHeight.HRWH1_4 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH1_6 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH1_8 ||
                        WellHeight == CHeatexRotorWellHeight.HRWH2_0;
            }

            return false;
        }

        /// <summary>
        /// Eight heights in ascending order from 1.4 to 2.5; the array is public and writable, so a
        /// change anywhere is seen by every user.
        /// </summary>
        public static Double[] RotorWellHeights = new Double[] { 1.4, 1.5, 1.6, 1.7, 1.8, 2D, 2.2, 2.5 };

        /// <summary>
        /// Three depths, shared the same way as the height list.
        /// </summary>
        public static Int32[] RotorDepths = new Int32[] { 100, 150, 200 };
    }
}
