/*
 * Stand-in for the Soler & Palau selection library Paramet.Cheetah2 behind CSolerPalauLibrary and
 * CSolerPalauChartControl (not the vendor's code), with the members they call. SimpleSelection
 * reads the plain catalogue spoem.dat beside it and keeps the fans of the asked types, drive,
 * construction, motor brand and bearing load that can meet the duty, a direct-drive fan at no
 * more than its motor's speed (on an inverter below it); each fan is rated by one
 * dimensionless curve, pressure = P0 (1 - (Q/Qmax)^2) with its efficiency peaking at 55 % of Qmax,
 * scaled by the fan laws to its diameter and to the speed that meets the duty. Charting draws the
 * rated fan's curve and duty point with ZedGraph.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using ZedGraph;

namespace Paramet.Cheetah2
{
    public static class Constants
    {
        public enum BearingLoad { Low, Medium, High }
        public enum VolumeUnit { m3_h, m3_s }
        public enum PressureUnit { Pa }
        public enum PressureType { Static, Total }
        public enum DriveType { Direct, Belt }
        public enum SoundUnit { dB, dBA }
        public enum ChartType { SP, TP }
        public enum ScaleType { Fixed, Flexible }
    }

    public class Conditions
    {
        public double OperatingTemperature { get; set; }
        public double StandardDensity { get; set; }
    }

    public class SelectionInformation
    {
        public Constants.DriveType DriveType { get; set; }
    }

    public class Dimension
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class DrawingDimensions
    {
        public List<Dimension> Dimensions { get; } = new List<Dimension>();
    }

    public class Spectrum
    {
        private static readonly double[] AWeighting = { -26.2, -16.1, -8.6, -3.2, 0, 1.2, 1.0, -1.1 };
        public double[] dB { get; set; }
        public double get_Overall(Constants.SoundUnit Unit)
        {
            return 10 * Math.Log10(dB.Select((Level, I) => Math.Pow(10, (Level + (Unit == Constants.SoundUnit.dBA ? AWeighting[I] : 0)) / 10)).Sum());
        }
    }

    public class Motor
    {
        public double RatedPower { get; set; }
        public int Phase { get; set; }
        public int MaximumVoltage { get; set; }
        public int MinimumVoltage { get; set; }
        public int RatedHertz { get; set; }
        public int RatedSpeed { get; set; }
        internal int Poles { get; set; }
    }

    public class Motors
    {
        public Motor ActiveMotor { get; set; }
    }

    public class ChartOptions
    {
        public Constants.ChartType ChartType { get; set; }
        public Constants.ScaleType ScaleType { get; set; }
        public Color ColorSelected { get; set; }
    }

    public class Fan
    {
        internal const double ReferenceDiameter = 400, ReferenceSpeed = 1450, ReferenceFlow = 12000, ReferencePressure = 900;
        public string Description { get; set; }
        public string FullDescription { get; set; }
        public double Diameter { get; set; }
        public double Weight { get; set; }
        public decimal Price { get; set; }
        public DrawingDimensions DrawingDimensions { get; } = new DrawingDimensions();
        public SelectionInformation SelectionInformation { get; set; }
        public double SelectionVolume { get; set; }
        public double SelectionStaticPressure { get; set; }
        public double SelectionTotalPressure { get; set; }
        public double SelectionSpeed { get; set; }
        public double SelectionPower { get; set; }
        public double SelectionTotalEfficiency { get; set; }
        public double SelectionStaticEfficiency { get; set; }
        internal double SelectionDensity { get; set; }
        public double MaximumSpeed { get; set; }
        public double MaximumPower { get; set; }
        public Spectrum InletSpectrum { get; set; }
        public Spectrum OutletSpectrum { get; set; }
        public Motors Motors { get; } = new Motors();
        public ChartOptions ChartOptions { get; } = new ChartOptions();

        /// <summary>Free-blowing flow (m³/h) at a speed.</summary>
        internal double FreeFlow(double Speed) { return ReferenceFlow * Speed / ReferenceSpeed * Math.Pow(Diameter / ReferenceDiameter, 3); }

        /// <summary>Static pressure (Pa) at a speed and flow.</summary>
        internal double StaticPressure(double Speed, double Flow)
        {
            double Scale = Speed / ReferenceSpeed * Diameter / ReferenceDiameter, Ratio = Flow / FreeFlow(Speed);
            return Math.Max(0, ReferencePressure * SelectionDensity / 1.2 * Scale * Scale * (1 - Ratio * Ratio));
        }

        /// <summary>Dynamic pressure (Pa) at the outlet, taken as the impeller's area.</summary>
        internal double DynamicPressure(double Flow)
        {
            double Velocity = Flow / 3600 / (Math.PI * Diameter * Diameter / 4e6);
            return SelectionDensity * Velocity * Velocity / 2;
        }
    }
}

namespace Paramet.Cheetah2.SolerPalauOEM
{
    public class SPOEMSelectionInformation : SelectionInformation
    {
        public double Volume { get; set; }
        public Constants.VolumeUnit VolumeUnit { get; set; }
        public double Pressure { get; set; }
        public Constants.PressureUnit PressureUnit { get; set; }
        public Constants.PressureType PressureType { get; set; }
        public Conditions Conditions { get; set; }
        public double MaximumDuty { get; set; }
        public double MinimumDuty { get; set; }
        public double ServiceFactor { get; set; }
        public string Construction { get; set; }
        public Constants.BearingLoad Bearing { get; set; }
        public bool IncludeNonErP { get; set; }
        public string MotorBrand { get; set; }
    }

    public class SPOEMFan : Fan
    {
    }

    public class SimpleSelection
    {
        /// <summary>Each data file is read once; a selection sweep asks for the same one thousands of times.</summary>
        private static readonly Dictionary<string, string[]> Catalogues = new Dictionary<string, string[]>();
        private static readonly double[] MotorRatings = { 0.12, 0.18, 0.25, 0.37, 0.55, 0.75, 1.1, 1.5, 2.2, 3, 4, 5.5, 7.5, 11, 15, 18.5, 22, 30, 37, 45, 55, 75, 90 };

        public List<Fan> Selection(List<string> FanTypes, SPOEMSelectionInformation Information, string DataFile)
        {
            var Result = new List<Fan>();
            double Flow = Information.Volume * (Information.VolumeUnit == Constants.VolumeUnit.m3_s ? 3600 : 1);
            double Density = Information.Conditions != null && Information.Conditions.StandardDensity > 0 ? Information.Conditions.StandardDensity : 1.2;
            string[] Lines;
            if (!Catalogues.TryGetValue(DataFile, out Lines)) Catalogues[DataFile] = Lines = File.ReadAllLines(DataFile);
            foreach (string Line in Lines)
            {
                string[] Item = Line.Split(';');
                if (Line.StartsWith("#") || Item.Length < 7 || !FanTypes.Contains(Item[0])) continue;
                double Diameter = double.Parse(Item[2], CultureInfo.InvariantCulture), MaximumSpeed = double.Parse(Item[5], CultureInfo.InvariantCulture);
                if ((Information.Construction ?? "") != Item[3] && !(Item[6] != "" && Information.Construction == "SingleFrame")) continue;
                if (Item[6] != (Information.MotorBrand ?? "") || Item[4] != Information.DriveType.ToString()) continue;
                if (Information.Bearing != (Diameter > 560 ? Constants.BearingLoad.Medium : Constants.BearingLoad.Low)) continue;
                var Fan = new SPOEMFan { Description = Item[1], Diameter = Diameter, MaximumSpeed = MaximumSpeed, SelectionDensity = Density };
                if (Rate(Fan, Flow, Information, Information.DriveType))
                {
                    Fan.FullDescription = Item[1] + " " + Fan.Motors.ActiveMotor.Poles + "P (" + Item[3] + ", " + Item[4] + ")";
                    Result.Add(Fan);
                }
            }
            return Result;
        }

        private static bool Rate(SPOEMFan Fan, double Flow, SPOEMSelectionInformation Information, Constants.DriveType DriveType)
        {
            double Static = Information.Pressure - (Information.PressureType == Constants.PressureType.Total ? Fan.DynamicPressure(Flow) : 0);
            if (Flow <= 0 || Static <= 0) return false;
            double Scale = Fan.Diameter / Paramet.Cheetah2.Fan.ReferenceDiameter, Density = Fan.SelectionDensity / 1.2, Ratio0 = Flow / Paramet.Cheetah2.Fan.ReferenceFlow;
            double Speed = Paramet.Cheetah2.Fan.ReferenceSpeed * Math.Sqrt((Static + Paramet.Cheetah2.Fan.ReferencePressure * Density * Ratio0 * Ratio0 / Math.Pow(Scale, 4)) / (Paramet.Cheetah2.Fan.ReferencePressure * Density * Scale * Scale));
            double Ratio = Flow / Fan.FreeFlow(Speed);
            if (Speed > Fan.MaximumSpeed || Ratio < 0.15 || Ratio > 0.9) return false;
            double X = (Ratio - 0.55) / 0.55, Efficiency = Math.Max(0.05, 0.8 * (1 - X * X));
            Fan.SelectionVolume = Flow;
            Fan.SelectionSpeed = Speed;
            Fan.SelectionStaticPressure = Static;
            Fan.SelectionTotalPressure = Static + Fan.DynamicPressure(Flow);
            Fan.SelectionPower = Flow / 3600 * Fan.SelectionTotalPressure / Efficiency / 1000;
            Fan.SelectionTotalEfficiency = Efficiency * 100;
            Fan.SelectionStaticEfficiency = Efficiency * 100 * Static / Fan.SelectionTotalPressure;
            double MaximumFlow = 0.55 * Fan.FreeFlow(Fan.MaximumSpeed);
            Fan.MaximumPower = MaximumFlow / 3600 * (Fan.StaticPressure(Fan.MaximumSpeed, MaximumFlow) + Fan.DynamicPressure(MaximumFlow)) / 0.8 / 1000;
            double Level = 40 + 10 * Math.Log10(Flow / 3600) + 20 * Math.Log10(Fan.SelectionTotalPressure) - 10 * Math.Log10(Efficiency / 0.8);
            Fan.OutletSpectrum = new Spectrum { dB = Enumerable.Range(0, 8).Select(I => Level - 4 - 1.5 * Math.Abs(I - 3) - Math.Max(0, I - 3)).ToArray() };
            Fan.InletSpectrum = new Spectrum { dB = Fan.OutletSpectrum.dB.Select(Band => Band - 3).ToArray() };
            double Required = Fan.SelectionPower * (1 + Information.ServiceFactor);
            double Rated = MotorRatings.FirstOrDefault(Power => Power >= Required);
            if (Rated == 0) return false;
            int Poles = new[] { 6, 4, 2 }.FirstOrDefault(Count => 6000 / Count * 96 / 100 >= Speed);
            if (Poles == 0) return false;
            Fan.Motors.ActiveMotor = new Motor { RatedPower = Rated, Phase = Rated < 1.1 ? 1 : 3, MaximumVoltage = Rated < 1.1 ? 230 : 400, MinimumVoltage = 230, RatedHertz = 50, RatedSpeed = 6000 / Poles * 96 / 100, Poles = Poles };
            Fan.Weight = Math.Round(5 + 40 * Math.Pow(Fan.Diameter / 1000, 2) * 10, 1);
            Fan.Price = (decimal)Math.Round(100 + Fan.Weight * 12, 2);
            foreach (var Dimension in new[] { ("L", 1.6), ("A", 1.5), ("B", 1.2), ("Z", 0.05), ("E", 0.9), ("K", 0.7) })
                Fan.DrawingDimensions.Dimensions.Add(new Dimension { Key = Dimension.Item1, Value = Math.Round(Fan.Diameter * Dimension.Item2).ToString(CultureInfo.InvariantCulture) });
            Fan.SelectionInformation = new SPOEMSelectionInformation { Volume = Information.Volume, VolumeUnit = Information.VolumeUnit, Pressure = Information.Pressure, PressureUnit = Information.PressureUnit, PressureType = Information.PressureType, Conditions = Information.Conditions, MaximumDuty = Information.MaximumDuty, MinimumDuty = Information.MinimumDuty, ServiceFactor = Information.ServiceFactor, Construction = Information.Construction, Bearing = Information.Bearing, IncludeNonErP = Information.IncludeNonErP, MotorBrand = Information.MotorBrand, DriveType = DriveType };
            return true;
        }
    }
}

namespace Paramet.Cheetah2.Tools
{
    public static class Charting
    {
        /// <summary>
        /// Draws the fan's static (SP) or total (TP) pressure curve at its selected speed and the duty
        /// point; a fixed scale runs to the fan's maximum-speed curve, a flexible one fits the curve.
        /// </summary>
        public static void CreateGraph(ZedGraphControl Control, Fan Fan, Fan CompareFan, bool ShowSystemCurve)
        {
            var Pane = Control.GraphPane;
            Pane.CurveList.Clear();
            Pane.Title.Text = Fan.Description;
            Pane.XAxis.Title.Text = "Volume (m³/h)";
            bool Total = Fan.ChartOptions.ChartType == Constants.ChartType.TP;
            Pane.YAxis.Title.Text = (Total ? "Total" : "Static") + " pressure (Pa)";
            Func<double, double, double> Pressure = (Speed, Flow) => Fan.StaticPressure(Speed, Flow) + (Total ? Fan.DynamicPressure(Flow) : 0);
            var Curve = new PointPairList();
            double FreeFlow = Fan.FreeFlow(Fan.SelectionSpeed);
            for (int I = 0; I <= 40; I++) Curve.Add(FreeFlow * I / 40, Pressure(Fan.SelectionSpeed, FreeFlow * I / 40));
            Pane.AddCurve(Fan.Description, Curve, Color.Blue, SymbolType.None).Line.Width = 2;
            var Duty = Pane.AddCurve("", new PointPairList { { Fan.SelectionVolume, Total ? Fan.SelectionTotalPressure : Fan.SelectionStaticPressure } }, Fan.ChartOptions.ColorSelected, SymbolType.Circle);
            Duty.Symbol.Fill = new Fill(Fan.ChartOptions.ColorSelected);
            Duty.Symbol.Size = 10;
            Duty.Line.IsVisible = false;
            bool Fixed = Fan.ChartOptions.ScaleType == Constants.ScaleType.Fixed;
            Pane.XAxis.Scale.MinAuto = Pane.XAxis.Scale.MaxAuto = Pane.YAxis.Scale.MinAuto = Pane.YAxis.Scale.MaxAuto = !Fixed;
            if (Fixed)
            {
                Pane.XAxis.Scale.Min = Pane.YAxis.Scale.Min = 0;
                Pane.XAxis.Scale.Max = Fan.FreeFlow(Fan.MaximumSpeed);
                Pane.YAxis.Scale.Max = Pressure(Fan.MaximumSpeed, 0) * 1.1;
            }
            Control.AxisChange();
        }
    }
}
