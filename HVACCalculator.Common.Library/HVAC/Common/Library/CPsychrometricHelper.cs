using System;
using UnitConverter = Framework.Misc.UnitConverter;
namespace HVAC.Common.Library
{
    /// <summary>
    /// Clase de ayuda para realizar cálculos psicrométricos.
    /// </summary>
    public static class CPsychrometricHelper
    {
        #region CalculateRelativeHumidity

        /// <summary>
        /// Calcula la Humedad Relativa en base a la presión atmosférica, Termómetro seco y Termómetro húmedo.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <param name="SpecificHumidity"> Humedad Específica. </param>
        /// <param name="Enthalpy"> Entalpía. </param>
        /// <param name="CorrectResult"> Corregir la Humedad Relativa. </param>
        /// <returns> Humedad Relativa. </returns>
        public static double CalculateRelativeHumidity(double AtmospherePressure, double DryThermometer, double WetThermometer, out double SpecificHumidity,
                                                out double Enthalpy, bool CorrectResult = false)
        {
            double L_DrySaturationPressure = UnitConverter.CUnitConverter.PascalToKilopascal(Math.Exp(CalculateWaterVaporSaturationPressure(DryThermometer, true)));
            double L_WetSaturationPressure = UnitConverter.CUnitConverter.PascalToKilopascal(Math.Exp(CalculateWaterVaporSaturationPressure(WetThermometer, true)));

            double L_DryPressureSpecificHumidity = CalculatePressureSpecificHumidity(AtmospherePressure, L_DrySaturationPressure);
            double L_WetPressureSpecificHumidity = CalculatePressureSpecificHumidity(AtmospherePressure, L_WetSaturationPressure);

            SpecificHumidity = CalculateDryAndWetThermometerSpecificHumidity(L_WetPressureSpecificHumidity, DryThermometer, WetThermometer);
            Enthalpy = CalculateEnthalpy(DryThermometer, SpecificHumidity);

            double L_SpecificHumidityRatio = CalculateSpecificHumidityRatio(SpecificHumidity, L_DryPressureSpecificHumidity);
            double L_Result = CalculateRelativeHumidityByHumidityRatio(L_SpecificHumidityRatio, L_DrySaturationPressure, AtmospherePressure) * 100;

            if (CorrectResult == false){ return L_Result; }

            if (SpecificHumidity < 0)
            {
                return MinimumRelativeHumidity;
            }

            return CorrectRelativeHumidity(L_Result);
        }

        /// <summary>
        /// Calcula la Humedad Relativa en base a la presión atmosférica, Termómetro seco y Termómetro húmedo.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <param name="SpecificHumidity"> Humedad Específica. </param>
        /// <param name="CorrectResult"> Corregir la Humedad Relativa. </param>
        /// <returns> Humedad Relativa. </returns>
        public static double CalculateRelativeHumidity(double AtmospherePressure, double DryThermometer, double WetThermometer, out double SpecificHumidity,
                                                bool CorrectResult = false)
        {
            double L_Enthalpy = 0;
            return CalculateRelativeHumidity(AtmospherePressure, DryThermometer, WetThermometer, out SpecificHumidity, out L_Enthalpy, CorrectResult);
        }

        /// <summary>
        /// Calcula la Humedad Relativa en base a la presión atmosférica, Termómetro seco y Termómetro húmedo.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <param name="CorrectResult"> Corregir la Humedad Relativa. </param>
        /// <returns> Humedad Relativa. </returns>
        public static double CalculateRelativeHumidity(double AtmospherePressure, double DryThermometer, double WetThermometer, bool CorrectResult = false)
        {
            double L_SpecificHumidity = 0;
            double L_Enthalpy = 0;
            return CalculateRelativeHumidity(AtmospherePressure, DryThermometer, WetThermometer, out L_SpecificHumidity, out L_Enthalpy, CorrectResult);
        }

        /// <summary>
        /// Calcula la Humedad Específica en base a la presión atmosférica, Termómetro seco y Termómetro húmedo.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <returns> Humedad Específica. </returns>
        public static double CalculateSpecificHumidity(double AtmospherePressure, double DryThermometer, double WetThermometer)
        {
            double L_SpecificHumidity = 0;
            double L_Enthalpy = 0;
            CalculateRelativeHumidity(AtmospherePressure, DryThermometer, WetThermometer, out L_SpecificHumidity, out L_Enthalpy);
            return L_SpecificHumidity;
        }

        /// <summary>
        /// Calcula la Humedad Específica en base a la presión atmosférica, Termómetro seco y Humedad relativa.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="RelativeHumidity"> Humedad relativa. </param>
        /// <returns> Termómetro húmedo </returns>
        public static double CalculateSpecificHumidityByRelativeHumidity(double AtmospherePressure, double DryThermometer, double RelativeHumidity)
        {
            return CalculateSpecificHumidity(AtmospherePressure, DryThermometer, CalculateWetThermometer(AtmospherePressure, DryThermometer, RelativeHumidity));
        }

        /// <summary>
        /// Calcula la Humedad Relativa en base a la presión atmosférica, Termómetro seco y Humedad Específica.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="SpecificHumidity"> Humedad Específica. </param>
        /// <param name="CorrectResult"> Corregir el resultado. </param>
        /// <returns> Humedad relativa. </returns>
        public static double CalculateRelativeHumidityBySpecificHumidity(double AtmospherePressure, double DryThermometer, double SpecificHumidity, bool CorrectResult = false)
        {
            double L_RelativeHumidity = 0;
            double L_WetThermometer = 0;
            if(SpecificHumidity > 0)
            {
                L_WetThermometer = DryThermometer;
            }
            double L_IncreaseThermometer = 1;
            double L_CalculatedSpecificHumidity = SpecificHumidity + 0.00001;
            while(L_CalculatedSpecificHumidity > SpecificHumidity)
            {
                double L_PreviousSpecificHumidity = L_CalculatedSpecificHumidity;
                L_RelativeHumidity = CalculateRelativeHumidity(AtmospherePressure, DryThermometer, L_WetThermometer, out L_CalculatedSpecificHumidity, CorrectResult);
                if(L_CalculatedSpecificHumidity > SpecificHumidity)
                {
                    L_WetThermometer -= L_IncreaseThermometer;
                }
                else
                {
                    if(L_IncreaseThermometer > CPsychrometricHelper.MinimumThermometerIncreaser)
                    {
                        L_WetThermometer += L_IncreaseThermometer;
                        if(L_WetThermometer > DryThermometer)
                        {
                            L_WetThermometer = DryThermometer;
                        }
                        L_IncreaseThermometer = L_IncreaseThermometer / 10;
                        L_CalculatedSpecificHumidity = L_PreviousSpecificHumidity;
                    }
                }

            }
            return CorrectRelativeHumidity(L_RelativeHumidity);
        }

        /// <summary>
        /// Calcula la Humedad Relativa en base a la presión atmosférica, Termómetro seco y entalpía.
        /// </summary>
        /// <param name="AtmospherePressure">Presión atmosférica.</param>
        /// <param name="DryThermometer">Termómetro seco.</param>
        /// <param name="Enthalpy">entalpía.</param>
        /// <param name="CorrectResult">Corregir el resultado.</param>
        /// <returns> Humedad Relativa. </returns>
        public static double CalculateRelativeHumidityByEnthalpy(double AtmospherePressure, double DryThermometer, double Enthalpy, bool CorrectResult = false)
        {
            double L_RelativeHumidity = 0;
            double L_WetThermometer = 0;
            if(Enthalpy > 0)
            {
                L_WetThermometer = DryThermometer;
            }
            double L_IncreaseThermometer = 1;
            double L_SpecificHumidity = 0;
            double L_CalculatedEnthalpy = Enthalpy + 0.00001;
            while(L_CalculatedEnthalpy > Enthalpy)
            {
                double L_PreviousEnthalpy = L_CalculatedEnthalpy;
                L_RelativeHumidity = CalculateRelativeHumidity(AtmospherePressure, DryThermometer, L_WetThermometer, out L_SpecificHumidity, out L_CalculatedEnthalpy, CorrectResult);
                if(L_CalculatedEnthalpy > Enthalpy)
                {
                    L_WetThermometer -= L_IncreaseThermometer;
                }
                else
                {
                    if(L_IncreaseThermometer > CPsychrometricHelper.MinimumThermometerIncreaser)
                    {
                        L_WetThermometer += L_IncreaseThermometer;
                        if(L_WetThermometer > DryThermometer)
                        {
                            L_WetThermometer = DryThermometer;
                        }
                        L_IncreaseThermometer = L_IncreaseThermometer / 10;
                        L_CalculatedEnthalpy = L_PreviousEnthalpy;
                    }
                }

            }
            return CorrectRelativeHumidity(L_RelativeHumidity);
        }

        /// <summary>
        /// Calcula la entalpía en base a la presión atmosférica, Termómetro seco y Termómetro húmedo.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <returns> Entalpía. </returns>
        public static double CalculateEnthalpy(double AtmospherePressure, double DryThermometer, double WetThermometer)
        {
            double L_SpecificHumidity = 0;
            double L_Enthalpy = 0;
            CalculateRelativeHumidity(AtmospherePressure, DryThermometer, WetThermometer, out L_SpecificHumidity, out L_Enthalpy);
            return L_Enthalpy;
        }

        #endregion

        #region CalculateWetThermometer

        /// <summary>
        /// Calcula el termómetro húmedo en base a la presión atmosférica, Termómetro seco y Humedad Relativa.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="RelativeHumidity"> Humedad relativa. </param>
        /// <param name="CorrectResult"> Corregir el resultado. </param>
        /// <returns> Termómetro húmedo. </returns>
        public static double CalculateWetThermometer(double AtmospherePressure, double DryThermometer, double RelativeHumidity, bool CorrectResult = false)
        {
            if (RelativeHumidity <= 0)
            {
                RelativeHumidity = 0.1;
            }

            double L_WetThermometer = DryThermometer - Math.Abs(DryThermometer) / 2 - 10;
            double L_IncreaseThermometer = 1;
            double L_CalculatedRelativeHumidity = 0;
            while (L_CalculatedRelativeHumidity < RelativeHumidity)
            {
                double L_PreviousRelativeHumidity = L_CalculatedRelativeHumidity;
                L_CalculatedRelativeHumidity = CalculateRelativeHumidity(AtmospherePressure, DryThermometer, L_WetThermometer, CorrectResult);
                if (L_CalculatedRelativeHumidity < RelativeHumidity)
                {
                    L_WetThermometer += L_IncreaseThermometer;
                }
                else
                {
                    if(L_IncreaseThermometer > CPsychrometricHelper.MinimumThermometerIncreaser)
                    {
                        L_WetThermometer -= L_IncreaseThermometer;
                        L_IncreaseThermometer = L_IncreaseThermometer / 10;
                        L_CalculatedRelativeHumidity = L_PreviousRelativeHumidity;
                    }
                }
            }

            if (L_WetThermometer > DryThermometer)
            {
                L_WetThermometer = DryThermometer;
            }

            return L_WetThermometer;
        }

        /// <summary>
        /// Calcula el termómetro seco en base a la presión atmosférica, Termómetro húmedo y Humedad Relativa.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <param name="RelativeHumidity"> Humedad relativa. </param>
        /// <param name="CorrectResult"> Corregir el resultado. </param>
        /// <returns> Termómetro seco. </returns>
        public static double CalculateDryThermometer(double AtmospherePressure, double WetThermometer, double RelativeHumidity, bool CorrectResult = false)
        {
            if (RelativeHumidity <= 0)
            {
                RelativeHumidity = 0.1;
            }

            double L_DryThermometer = WetThermometer;
            double L_IncreaseThermometer = 1;
            double L_Result = WetThermometer - 15;

            while (L_Result < WetThermometer)
            {
                double L_PreviousResult = L_Result;
                L_Result = CalculateWetThermometer(AtmospherePressure, L_DryThermometer, RelativeHumidity, CorrectResult);
                if (L_Result < WetThermometer)
                {
                    L_DryThermometer += L_IncreaseThermometer;
                }
                else
                {
                    if(L_IncreaseThermometer > CPsychrometricHelper.MinimumThermometerIncreaser)
                    {
                        L_DryThermometer -= L_IncreaseThermometer;
                        L_IncreaseThermometer = L_IncreaseThermometer / 10;
                        L_Result = L_PreviousResult;
                    }
                }
            }

            return L_DryThermometer;
        }

        /// <summary>
        /// Corrige el termómetro húmedo.
        /// </summary>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <returns> Termómetro húmedo. </returns>
        public static double CorrectWetThermometer(double DryThermometer, double WetThermometer)
        {
            if (WetThermometer > DryThermometer)
            {
                return DryThermometer;
            }

            return WetThermometer;
        }

        /// <summary>
        /// Corrige la humedad relativa entre 0 y 100.
        /// </summary>
        /// <param name="RelativeHumidity"> Humedad Relativa. </param>
        /// <returns> Humedad relativa. </returns>
        public static double CorrectRelativeHumidity(double RelativeHumidity)
        {
            if(RelativeHumidity > MaxPercentage)
            {
                return MaxPercentage;
            }
            if(RelativeHumidity <= 0)
            {
                return MinimumRelativeHumidity;
            }
            
            return RelativeHumidity;
        }

        #endregion

        #region CalculateAirFlow

        /// <summary>
        /// Calcula volumen específico en base a la presión atmosférica, Termómetro seco y Humedad Específica.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="SpecificHumidity"> Humedad Específica. </param>
        /// <returns> Volumen Específico. </returns>
        public static double CalculateSpecificVolume(double AtmospherePressure, double DryThermometer, double SpecificHumidity)
        {
            return UnitConverter.CUnitConverter.Joule_KilogramToKilojoule_Kilogram(SpecificGasForDryAirConstant) * UnitConverter.CUnitConverter.CelciusToKelvin(DryThermometer) *
                    (1 + SpecificVolumeConstant * SpecificHumidity) / UnitConverter.CUnitConverter.PascalToKilopascal(AtmospherePressure);
        }

        /// <summary>
        /// Calcula el Flujo de Aire másico.
        /// </summary>
        /// <param name="AirFlow"> Flujo de aire. </param>
        /// <param name="AirDensity"> Densidad del aire. </param>
        /// <returns> Flujo de Aire másico. </returns>
        public static double CalculateMassAirFlow(double AirFlow, double AirDensity = 0)
        {
            if(AirDensity == 0)
            {
                AirDensity = CPsychrometricHelper.StandardAirDensity;
            }

            return AirFlow * AirDensity;
        }

        /// <summary>
        /// Calcula el Flujo de Aire Másico por Segundo.
        /// </summary>
        /// <param name="AirFlow"> Flujo de aire. </param>
        /// <param name="AirDensity"> Densidad del aire. </param>
        /// <returns> Flujo de Aire Másico por Segundo. </returns>
        public static double CalculateMassAirFlowSecond(double AirFlow, double AirDensity = 0)
        {
            return UnitConverter.CUnitConverter.Kilogram_HourToKilogram_Second(CalculateMassAirFlow(AirFlow, AirDensity));
        }

        /// <summary>
        /// Calcula el Flujo de Aire Másico por Segundo.
        /// </summary>
        /// <param name="AirFlow"> Flujo de Aire. </param>
        /// <returns> Flujo de Aire Másico por Segundo. </returns>
        public static double CalculateAirFlowSecond(double AirFlow)
        {
            return UnitConverter.CUnitConverter.Meter_Cube_HourToMeter_Cube_Second(AirFlow);
        }

        /// <summary>
        /// Calcula el caudal standar de aire en base al caudal, Termómetro seco y Humedad relativa.
        /// </summary>
        /// <param name="AirFlow"> Flujo de Aire. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="RelativeHumidity"> Humedad relativa. </param>
        /// <returns> Caudal estándar de aire. </returns>
        public static double CalculateStandardAirFlow(double AirFlow, double DryThermometer, double RelativeHumidity)
        {
            return AirFlow / CalculateAirDensity(AtmospherePressure, DryThermometer, RelativeHumidity) * CPsychrometricHelper.StandardAirDensity;
        }

        /// <summary>
        /// Calcula el caudal de aire dependiendo si es standar o actual.
        /// </summary>
        /// <param name="ActualAirFlow"> Caudal Actual. </param>
        /// <param name="AirFlow"> Flujo de Aire. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="RelativeHumidity"> Humedad relativa. </param>
        /// <returns> Caudal de aire. </returns>
        public static double CalculateAirFlow(bool ActualAirFlow, double AirFlow, double DryThermometer, double RelativeHumidity)
        {
            if(ActualAirFlow == false)
            {
                return CalculateStandardAirFlow(AirFlow, DryThermometer, RelativeHumidity);
            }

            return AirFlow;
        }

        #endregion

        #region CalculateCondensation

        /// <summary>
        /// Calcula la condensación de aire.
        /// </summary>
        /// <param name="AirFlow"> Flujo de Aire. </param>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer1"> Termómetro seco 1. </param>
        /// <param name="WetThermometer1"> Termómetro húmedo 1. </param>
        /// <param name="DryThermometer2"> Termómetro seco 2. </param>
        /// <param name="WetThermometer2"> Termómetro húmedo 2. </param>
        /// <param name="Round"> Redondear el valor. </param>
        /// <returns> Condensación. </returns>
        public static double CalculateAirCondensation(double AirFlow, double AtmospherePressure, double DryThermometer1, double WetThermometer1, double DryThermometer2, double WetThermometer2, bool Round = true)
        {
            double L_Condensation = CalculateAirDensity(AtmospherePressure, DryThermometer1, CalculateRelativeHumidity(AtmospherePressure, DryThermometer1, WetThermometer1)) * (CalculateSpecificHumidity(AtmospherePressure, DryThermometer1, WetThermometer1) - CalculateSpecificHumidity(AtmospherePressure, DryThermometer2, WetThermometer2));

            if(L_Condensation <= 0)
            {
                L_Condensation = 0;
            }
            else
            {
                L_Condensation = AirFlow * L_Condensation;
            }

            if(Round == true)
            {
                L_Condensation = Math.Round(L_Condensation, 4);
            }

            return L_Condensation;
        }

        #endregion

        #region PH

        #region Atmosphere

        /// <summary>
        /// Calcula la presión atmosférica.
        /// </summary>
        /// <param name="Altitude">Altitud (metros). </param>
        /// <returns> Presión atmosférica (Pa). </returns>
        public static double CalculateAtmospherePressure(double Altitude)
        {
            return CorrectPressureDrop(AtmospherePressure * Math.Pow(1 - AtmospherePressureConstant1 * Math.Pow(10, -5) * Altitude, AtmospherePressureConstant2));
        }

        /// <summary>
        /// Calcula la densidad del aire seco.
        /// </summary>
        /// <param name="AtmospherePressure">Presión atmosférica (Pa). </param>
        /// <param name="DryThermometer"> Temperatura de bulbo seco (°C). </param>
        /// <returns>Densidad del aire seco (Kg/㎥).</returns>
        public static double CalculateDryAirDensity(double AtmospherePressure, double DryThermometer)
        {
            return AtmospherePressure / (SpecificGasForDryAirConstant * UnitConverter.CUnitConverter.CelciusToKelvin(DryThermometer));
        }

        /// <summary>
        /// Calcula la densidad del aire húmedo.
        /// </summary>
        /// <param name="AtmospherePressure">Presión atmosférica (Pa). </param>
        /// <param name="DryThermometer">Temperatura de bulbo seco (°C).</param>
        /// <param name="RelativeHumidity"> Humedad relativa (%). </param>
        /// <param name="UseDryAirDensity"> Para uso de la densidad del aire seco. </param>
        /// <returns>Decimal con la densidad del aire disponible con 4 decimales.</returns>
        public static double CalculateAirDensity(double AtmospherePressure, double DryThermometer, double RelativeHumidity, bool UseDryAirDensity = false)
        {
            double L_DryAirDensity = CalculateDryAirDensity(AtmospherePressure, DryThermometer);
            double L_WetThermometer = CalculateWetThermometer(AtmospherePressure, DryThermometer, RelativeHumidity);
            double L_SpecificHumidity = CalculateSpecificHumidity(AtmospherePressure, DryThermometer, L_WetThermometer);
            return Math.Round(L_DryAirDensity * ((1 + L_SpecificHumidity) / (1 + (UseDryAirDensity == true ? L_DryAirDensity : GasRatioBetweenWaterVaporAndAir) * L_SpecificHumidity)), 4);
        }

        #endregion

        #region DewPoint / Efficiency

        /// <summary>
        /// Calcula la subparte del punto de rocío.
        /// </summary>
        /// <param name="DryThermometer"> Temperatura seca. </param>
        /// <returns> Subparte del punto de rocío. </returns>
        public static double CalculateSubDewPoint(double DryThermometer)
        {
            double L_SubDewPoint = DewPointConstant1 + DryThermometer;

            if(L_SubDewPoint == 0)
            {
                return 0;
            }

            return DewPointConstant2 * DryThermometer / L_SubDewPoint;
        }

        /// <summary>
        /// Calcula el punto de rocío.
        /// </summary>
        /// <param name="DryThermometer"> Temperatura seca. </param>
        /// <param name="RelativeHumidity">Humedad Relativa.</param>
        /// <returns> Punto de rocío. </returns>
        public static double CalculateDewPoint(double DryThermometer, double RelativeHumidity)
        {
            double L_Denominator = RelativeHumidity != 0 ? DewPointConstant2 - Math.Log(RelativeHumidity / 100) - CalculateSubDewPoint(DryThermometer) : 0;
            if(L_Denominator == 0)
            {
                return 0;
            }

            return DewPointConstant1 * (Math.Log(RelativeHumidity / 100) + CalculateSubDewPoint(DryThermometer)) / L_Denominator;
        }

        /// <summary>
        /// Calcula la eficiencia de la mezcla.
        /// </summary>
        /// <param name="FreshAirThermometer">Temperatura Aire exterior.</param>
        /// <param name="SupplyAirThermometer">Temperatura de impulsión.</param>
        /// <param name="ReturnAirThermometer">Temperatura de retorno.</param>
        /// <returns> Eficiencia de la mezcla. </returns>
        public static double CalculateEfficiency(double FreshAirThermometer, double SupplyAirThermometer, double ReturnAirThermometer)
        {
            double L_Denominator = ReturnAirThermometer - FreshAirThermometer;

            if(L_Denominator == 0)
            {
                return 0;
            }

            return 100 * ((SupplyAirThermometer - FreshAirThermometer) / L_Denominator);
        }

        #endregion

        #region SaturationTemperatureAndPressures

        /// <summary>
        /// Calcula el valor de saturación del valor.
        /// </summary>
        /// <param name="Value"> Valor. </param>
        /// <param name="Pressure"> Valor de humedad. </param>
        /// <returns> Valor de saturación. </returns>
        public static double CalculateSaturationValue(double Value, bool Pressure)
        {
            int L_TemperatureIndex = Pressure == true ? 0 : 1;
            int L_PressureIndex = Pressure == true ? 1 : 0;

            for (int L_Index = 0; L_Index < SaturationTemperaturesAndPressures.Length; L_Index++)
            {
                double[] L_TemperatureAndPressure = SaturationTemperaturesAndPressures[L_Index];
                double[] L_PreviousTemperatureAndPressure = L_Index > 0 ? SaturationTemperaturesAndPressures[L_Index - 1] : null;
                double[] L_NextTemperatureAndPressure = L_Index < SaturationTemperaturesAndPressures.Length - 1 ? SaturationTemperaturesAndPressures[L_Index + 1] : null;

                // first value
                if ((L_Index == 0 && Value < L_TemperatureAndPressure[L_TemperatureIndex]) ||
                    (L_NextTemperatureAndPressure != null && Value >= L_TemperatureAndPressure[L_TemperatureIndex] && Value < L_NextTemperatureAndPressure[L_TemperatureIndex]))
                {
                    return CalculateInterpolation(L_TemperatureAndPressure[L_PressureIndex], L_NextTemperatureAndPressure[L_PressureIndex],
                                          L_TemperatureAndPressure[L_TemperatureIndex], L_NextTemperatureAndPressure[L_TemperatureIndex], Value);
                }
                // Last value
                else if (L_PreviousTemperatureAndPressure != null && L_Index == SaturationTemperaturesAndPressures.Length - 1 &&
                    Value > L_TemperatureAndPressure[L_TemperatureIndex])
                {
                    return CalculateInterpolation(L_PreviousTemperatureAndPressure[L_PressureIndex], L_TemperatureAndPressure[L_PressureIndex],
                                          L_PreviousTemperatureAndPressure[L_TemperatureIndex], L_TemperatureAndPressure[L_TemperatureIndex], Value);
                }
            }

            return 0;
        }

        /// <summary>
        /// Calcula la presión de saturación del agua.
        /// </summary>
        /// <param name="Temperature"> Temperatura. </param>
        /// <returns> Presión de saturación. </returns>
        public static double CalculateSaturationPressure(double Temperature)
        {
            if (Temperature <= 0)
            {
                return 0;
            }
            return CalculateSaturationValue(Temperature, true);
        }

        /// <summary>
        /// Calcula la presión de saturación del agua.
        /// </summary>
        /// <param name="Pressure"> Presión. </param>
        /// <returns> Presión de saturación. </returns>
        public static double CalculateSaturationTemperature(double Pressure)
        {
            if (Pressure <= 0)
            {
                return 0;
            }

            return CalculateSaturationValue(Pressure, false);
        }

        /// <summary>
        /// Calcula la presión de saturación del agua.
        /// </summary>
        /// <param name="Temperature"> Temperatura. </param>
        /// <param name="ForRelativeHumidity">Para realizar el cálculo para la Humedad Relativa. </param>
        /// <returns> Presión de saturación. </returns>
        public static double CalculateWaterVaporSaturationPressure(double Temperature, bool ForRelativeHumidity = false)
        {
            double L_Kelvin = UnitConverter.CUnitConverter.CelciusToKelvin(Temperature);
            double L_Result = 0;

            if ((Temperature > 0 || ForRelativeHumidity == true))
            {
                L_Result = WaterVaporSaturationPressureConstants[7] / L_Kelvin + (ForRelativeHumidity == true ? 1.3914993 : WaterVaporSaturationPressureConstants[8]) +
                        WaterVaporSaturationPressureConstants[9] * L_Kelvin + WaterVaporSaturationPressureConstants[10] * Math.Pow(L_Kelvin, 2) +
                        WaterVaporSaturationPressureConstants[11] * Math.Pow(L_Kelvin, 3) + WaterVaporSaturationPressureConstants[12] * Math.Log(L_Kelvin);

                return ForRelativeHumidity == false ? Math.Exp(L_Result) : L_Result;
            }
            else if(Temperature == 0)
            {
                return 0.6112;
            }
            else
            {
                L_Result = WaterVaporSaturationPressureConstants[0] / L_Kelvin + WaterVaporSaturationPressureConstants[1] +
                        WaterVaporSaturationPressureConstants[2] * L_Kelvin + WaterVaporSaturationPressureConstants[3] * Math.Pow(L_Kelvin, 2) +
                        WaterVaporSaturationPressureConstants[4] * Math.Pow(L_Kelvin, 3) + WaterVaporSaturationPressureConstants[5] * Math.Pow(L_Kelvin, 4) +
                        WaterVaporSaturationPressureConstants[6] * Math.Log(L_Kelvin);

                return Math.Exp(L_Result) / 1000;
            }
        }

        /// <summary>
        /// Calcula la humedad específica de la presión.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="SaturationPressure"> Presión de saturación. </param>
        /// <returns> Humedad específica de la presión. </returns>
        public static double CalculatePressureSpecificHumidity(double AtmospherePressure, double SaturationPressure)
        {
            double L_Denominator = UnitConverter.CUnitConverter.PascalToKilopascal(AtmospherePressure) - SaturationPressure;

            if (L_Denominator == 0)
            {
                L_Denominator = 1;
            }

            return RatioBetweenMolarMassOfWaterAndOneOfDryAir * (SaturationPressure / L_Denominator);
        }

        /// <summary>
        /// Calcula el valor de humedad de la temperatura.
        /// </summary>
        /// <param name="SpecificHumidity"> Humedad específica. </param>
        /// <param name="Temperature"> Temperatura. </param>
        /// <returns> Valor de humedad de la temperatura. </returns>
        public static double CalculateTemperatureSpecificHumidity(double SpecificHumidity, double Temperature)
        {
            return (LatentHeatOfVaporisationAtZeroDegree - TemperatureSpecificHumidityConstant * Temperature) * SpecificHumidity;
        }

        /// <summary>
        /// Calcula la humedad específica de los termómetros.
        /// </summary>
        /// <param name="SpecificHumidity"> Humedad específica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="WetThermometer"> Termómetro húmedo. </param>
        /// <returns> Humedad específica de los termómetros. </returns>
        public static double CalculateDryAndWetThermometerSpecificHumidity(double SpecificHumidity, double DryThermometer, double WetThermometer)
        {
            return (CalculateTemperatureSpecificHumidity(SpecificHumidity, WetThermometer) - (DryThermometer - WetThermometer)) /
                    (LatentHeatOfVaporisationAtZeroDegree + DryAndWetThermometerSpecificHumidityConstant * DryThermometer - WaterSpecificEnthalpy * WetThermometer);
        }

        /// <summary>
        /// Calcula el ratio específico de la humedad.
        /// </summary>
        /// <param name="WetThermometerSpecificHumidity"> Humedad específica del termómetro húmedo. </param>
        /// <param name="DryAndWetThermometerSpecificHumidity"> Humedad específica de los termómetros. </param>
        /// <returns> Ratio específico de la humedad. </returns>
        public static double CalculateSpecificHumidityRatio(double WetThermometerSpecificHumidity, double DryAndWetThermometerSpecificHumidity)
        {
            return WetThermometerSpecificHumidity / DryAndWetThermometerSpecificHumidity;
        }

        /// <summary>
        /// Calcula la Humedad Relativa del Ratio de la Humedad.
        /// </summary>
        /// <param name="HumidityRatio"> Ratio de la Humedad. </param>
        /// <param name="DrySaturationPressure"> Presión de saturación seca. </param>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <returns> Humedad Relativa del Ratio de la Humedad. </returns>
        public static double CalculateRelativeHumidityByHumidityRatio(double HumidityRatio, double DrySaturationPressure, double AtmospherePressure)
        {
            return HumidityRatio / (1 - (1 - HumidityRatio) * (DrySaturationPressure / UnitConverter.CUnitConverter.PascalToKilopascal(AtmospherePressure)));
        }

        /// <summary>
        /// Calcula la entalpía.
        /// </summary>
        /// <param name="DryThermometer">Termómetro Seco.</param>
        /// <param name="SpecificHumidity">Humedad Específica.</param>
        /// <returns>Entalpía.</returns>
        public static double CalculateEnthalpy(double DryThermometer, double SpecificHumidity)
        {
            return 1.006 * DryThermometer + SpecificHumidity * (LatentHeatOfVaporisationAtZeroDegree + DryAndWetThermometerSpecificHumidityConstant * DryThermometer);
        }

        /// <summary>
        /// Calcula la presión de saturación de la temperatura intersección.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="SpecificHumidity"> Humedad específica. </param>
        /// <returns> La presión de saturación de la temperatura intersección.</returns>
        public static double CalculateTemperatureIntersectionSaturationPressure(double AtmospherePressure, double SpecificHumidity)
        {
            return UnitConverter.CUnitConverter.PascalToKilopascal(AtmospherePressure) * SpecificHumidity / (RatioBetweenMolarMassOfWaterAndOneOfDryAir + SpecificHumidity);
        }

        /// <summary>
        /// Calcula la temperatura del punto de rocío.
        /// </summary>
        /// <param name="SaturationPressure"> Presión de saturación. </param>
        /// <returns> Temperatura del punto de rocío. </returns>
        public static double CalculateDewPointTemperature(double SaturationPressure)
        {
            double L_Log = 0;

            if (SaturationPressure > 0)
            {
                L_Log = Math.Log(SaturationPressure);
            }

            return DewPointTemperatureConstants[0] + DewPointTemperatureConstants[1] * L_Log + DewPointTemperatureConstants[2] * Math.Pow(L_Log, 2) +
                DewPointTemperatureConstants[3] * Math.Pow(L_Log, 3) + DewPointTemperatureConstants[4] * Math.Pow(SaturationPressure, DewPointTemperatureConstants[5]);
        }

        /// <summary>
        /// Calcula el valor del termómetro húmedo a través de la humedad específica.
        /// </summary>
        /// <param name="AtmospherePressure"> Presión atmosférica. </param>
        /// <param name="DryThermometer"> Termómetro seco. </param>
        /// <param name="SpecificHumidity"> Humedad específica. </param>
        /// <returns> Valor del termómetro húmedo. </returns>
        public static double CalculateWetThermometerBySpecificHumidity(double AtmospherePressure, double DryThermometer, double SpecificHumidity)
        {
            double L_Result = 0;
            for (double L_WetThermometer = 0; L_WetThermometer <= DryThermometer; L_WetThermometer += 0.2)
            {
                double L_WaterVaporSaturationPressure = CalculateWaterVaporSaturationPressure(L_WetThermometer);
                double L_NewSpecificHumidity = CalculateDryAndWetThermometerSpecificHumidity(CalculatePressureSpecificHumidity(AtmospherePressure,
                                                                                L_WaterVaporSaturationPressure), DryThermometer, L_WetThermometer);
                if (L_NewSpecificHumidity > SpecificHumidity)
                {
                    L_Result = L_WetThermometer - 0.2;
                    break;
                }
            }
            return L_Result;
        }

        #endregion

        #endregion

        #region CalculateCoilTemperature

        #region Miscellaneous

        #region Capacity

        /// <summary>
        /// Calcula la capacidad.
        /// </summary>
        /// <param name="AirFlow"> Caudal en m³/h. </param>
        /// <param name="AirDensity"> Densidad del Aire. </param>
        /// <param name="InletEnthalpy"> Entalpía de Entrada. </param>
        /// <param name="OutletEnthalpy"> Entalpía de Salida. </param>
        /// <returns> Capacidad en kW. </returns>
        public static double CalculateCapacity(double AirFlow, double AirDensity, double InletEnthalpy, double OutletEnthalpy)
        {
            return UnitConverter.CUnitConverter.Kilojoule_HourToKilowatt(AirFlow * AirDensity * Math.Abs(InletEnthalpy - OutletEnthalpy));
        }

        /// <summary>
        /// Calcula la capacidad.
        /// </summary>
        /// <param name="AirFlow"> Caudal en m³/h. </param>
        /// <param name="AirDensity"> Densidad del Aire. </param>
        /// <param name="InletDryThermometer"> Temperatura de Entrada de Bulbo Seco. </param>
        /// <param name="InletWetThermometer"> Temperatura de Entrada de Bulbo Húmedo. </param>
        /// <param name="OutletDryThermometer"> Temperatura de Salida de Bulbo Seco. </param>
        /// <param name="OutletWetThermometer"> Temperatura de Salida de Bulbo Húmedo. </param>
        /// <returns> Capacidad en kW. </returns>
        public static double CalculateCapacity(double AirFlow, double AirDensity, double InletDryThermometer, double InletWetThermometer, double OutletDryThermometer, double OutletWetThermometer)
        {
            return CalculateCapacity(AirFlow, AirDensity, CalculateEnthalpy(AtmospherePressure, InletDryThermometer, InletWetThermometer), CalculateEnthalpy(AtmospherePressure, OutletDryThermometer, OutletWetThermometer));
        }

        /// <summary>
        /// Calcula la capacidad sensible.
        /// </summary>
        /// <param name="MaximumCapacity"> Capacidad máxima. </param>
        /// <param name="AirFlow">Caudal</param>
        /// <param name="AirDensity"> Densidad del Aire. </param>
        /// <param name="InletDryThermometer">Temperatura seca de entrada.</param>
        /// <param name="OutletDryThermometer">Temperatura seca de salida.</param>
        /// <param name="Count">Cantidad de coils totales.</param>
        /// <returns> Capacidad sensible. </returns>
        public static double CalculateSensibleCapacity(double MaximumCapacity, double AirFlow, double AirDensity, double InletDryThermometer, double OutletDryThermometer, int Count = 1)
        {
            double L_SensibleCapacity = InletDryThermometer > OutletDryThermometer ? (UnitConverter.CUnitConverter.Kilojoule_HourToKilowatt(AirFlow * AirDensity * (InletDryThermometer - OutletDryThermometer)) / Count) : MaximumCapacity;
            if(L_SensibleCapacity > MaximumCapacity)
            {
                L_SensibleCapacity = MaximumCapacity;
            }
            return L_SensibleCapacity;
        }

        /// <summary>
        /// Calcula la razón de la capacidad sensible.
        /// </summary>
        /// <param name="Capacity">Capacidad </param>
        /// <param name="SensibleCapacity">Capacidad sensible</param>
        /// <returns>Razón de la capacidad sensible</returns>
        public static double CalculateSensibleCapacityRatio(double Capacity, double SensibleCapacity)
        {
            if(Capacity == 0)
            {
                return 0;
            }

            return (SensibleCapacity / Capacity) * 100;
        }

        /// <summary>
        /// Calcula la temperatura.
        /// </summary>
        /// <param name="AirFlow"> Caudal en m³/h. </param>
        /// <param name="AirDensity"> Densidad del Aire. </param>
        /// <param name="InletDryThermometer"> Temperatura de Entrada de Bulbo Seco. </param>
        /// <param name="InletWetThermometer"> Temperatura de Entrada de Bulbo Húmedo. </param>
        /// <param name="OutletDryThermometer"> Temperatura de Salida de Bulbo Seco. </param>
        /// <param name="OutletWetThermometer"> Temperatura de Salida de Bulbo Húmedo. </param>
        /// <returns> Capacidad en kW. </returns>
        public static double CalculateTemperature(double AirFlow, double AirDensity, double InletDryThermometer, double InletWetThermometer, double OutletDryThermometer, double OutletWetThermometer)
        {
            return CalculateCapacity(AirFlow, AirDensity, CalculateEnthalpy(AtmospherePressure, InletDryThermometer, InletWetThermometer), CalculateEnthalpy(AtmospherePressure, OutletDryThermometer, OutletWetThermometer));
        }

        #endregion

        #region Velocity

        /// <summary>
        /// Obtener la altura.
        /// </summary>
        /// <param name="Area"> Superficie [㎡]. </param>
        /// <param name="Width"> Ancho [mm]. </param>
        /// <returns> Altura. </returns>
        public static double GetHeight(double Area, double Width)
        {
            if (Area == 0 || Width == 0)
            {
                return 0;
            }

            return UnitConverter.CUnitConverter.Meter_SquareToMillimeter_Square(Area) / Width;
        }

        /// <summary>
        /// Obtener el caudal.
        /// </summary>
        /// <param name="AirVelocity"> Velocidad del aire [m/s]. </param>
        /// <param name="Area"> Superficie [㎡]. </param>
        /// <returns> Caudal. </returns>
        public static double GetAirFlow(double AirVelocity, double Area)
        {
            return AirVelocity * Area * UnitConverter.CUnitConverter.HourToSecond(1);
        }

        /// <summary>
        /// Obtener el caudal.
        /// </summary>
        /// <param name="AirVelocity"> Velocidad del aire [m/s]. </param>
        /// <param name="Width"> Ancho [mm]. </param>
        /// <param name="Height"> Alto [mm]. </param>
        /// <returns> Caudal. </returns>
        public static double GetAirFlow(double AirVelocity, double Width, double Height)
        {
            return GetAirFlow(AirVelocity, GetArea(Width, Height));
        }

        /// <summary>
        /// Obtener la superficie.
        /// </summary>
        /// <param name="Width"> Ancho [mm]. </param>
        /// <param name="Height"> Alto [mm]. </param>
        /// <returns> Superficie de la planta [㎡]. </returns>
        public static double GetArea(double Width, double Height)
        {
            return UnitConverter.CUnitConverter.Millimeter_SquareToMeter_Square(Width * Height);
        }

        /// <summary>
        /// Obtener la superficie en base al caudal.
        /// </summary>
        /// <param name="AirFlow"> Caudal [m³/h]. </param>
        /// <param name="AirVelocity"> Velocidad del aire [m/s]. </param>
        /// <returns> Superficie de la planta [㎡]. </returns>
        public static double GetAreaByAirFlow(double AirFlow, double AirVelocity)
        {
            if (AirFlow == 0 || AirVelocity == 0)
            {
                return 0;
            }

            return AirFlow / UnitConverter.CUnitConverter.HourToSecond(1) / AirVelocity;
        }

        /// <summary>
        /// Obtiene el área del coil.
        /// </summary>
        /// <param name="Width"> Ancho. </param>
        /// <param name="HorizontalTubePitch"> Espaciado horizontal de los tubos. </param>
        /// <param name="VerticalTubePitch"> Espaciado vertical de los tubos. </param>
        /// <param name="FinPitch"> Espaciado de las aletas. </param>
        /// <param name="RowCount"> Cantidad de filas. </param>
        /// <param name="TubeCount"> Cantidad de tubos. </param>
        /// <returns> Área del coil. </returns>
        public static double GetCoilArea(double Width, double HorizontalTubePitch, double VerticalTubePitch, double FinPitch, int RowCount, int TubeCount)
        {
            return (Width / FinPitch) * (VerticalTubePitch * TubeCount) * (HorizontalTubePitch * RowCount) / 1000000;
        }

        /// <summary>
        /// Obtener la velocidad del aire.
        /// </summary>
        /// <param name="AirFlow"> Caudal [m³/h]. </param>
        /// <param name="Area"> Superficie [㎡]. </param>
        /// <returns> Velocidad del aire. </returns>
        public static double GetAirVelocity(double AirFlow, double Area)
        {
            if (Area <= 0)
            {
                return 0;
            }

            return AirFlow / UnitConverter.CUnitConverter.HourToSecond(1) / Area;
        }

        /// <summary>
        /// Obtener la velocidad del aire.
        /// </summary>
        /// <param name="AirFlow"> Caudal [m³/h]. </param>
        /// <param name="Width"> Ancho [mm]. </param>
        /// <param name="Height"> Alto [mm]. </param>
        /// <returns> Velocidad del aire. </returns>
        public static double GetAirVelocity(double AirFlow, double Width, double Height)
        {
            return GetAirVelocity(AirFlow, GetArea(Width, Height));
        }

        /// <summary>
        /// Calcula la interpolación de la Humedad.
        /// </summary>
        /// <param name="MinimumRange">Rango mínimo.</param>
        /// <param name="MaximumRange">Rango máximo.</param>
        /// <param name="MinimumValue">Valor Mínimo.</param>
        /// <param name="MaximumValue">Valor Máximo.</param>
        /// <param name="Value">Valor</param>
        /// <returns> Interpolación. </returns>
        public static double CalculateInterpolation(double MinimumRange, double MaximumRange, double MinimumValue, double MaximumValue, double Value)
        {
            double L_Interpolation = MinimumRange + (MaximumRange - MinimumRange) / (MaximumValue - MinimumValue) * (Value - MinimumValue);
            if(L_Interpolation < 0)
            {
                L_Interpolation = 0;
            }

            return L_Interpolation;
        }

        #endregion

        #region Balance

        /// <summary>
        /// Obtiene el punto de equilibrio.
        /// </summary>
        /// <param name="AirFlow1"> Caudal 1 </param>
        /// <param name="AirFlow2"> Caudal 2 </param>
        /// <param name="Thermometer1"> Temperatura 1 </param>
        /// <param name="Thermometer2"> Temperatura 2 </param>
        /// <returns> Punto de equilibrio. </returns>
        public static double GetCoilFluidTemperatureBalancePoint(double AirFlow1, double AirFlow2, double Thermometer1, double Thermometer2)
        {
            return (AirFlow1 * Thermometer1 + AirFlow2 * Thermometer2) / (AirFlow1 + AirFlow2);
        }

        #endregion

        #region FrictionLoss

        /// <summary>
        /// Calcular la pérdida por fricción.
        /// </summary>
        /// <param name="Velocity">Velocidad.</param>
        /// <param name="Length"> Longitud. </param>
        /// <param name="FrictionCoefficient"> Coeficiente de fricción. </param>
        /// <returns> Pérdida por fricción. </returns>
        public static double CalculateFrictionPressureDrop(double Velocity, double Length, double FrictionCoefficient)
        {
            return Math.Pow(Velocity, 2) * Length * FrictionCoefficient / 1000;
        }

        /// <summary>
        /// Calcular la pérdida por fricción.
        /// </summary>
        /// <param name="AirFlow">Flujo de aire.</param>
        /// <param name="Width">Ancho.</param>
        /// <param name="Height">Alto.</param>
        /// <param name="Length">Longitud.</param>
        /// <param name="FrictionCoefficient">Coeficiente de fricción.</param>
        /// <returns>Pérdida por fricción.</returns>
        public static double CalculateFrictionPressureDrop(double AirFlow, double Width, double Height, double Length, double FrictionCoefficient)
        {
            return CalculateFrictionPressureDrop(GetAirVelocity(AirFlow, Width, Height), Length, FrictionCoefficient);
        }

        #endregion

        #region PressureDrop

        /// <summary>
        /// Calcular la pérdida de carga.
        /// </summary>
        /// <param name="NominalPressureDrop">Pérdida de carga nominal.</param>
        /// <param name="NominalAirVelocity">Velocidad del Aire nominal.</param>
        /// <param name="AirVelocity">Velocidad del Aire</param>
        /// <param name="N">Número de calculo.</param>
        /// <returns> Pérdida de carga. </returns>
        public static double CalculatePressureDrop(double NominalPressureDrop, double NominalAirVelocity, double AirVelocity, double N)
        {
            return Math.Max(CorrectPressureDrop(NominalPressureDrop * Math.Pow(AirVelocity / NominalAirVelocity, N)), 1);
        }

        /// <summary>
        /// Calcular la pérdida de carga.
        /// </summary>
        /// <param name="MinimumPressureDrop">Presión mínima.</param>
        /// <param name="MaximumPressureDrop">Presión máxima.</param>
        /// <param name="MinimumValue">Valor mínimo.</param>
        /// <param name="MaximumValue">Valor máximo.</param>
        /// <param name="Value">Valor.</param>
        /// <returns> Pérdida de carga. </returns>
        public static double CalculatePressureDrop(double MinimumPressureDrop, double MaximumPressureDrop, double MinimumValue, double MaximumValue, double Value)
        {
            return CorrectPressureDrop(Math.Max(CalculateInterpolation(MinimumPressureDrop, MaximumPressureDrop, MinimumValue, MaximumValue, Value), 1));
        }

        /// <summary>
        /// Corrige la presión.
        /// </summary>
        /// <param name="Value"> Presión. </param>
        /// <returns> Presión corregida. </returns>
        public static double CorrectPressureDrop(double Value)
        {
            return Math.Round(Value);
        }

        #endregion

        #region FluidInOutTemperature

        /// <summary>
        /// Obtener las temperaturas de entrada y salida de fluido del coil.
        /// </summary>
        /// <param name="AirFlow1"> Caudal 1 [m³/h]. </param>
        /// <param name="AirFlow2"> Caudal 2 [m³/h]. </param>
        /// <param name="Thermometer1"> Temperatura 1 [°C]. </param>
        /// <param name="Thermometer2"> Temperatura 2 [°C]. </param>
        /// <param name="FluidInTemperature"> Temperatura de fluido de entrada [°C]. </param>
        /// <param name="FluidOutTemperature"> Temperatura de fluido de salida [°C]. </param>
        public static void GetCoilFluidInAndOutTemperature(double AirFlow1, double AirFlow2, double Thermometer1, double Thermometer2, out double FluidInTemperature, out double FluidOutTemperature)
        {
            double L_BalancePoint = GetCoilFluidTemperatureBalancePoint(AirFlow1, AirFlow2, Thermometer1, Thermometer2);
            double L_HighValue = Thermometer2 - L_BalancePoint;
            double L_LowValue = L_BalancePoint - Thermometer1;
            FluidInTemperature = L_BalancePoint + L_HighValue * 0.55;
            FluidOutTemperature = L_BalancePoint - L_LowValue * 0.55;

            if (Thermometer2 - FluidInTemperature > 9)
            {
                FluidInTemperature = Thermometer2 - 9;
            }

            if (FluidOutTemperature - Thermometer1 > 9)
            {
                FluidOutTemperature = Thermometer1 + 9;
            }
        }

        #endregion

        #region FluidFlow

        /// <summary>
        /// Calcula la capacidad del Flujo del Fluido.
        /// </summary>
        /// <param name="FluidFlow"> Flujo del Fluido. </param>
        /// <param name="WaterDensity"> Densidad del agua. </param>
        /// <param name="FluidInTemperature"> Temperatura de Entrada Del Fluido. </param>
        /// <param name="FluidOutTemperature"> Temperatura de Salida Del Fluido.  </param>
        /// <returns> Capacidad del Flujo del Fluido. </returns>
        public static double CalculateFluidFlowCapacity(double FluidFlow, double WaterDensity, double FluidInTemperature, double FluidOutTemperature)
        {
            return UnitConverter.CUnitConverter.Kilojoule_HourToKilowatt(FluidFlow * WaterDensity * Cpw * Math.Abs(FluidOutTemperature - FluidInTemperature));
        }

        /// <summary>
        /// Calcula la capacidad del Flujo del Fluido.
        /// </summary>
        /// <param name="FluidFlow"> Flujo del Fluido. </param>
        /// <param name="FluidInTemperature"> Temperatura de Entrada Del Fluido. </param>
        /// <param name="FluidOutTemperature"> Temperatura de Salida Del Fluido.  </param>
        /// <returns> Capacidad del Flujo del Fluido. </returns>
        public static double CalculateFluidFlowCapacity(double FluidFlow, double FluidInTemperature, double FluidOutTemperature)
        {
            return CalculateFluidFlowCapacity(FluidFlow, WaterDensity, FluidInTemperature, FluidOutTemperature);
        }

        /// <summary>
        /// Calcula la capacidad del Flujo del Fluido en m³/h.
        /// </summary>
        /// <param name="FluidFlow"> Flujo del Fluido. </param>
        /// <param name="FluidInTemperature"> Temperatura de Entrada Del Fluido. </param>
        /// <param name="FluidOutTemperature"> Temperatura de Salida Del Fluido.  </param>
        /// <returns> Capacidad del Flujo del Fluido. </returns>
        public static double CalculateMassFluidFlowCapacity(double FluidFlow, double FluidInTemperature, double FluidOutTemperature)
        {
            return CalculateFluidFlowCapacity(FluidFlow, 1, FluidInTemperature, FluidOutTemperature);
        }

        /// <summary>
        /// Calcula el Flujo del Fluido.
        /// </summary>
        /// <param name="Capacity"> Capacidad. </param>
        /// <param name="FluidInTemperature"> Temperatura de Entrada Del Fluido. </param>
        /// <param name="FluidOutTemperature"> Temperatura de Salida Del Fluido.  </param>
        /// <returns> Flujo del Fluido. </returns>
        public static double CalculateFluidFlow(double Capacity, double FluidInTemperature, double FluidOutTemperature)
        {
            return Capacity / 1000 / WaterDensity / Cpw / Math.Abs(FluidOutTemperature - FluidInTemperature);
        }

        /// <summary>
        /// Calcula la Temperatura del Fluido de Salida.
        /// </summary>
        /// <param name="Capacity"> Capacidad. </param>
        /// <param name="FluidFlow"> Flujo del Fluido. </param>
        /// <param name="FluidInTemperature"> Temperatura de Entrada Del Fluido.</param>
        /// <returns> Temperatura del Fluido de Salida. </returns>
        public static double CalculateFluidOutTemperature(double Capacity, double FluidFlow, double FluidInTemperature)
        {
            return Capacity / 1000 / WaterDensity / Cpw / FluidFlow + FluidInTemperature;
        }

        #endregion

        #region CoilPassCount

        /// <summary>
        /// Calcula el número de pasos en el Coil.
        /// </summary>
        /// <param name="RowCount"> Cantidad de filas. </param>
        /// <param name="TubeCount"> Cantidad de tubos. </param>
        /// <param name="CircuitCount"> Cantidad de circuitos. </param>
        /// <returns> Número de pasos del Coil. </returns>
        public static int CalculateCoilPassCount(int RowCount, int TubeCount, int CircuitCount)
        {
            if (RowCount == 0 || TubeCount == 0 || CircuitCount == 0)
            {
                return 0;
            }

            return RowCount * TubeCount / CircuitCount;
        }

        #endregion

        #endregion

        #endregion

        #region Constants

        /// <value> Presión atmosférica estándar (Pa). </value>
        public const double AtmospherePressure = 101325;

        /// <value> Densidad estándar del aire. </value>
        public const double StandardAirDensity = 1.2;

        /// <value> Densidad del agua. </value>
        public const double WaterDensity = 0.9983;

        /// <value> Calor específico del agua. </value>
        public const double Cpw = 4.183;

        /// <value> Porcentaje máximo. </value>
        public const double MaxPercentage = 100;

        /// <value> Constante específica del gas para el aire seco. </value>
        private const double SpecificGasForDryAirConstant = 287.058;

        /// <value> Constante del volumen específico. </value>
        private const double SpecificVolumeConstant = 1.6078;

        /// <value> Constante 1 de la presión atmosférica. </value>
        private const double AtmospherePressureConstant1 = 2.25577;

        /// <value> Constante 2 de la presión atmosférica. </value>
        private const double AtmospherePressureConstant2 = 5.25588;

        /// <value> Constante 1 del punto de rocío. </value>
        private const double DewPointConstant1 = 243.04;

        /// <value> Constante 2 del punto de rocío. </value>
        private const double DewPointConstant2 = 17.625;

        /// <value> Razón entre la masa molar del agua y la del aire seco. </value>
        private const double RatioBetweenMolarMassOfWaterAndOneOfDryAir = 0.62198;

        /// <value> Razón de gas entre el vapor de agua y el aire. </value>
        private const double GasRatioBetweenWaterVaporAndAir = 1.609;

        /// <value> Calor latente de vaporización a cero grados. </value>
        private const double LatentHeatOfVaporisationAtZeroDegree = 2501;

        /// <value> Constante de la humedad específica de la temperatura. </value>
        private const double TemperatureSpecificHumidityConstant = 2.381;

        /// <value> Constante de la humedad específica de los termómetros. </value>
        private const double DryAndWetThermometerSpecificHumidityConstant = 1.805;

        /// <value> Entalpía específica del agua. </value>
        private const double WaterSpecificEnthalpy = 4.186;

        /// <value> Humedad relativa mínima. </value>
        private const double MinimumRelativeHumidity = 0.01;

        /// <value> Incremento mínimo del termómetro. </value>
        private const double MinimumThermometerIncreaser = 0.0001;

        /// <value> Constantes de la Presión de saturación del agua. </value>
        private static double[] WaterVaporSaturationPressureConstants = { -5674.5359, 6.3925247, -9.677843E-03, 6.2215701E-07, 2.0747825E-09, -9.484024E-13, 4.1635019, -5800.2206, -5.516256, -0.048640239, 0.000041764768, -0.000000014452093, 6.5459673 };

        /// <value> Constantes de la temperatura del punto de rocío. </value>
        private static double[] DewPointTemperatureConstants = { 6.54, 14.526, 0.7389, 0.09486, 0.4569, 0.1984 };

        /// <value> Temperaturas y sus presiones de saturación. </value>
        private static double[][] SaturationTemperaturesAndPressures = {new double[]{0.01, 0.006}, new double[]{ 2, 0.007}, new double[]{ 4, 0.008}, new double[]{ 10, 0.0121},
            new double[]{ 14, 0.0158}, new double[]{ 18, 0.0204}, new double[]{ 20, 0.0231}, new double[]{ 25, 0.0313}, new double[]{ 30, 0.0419}, new double[]{ 34, 0.0526},
            new double[]{ 40, 0.0729}, new double[]{ 44, 0.0899}, new double[]{ 50, 0.122}, new double[]{ 54, 0.148}, new double[]{ 60, 0.197}, new double[]{ 70, 0.308},
            new double[]{ 80, 0.468}, new double[]{ 90, 0.693}, new double[]{ 96, 0.866}, new double[]{ 100, 1.001}, new double[]{ 110, 1.42}, new double[]{ 120, 1.96},
            new double[]{ 130, 2.67}, new double[]{ 140, 3.57}, new double[]{ 150, 4.7}, new double[]{ 160, 6.1}, new double[]{ 180, 9.9}, new double[]{ 200, 15.35},
            new double[]{ 220, 22.89}, new double[]{ 240, 33.03}, new double[]{ 260, 46.31}, new double[]{ 280, 63.33}, new double[]{ 300, 84.76}, new double[]{ 320, 111.4},
            new double[]{ 340, 144.1}, new double[]{ 360, 184.2}, new double[]{ 370, 207.7},
        };

        #endregion
    }
}
