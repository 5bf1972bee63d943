/*
 * Runs fan selections through a shared SimpleSelection engine against the data file "spoem.dat" in
 * the application's base directory, and maps the selected fans onto the calculator's own result
 * and fan-info types. CalculateFans gathers every match over bearing loads and either motor brands
 * or constructions. CalculateFan keeps those matches in the static Fans cache and looks up a fan
 * by name, recalculating only when FirstTime is set or the fan type changes. The bool overload
 * copies one fan's duty, sound and motor data into a CCalculateFanResult, and GetFanInfos sweeps a
 * grid of duty points to list distinct fans. Clear empties the cache so the next CalculateFan call
 * selects again.
 */
using Framework.Drawing;
using Framework.Logging;
using Framework.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;

using HVACCalculator.Common.Library;
using HVACCalculator.Windows.Library;
using Paramet.Cheetah2;
using Paramet.Cheetah2.SolerPalauOEM;

namespace HVACCalculator.Common.Library
{
    public static class CSolerPalauLibrary
    {
        #region Variables
        /// <summary>
        /// Created on the first DrawChart call and reused afterwards; each call overwrites its size
        /// and prepared data.
        /// </summary>
        public static CSolerPalauChartControl Chart = null;

        /// <summary>
        /// One selection engine shared by every CalculateFans call.
        /// </summary>
        public static SimpleSelection Selection = new SimpleSelection();

        /// <summary>
        /// Iterated only for plenum fans, where each brand becomes a separate selection pass.
        /// </summary>
        public static string[] MotorBrands = new string[] { "PM Motor", "AC Motor" };
        /// <summary>
        /// Order matters: CreateFanInfo maps indexes 1 and 4 to TwinFrame and index 2 to TriFrame.
        /// Non-plenum selections try every entry, and plenum selections use only index 0.
        /// </summary>
        public static string[] Constructions = new string[] { "SingleFrame", "TwinFrame", "TriFrame", "SingleScroll", "TwinScroll", "SingleSupport" };

        /// <summary>
        /// Cached results of the last calculation; null until the first CalculateFan call or after
        /// Clear.
        /// </summary>
        public static List<Fan> Fans = null;
        /// <summary>
        /// Compared with the requested type so that switching fan type forces a new selection.
        /// </summary>
        public static CFanType? PreviousFanType = null;
        /// <summary>
        /// Indexed by (int)CFanType, so row order must follow the enum's numeric values; each row
        /// lists the series codes handed to the selection.
        /// </summary>
        public static string[][] FanTypes = new string[][] { new string[] { "CBP" }, new string[] { "FDA", "FSA" }, new string[] { "BDB", "BSB" }, new string[] { "BPHM", "BPHV" }, new string[] { "ADA" } };

        public static string[] BearingCodes = new string[] { "L", "M", "H", "E" };
        #endregion

		#region Methods
		/// <summary>
		/// Fills Fans and PreviousFanType with one forward-curved selection and discards the
		/// returned fan.
		/// </summary>
		public static void Initialize()
        {
            CalculateFan(CFanType.ForwardCurvedInch, "CBP-15/11", 3000d, 150, 1.2d, 20d, 10d, true, false, false);
        }

        /// <summary>
        /// With PreviousFanType back to null, the next CalculateFan call sees a type change and
        /// selects again.
        /// </summary>
        public static void Clear()
        {
            Fans = null;
            PreviousFanType = null;
        }

        /// <summary>
        /// Cuts the name at the first "(" and trims it, so "X-10 (abc)" becomes "X-10"; names
        /// without "(" are returned unchanged.
        /// </summary>
        public static string CorrectFanName(string FanName)
        {
            string Result = FanName;
            int Index = Result.IndexOf("(");
            if (Index != -1)
            {
                Result = Result.Substring(0, Index).Trim();
            }
            return Result;
        }

        /// <summary>
        /// Returns the value of the first key matching Name; a matched value that parses to zero
        /// becomes Default, but a missing key returns 0 rather than Default.
        /// </summary>
        public static double GetDimension(this DrawingDimensions Dimensions, string Name, double Default = 0)
        {
            foreach (Dimension i in Dimensions.Dimensions)
            {
                if (CUtils.InvariantCompare(i.Key, Name))
                {
                    double Result = i.Value.ToDoubleIC();
                    if (Result == 0) { Result = Default; }
                    return Result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Tries the names in order and returns the first non-zero value, so ("T", "L") gives T,
        /// otherwise L, otherwise 0.
        /// </summary>
        public static double GetDimension(this DrawingDimensions Dimensions, params string[] Names)
        {
            foreach (string i in Names)
            {
                double Result = GetDimension(Dimensions, i, 0);
                if (Result != 0)
                {
                    return Result;
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds a catalogue entry, always recorded as a separate AC motor. Length comes from T
        /// with fallback to L, and the second diameter from Ø with fallback to Z. Plenum fans get 0
        /// for E and K.
        /// </summary>
        public static CFanInfo CreateFanInfo(SPOEMFan Item, CFanType FanType, string FanName)
        {
            string Construction = (Item.SelectionInformation as SPOEMSelectionInformation).Construction;
            CFanFrameType FrameType = CFanFrameType.SingleFrame;
            if (Construction == Constructions[1] || Construction == Constructions[4]) { FrameType = CFanFrameType.TwinFrame; }
            else if (Construction == Constructions[2]) { FrameType = CFanFrameType.TriFrame; }
            return new CFanInfo(CFanTrademark.SolerPalau, FanType, FanName,
                                CMotorStatus.Separate, CMotorType.AC, false, false,
                                FrameType,
                                Item.DrawingDimensions.GetDimension("T", "L"),
                                Item.DrawingDimensions.GetDimension("A"),
                                Item.DrawingDimensions.GetDimension("B"),
                                Item.Diameter,
                                Item.DrawingDimensions.GetDimension("Ø", "Z"),
                                FanType == CFanType.Plenum ? 0 : Item.DrawingDimensions.GetDimension("E", 0),
                                FanType == CFanType.Plenum ? 0 : Item.DrawingDimensions.GetDimension("K", 0),
                                Item.Weight, (double)Item.Price);
        }

        /// <summary>
        /// The outer do-while always runs at least once. It repeats while the incremented bearing
        /// load's integer value stays at or below 0 for forward-curved inch and plenum fans, or 1
        /// for other types. Each pass runs 2 motor brands × 1 construction for plenum fans, or 1 ×
        /// 6 constructions otherwise.
        /// </summary>
        public static Fan[] CalculateFans(CFanType FanType, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection)
        {
            List<Fan> Result = new List<Fan>();
            Constants.BearingLoad BearingLoad = Constants.BearingLoad.Low;
            do
            {
                for (int j = 0; j < (FanType == CFanType.Plenum ? MotorBrands.Length : 1); j++)
                {
                    for (int k = 0; k < (FanType != CFanType.Plenum ? Constructions.Length : 1); k++)
                    {
                        // A failure in one combination is logged and skipped, so the other
                        // combinations still contribute; the result may be empty.
                        try
                        {
                            List<string> _FanTypes = new List<string>(FanTypes[(int)FanType]);
                            // Duty is in m³/h and Pa static pressure with a 95–120 duty window.
                            // ServiceFactor is a fraction, so a correction of 10 becomes 0.1. The
                            // motor brand is empty for non-plenum fans.
                            List<Fan> Selected = Selection.Selection(_FanTypes, new SPOEMSelectionInformation() { Volume = AirFlow, VolumeUnit = Constants.VolumeUnit.m3_h, Pressure = PressureDrop, PressureUnit = Constants.PressureUnit.Pa, PressureType = Constants.PressureType.Static, Conditions = new Conditions() { OperatingTemperature = Temperature, StandardDensity = AirDensity }, MaximumDuty = 120, MinimumDuty = 95, ServiceFactor = MotorPowerCorrection / 100, Construction = Constructions[k], DriveType = Constants.DriveType.Direct, Bearing = BearingLoad, IncludeNonErP = false, MotorBrand = FanType == CFanType.Plenum ? MotorBrands[j] : "" }, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spoem.dat"));
                            if (!CUtils.IsNullOrEmpty(Selected))
                            {
                                // Matches are concatenated as they come; the same fan found in
                                // several passes appears more than once.
                                Result.AddRange(Selected);
                            }
                        }
                        catch (Exception e)
                        {
                            CConsoleLogger.Log(e);
                        }
                    }
                }
                BearingLoad++;
            }
            while ((int)BearingLoad <= (FanType == CFanType.ForwardCurvedInch || FanType == CFanType.Plenum ? 0 : 1));
            return Result.ToArray();
        }

        /// <summary>
        /// Selection runs only when FirstTime is set or the type differs from PreviousFanType, and
        /// never when CalculatingNotDefinedFans is true. Otherwise the cached Fans are searched, so
        /// a new air flow with the same type and FirstTime false returns a fan from the earlier
        /// duty.
        /// </summary>
        public static Fan CalculateFan(CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection, bool FirstTime, bool ShowNotDefinedFans, bool CalculatingNotDefinedFans)
		{
            bool FanCalculated = (FirstTime || PreviousFanType != FanType) && !CalculatingNotDefinedFans;
            if (FanCalculated)
            {
                PreviousFanType = FanType;
                // With ShowNotDefinedFans set and a cache present, new results are appended, so
                // fans from several types accumulate.
                if (Fans == null || !ShowNotDefinedFans) { Fans = new List<Fan>(); }
                Fans.AddRange(CalculateFans(FanType, AirFlow, PressureDrop, AirDensity, Temperature, MotorPowerCorrection));
            }
            // Holding Control+Shift+Alt rebuilds the whole not-defined catalogue via GetFanInfos,
            // which runs 500 duty points for every fan type.
            if (CFanCommon.IsControlShiftAltPressed() && FanCalculated && ShowNotDefinedFans && !CalculatingNotDefinedFans)
            {
                CFanCommon.ClearNotDefinedFans();
                CFanCommon.NotDefinedFans.AddRange(CSolerPalauLibrary.GetFanInfos());
            }
            if (!CUtils.IsNullOrEmpty(Fans))
            {
                if (FanCalculated && ShowNotDefinedFans)
                {
                    // Adds each fan whose trimmed name is not yet in the not-defined list, so
                    // repeated fans are registered once.
                    foreach (SPOEMFan i in Fans)
                    {
                        string OriginalName = CSolerPalauLibrary.CorrectFanName(i.FullDescription);
                        if (CFanCommon.NotDefinedFans[CFanTrademark.SolerPalau, OriginalName, false, false] == null)
                        {
                            CFanCommon.NotDefinedFans.Add(CreateFanInfo(i, FanType, OriginalName));
                        }
                    }
                }
                foreach (SPOEMFan i in Fans)
                {
                    // A fan matches on its Description or on its trimmed FullDescription; the
                    // first match in cache order is returned, otherwise null.
                    if (CUtils.InvariantCompare(i.Description, FanName) || CUtils.InvariantCompare(CSolerPalauLibrary.CorrectFanName(i.FullDescription), FanName)) { return i; }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false without touching Result when no fan of that name is found; otherwise
        /// overwrites the fields below.
        /// </summary>
        public static bool CalculateFan(CMotorStatus MotorStatus, CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection, bool FirstTime, bool ShowNotDefinedFans, bool CalculatingNotDefinedFans, ref CCalculateFanResult Result)
        {
            Fan SolerPalauFan = CalculateFan(FanType, FanName, AirFlow, PressureDrop, AirDensity, Temperature, MotorPowerCorrection, FirstTime, ShowNotDefinedFans, CalculatingNotDefinedFans);
            if (SolerPalauFan == null) { return false; }
            Result.StandardsOutput.MaxFanRPM = SolerPalauFan.MaximumSpeed;
            Result.StandardsOutput.MaxShaftPower = SolerPalauFan.MaximumPower;
            Result.CalculationOutput.Temperature = Temperature;
            Result.CalculationOutput.AirFlow = SolerPalauFan.SelectionVolume;
            Result.CalculationOutput.StaticPressureDrop = SolerPalauFan.SelectionStaticPressure;
            Result.CalculationOutput.TotalPressureDrop = SolerPalauFan.SelectionTotalPressure;
            Result.CalculationOutput.FanRPM = SolerPalauFan.SelectionSpeed;
            Result.CalculationOutput.ShaftPower = SolerPalauFan.SelectionPower;
            // Uses total efficiency, falling back to static efficiency when the total is zero.
            Result.CalculationOutput.Efficiency = SolerPalauFan.SelectionTotalEfficiency != 0 ? SolerPalauFan.SelectionTotalEfficiency : SolerPalauFan.SelectionStaticEfficiency;
            Result.StaticEfficiency = SolerPalauFan.SelectionStaticEfficiency;
            if (SolerPalauFan.OutletSpectrum != null)
            {
                // Level and power both receive the same overall dBA value; dB[0] to dB[7] are the
                // eight octave bands from 63 Hz to 8 kHz.
                Result.CalculationOutput.SoundPowerLevelOutletSide = SolerPalauFan.OutletSpectrum.get_Overall(Constants.SoundUnit.dBA);
                Result.CalculationOutput.SoundPowerOutletSide = SolerPalauFan.OutletSpectrum.get_Overall(Constants.SoundUnit.dBA);
                Result.CalculationOutput.OctaveSpectrumOutletSide63Hz = SolerPalauFan.OutletSpectrum.dB[0];
                Result.CalculationOutput.OctaveSpectrumOutletSide125Hz = SolerPalauFan.OutletSpectrum.dB[1];
                Result.CalculationOutput.OctaveSpectrumOutletSide250Hz = SolerPalauFan.OutletSpectrum.dB[2];
                Result.CalculationOutput.OctaveSpectrumOutletSide500Hz = SolerPalauFan.OutletSpectrum.dB[3];
                Result.CalculationOutput.OctaveSpectrumOutletSide1000Hz = SolerPalauFan.OutletSpectrum.dB[4];
                Result.CalculationOutput.OctaveSpectrumOutletSide2000Hz = SolerPalauFan.OutletSpectrum.dB[5];
                Result.CalculationOutput.OctaveSpectrumOutletSide4000Hz = SolerPalauFan.OutletSpectrum.dB[6];
                Result.CalculationOutput.OctaveSpectrumOutletSide8000Hz = SolerPalauFan.OutletSpectrum.dB[7];
            }
            if (SolerPalauFan.InletSpectrum != null)
            {
                Result.CalculationOutput.SoundPowerLevelInletSide = SolerPalauFan.InletSpectrum.get_Overall(Constants.SoundUnit.dBA);
                Result.CalculationOutput.SoundPowerInletSide = SolerPalauFan.InletSpectrum.get_Overall(Constants.SoundUnit.dBA);
                Result.CalculationOutput.OctaveSpectrumInletSide63Hz = SolerPalauFan.InletSpectrum.dB[0];
                Result.CalculationOutput.OctaveSpectrumInletSide125Hz = SolerPalauFan.InletSpectrum.dB[1];
                Result.CalculationOutput.OctaveSpectrumInletSide250Hz = SolerPalauFan.InletSpectrum.dB[2];
                Result.CalculationOutput.OctaveSpectrumInletSide500Hz = SolerPalauFan.InletSpectrum.dB[3];
                Result.CalculationOutput.OctaveSpectrumInletSide1000Hz = SolerPalauFan.InletSpectrum.dB[4];
                Result.CalculationOutput.OctaveSpectrumInletSide2000Hz = SolerPalauFan.InletSpectrum.dB[5];
                Result.CalculationOutput.OctaveSpectrumInletSide4000Hz = SolerPalauFan.InletSpectrum.dB[6];
                Result.CalculationOutput.OctaveSpectrumInletSide8000Hz = SolerPalauFan.InletSpectrum.dB[7];
            }
            // Required motor power is set whenever an active motor exists, but electrical data
            // only for a combined motor.
            if (SolerPalauFan.Motors.ActiveMotor != null)
            {
                Result.CalculationOutput.SmallestRequiredMotorPower = SolerPalauFan.Motors.ActiveMotor.RatedPower;
                if (MotorStatus == CMotorStatus.Combined)
                {
                    Result.Phase = SolerPalauFan.Motors.ActiveMotor.Phase;
                    Result.Voltage = SolerPalauFan.Motors.ActiveMotor.MaximumVoltage;
                    // Voltage2 is set only when the motor has a voltage range, e.g. max 400 and
                    // min 230.
                    if (SolerPalauFan.Motors.ActiveMotor.MaximumVoltage != SolerPalauFan.Motors.ActiveMotor.MinimumVoltage) { Result.Voltage2 = SolerPalauFan.Motors.ActiveMotor.MinimumVoltage; }
                    Result.Frequency = SolerPalauFan.Motors.ActiveMotor.RatedHertz;
                    Result.MotorRealRpm = SolerPalauFan.Motors.ActiveMotor.RatedSpeed;
                }
            }
            // A caller-supplied MotorRpm is kept; only zero is replaced by the truncated selection
            // speed, e.g. 1450.7 becomes 1450.
            if (Result.MotorRpm == 0) { Result.MotorRpm = (int)SolerPalauFan.SelectionSpeed; }
            return true;
        }

        /// <summary>
        /// Resizes the shared chart, prepares it for the duty and returns its image with the
        /// software signature drawn on it.
        /// </summary>
        public static Image DrawChart(CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection, int Width, int Height)
        {
            if (Chart == null) { Chart = new CSolerPalauChartControl(); }
            Chart.Width = Width;
            Chart.Height = Height;
            Chart.Prepare(FanType, FanName, AirFlow, PressureDrop, AirDensity, Temperature, MotorPowerCorrection);
            return CHVACCalculatorCommon.DrawSoftwareSignature(Chart.CreateImage());
        }

        /// <summary>
        /// For every CFanType, step n from 1 to 500 selects at n × 100 m³/h and n × 5 Pa (n = 10
        /// gives 1000 and 50) with density 1.2, 20° and no motor correction. Names are compared
        /// after trimming, and the first fan type that yields a name keeps it. The local array
        /// shadows the Fans field, so the cache is left untouched.
        /// </summary>
        public static CFanInfo[] GetFanInfos()
        {
            List<CFanInfo> Result = new List<CFanInfo>();
            foreach (CFanType FanType in Enum.GetValues(typeof(CFanType)))
            {
                for (int AirFlow = 1; AirFlow <= 500; AirFlow++)
                {
                    int _AirFlow = AirFlow * 100;
                    int _PressureDrop = AirFlow * 5;
                    Fan[] Fans = CalculateFans(FanType, _AirFlow, _PressureDrop, 1.2, 20d, 0d);
                    if (!CUtils.IsNullOrEmpty(Fans))
                    {
                        foreach (SPOEMFan Fan in Fans)
                        {
                            bool Exists = false;
                            foreach (CFanInfo i in Result)
                            {
                                if (i.FanName == CorrectFanName(Fan.FullDescription))
                                {
                                    Exists = true;
                                    break;
                                }
                            }
                            if (!Exists)
                            {
                                Result.Add(CreateFanInfo(Fan, FanType, CorrectFanName(Fan.FullDescription)));
                            }
                        }
                    }
                }
            }
            return Result.ToArray();
        }
        #endregion
    }
}
