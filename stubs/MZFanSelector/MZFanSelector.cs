/*
 * Stand-in for the Sanmu fan selection program MZFanSelector behind CSanmuLibrary (not the
 * vendor's code), with the members the library calls, those it reaches by reflection under the
 * same names and binding flags. A small catalogue of invented fans lives in Class_MZProduct; each
 * fan's test points are its nominal-speed curve, pressure = P0 (1 - (Q/Qmax)^2) scaled by the fan
 * laws to its size and speed, with the power of a total efficiency peaking at 80 % (the dynamic
 * pressure at the fan's outlet, a circle of its size). Form_Curve corrects them for the density, and
 * DPCalcByNearCurve finds the duty on the curve through the request, the test curve scaled to a
 * lower speed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace MZFanSelector
{
    internal static class MyGlobal
    {
        public static int g_MaxDSPCount;
        public static Class_MZProduct g_MZFan;
        public static Main g_MainWin;

        public static void LoadAllTypes()
        {
            g_MZFan = new Class_MZProduct();
            g_MainWin = new Main();
        }
    }

    public class Main : Form
    {
        private CheckBox _CheckBox_AirFlow = new CheckBox();
        private RadioButton _RadioButton_Static = new RadioButton();
        private ComboBox _ComboBox_AirflowUnit = new ComboBox();
        private ComboBox _ComboBox_PressureUnit = new ComboBox();
        private TextBox _TextBox_AirFlow = new TextBox();
        private TextBox _TextBox_Pressure = new TextBox();
        private TextBox _TextBox_AirDensity = new TextBox();

        public Main()
        {
            _ComboBox_AirflowUnit.Items.AddRange(new object[] { "m³/h", "m³/s" });
            _ComboBox_PressureUnit.Items.AddRange(new object[] { "Pa", "kPa" });
        }

        /// <summary>The duty the user entered: flow m³/h, static pressure Pa, density kg/m³.</summary>
        internal double[] Duty
        {
            get { return new[] { _TextBox_AirFlow, _TextBox_Pressure, _TextBox_AirDensity }.Select(Box => double.Parse(Box.Text, CultureInfo.InvariantCulture)).ToArray(); }
        }
    }

    public class Class_MZProduct
    {
        public class ProductInfoSearch
        {
            public string ProductName, ProductType, Motortype, AirFlow, Speed, Power, Voltage, PhaseName;
            public double Weight;
        }

        public struct FanBaseInfo
        {
            public double FanWidth, FanHeight, FanDeepth, ProductSize;
        }

        public class ProductExtendInfo
        {
            public FanBaseInfo BaseInfo;
            public int PhaseCount;
            public double NominalSpeed;
        }

        public class TestInfoData
        {
            public double AirFlow, StPressure, PowerInput, Speed, SoundPower;
            internal double OutletArea;
        }

        private class CatalogueFan
        {
            public string Name, MotorType;
            public double Size, Speed;
            public int Phases;
        }

        private static readonly CatalogueFan[] Catalogue =
        {
            new CatalogueFan { Name = "ECF(K)4E192-PLHDAL0", Size = 192, Speed = 3000, MotorType = "EC", Phases = 1 },
            new CatalogueFan { Name = "ECF(K)6E250-PLHDAL1", Size = 250, Speed = 2600, MotorType = "EC", Phases = 1 },
            new CatalogueFan { Name = "ECF(K)8D355-PLHDAJ0", Size = 355, Speed = 2200, MotorType = "EC", Phases = 3 },
            new CatalogueFan { Name = "ECF(K)8D355-PLHDAL0", Size = 355, Speed = 2100, MotorType = "EC", Phases = 3 },
            new CatalogueFan { Name = "ECF(K)8D400-PLHDAL0", Size = 400, Speed = 1900, MotorType = "EC", Phases = 3 },
            new CatalogueFan { Name = "ACF(K)6D450-PLHDAL1", Size = 450, Speed = 1450, MotorType = "AC", Phases = 3 },
            new CatalogueFan { Name = "ECF(K)8D500-PLHDAL2", Size = 500, Speed = 1500, MotorType = "EC", Phases = 3 },
        };

        private static ProductInfoSearch Info(CatalogueFan Fan)
        {
            var Points = TestPoints(Fan);
            return new ProductInfoSearch
            {
                ProductName = Fan.Name, ProductType = "Plenum", Motortype = Fan.MotorType, Weight = Math.Round(4 + 120 * Math.Pow(Fan.Size / 1000, 2), 1),
                AirFlow = Points.Last().AirFlow.ToString(CultureInfo.InvariantCulture), Speed = Fan.Speed.ToString(CultureInfo.InvariantCulture),
                Power = Points.Max(Point => Point.PowerInput).ToString("0", CultureInfo.InvariantCulture), Voltage = Fan.Phases == 3 ? "400" : "230",
                PhaseName = Fan.Phases == 3 ? "3~400V,400~230V" : "1~230V"
            };
        }

        private static TestInfoData[] TestPoints(CatalogueFan Fan)
        {
            double Scale = Fan.Size / 400, Ratio = Fan.Speed / 1450, FreeFlow = 12000 * Ratio * Scale * Scale * Scale, ShutOff = 900 * Ratio * Ratio * Scale * Scale, Area = Math.PI * Math.Pow(Fan.Size / 1000, 2) / 4;
            return Enumerable.Range(0, 10).Select(I =>
            {
                double Q = FreeFlow * I / 10, P = ShutOff * (1 - (I / 10.0) * (I / 10.0)), X = (I / 10.0 - 0.55) / 0.55, Efficiency = Math.Max(0.1, 0.8 * (1 - X * X));
                double Flow = Math.Max(Q, FreeFlow / 20) / 3600, Velocity = Flow / Area;
                return new TestInfoData { AirFlow = Q, StPressure = P, PowerInput = Flow * (Math.Max(P, ShutOff / 10) + 0.6 * Velocity * Velocity) / Efficiency, Speed = Fan.Speed, OutletArea = Area, SoundPower = 40 + 10 * Math.Log10(Math.Max(Q, 1) / 3600) + 20 * Math.Log10(Math.Max(P, 1)) };
            }).ToArray();
        }

        private static CatalogueFan Find(string Name)
        {
            return Catalogue.FirstOrDefault(Fan => string.Equals(Fan.Name, Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>Fans that reach the duty ("AirFlow=…#StPressure=…#ToleranceUp=…#ToleranceDown=…#") at or below their nominal speed.</summary>
        public int ProductSearch(string Condition, ref ProductInfoSearch[] Products, ref string Text)
        {
            var Values = Condition.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries).Select(Pair => Pair.Split('=')).ToDictionary(Pair => Pair[0], Pair => double.Parse(Pair[1], CultureInfo.InvariantCulture));
            double Flow = Values["AirFlow"], Pressure = Values["StPressure"] * (1 - Values["ToleranceDown"] / 100);
            Products = Catalogue.Where(Fan => Class_Function.SpeedRatio(TestPoints(Fan), Flow, Pressure) <= 1).Select(Info).ToArray();
            Text = Products.Length + " products";
            return Products.Length;
        }

        public int ProductSearch_MatchName(string Name, ref ProductInfoSearch[] Products, ref string Text)
        {
            var Fan = Find(Name);
            Products = Fan == null ? new ProductInfoSearch[0] : new[] { Info(Fan) };
            Text = Products.Length + " products";
            return Products.Length;
        }

        public int GetProductInfoByName(string Name, ref ProductExtendInfo Product, ref string Text)
        {
            var Fan = Find(Name);
            if (Fan == null) { Text = "Not found: " + Name; return 0; }
            Product = new ProductExtendInfo { BaseInfo = new FanBaseInfo { ProductSize = Fan.Size, FanWidth = Math.Round(Fan.Size * 1.6), FanHeight = Math.Round(Fan.Size * 1.6), FanDeepth = Math.Round(Fan.Size * 0.9) }, PhaseCount = Fan.Phases, NominalSpeed = Fan.Speed };
            return 1;
        }

        public int GetProductTestInfoData(string Name, string ProductType, ref TestInfoData[] TestInfo, ref string Text)
        {
            var Fan = Find(Name);
            if (Fan == null) { Text = "Not found: " + Name; return 0; }
            TestInfo = TestPoints(Fan);
            return TestInfo.Length;
        }
    }

    public class Form_Curve : Form
    {
        public class FanTestData
        {
            public double AirFlow, StPressure, PowerInput, Speed, SoundPower;
            internal double AirDensity;
        }

        public Class_MZProduct.ProductExtendInfo m_FanInfo;
        public Class_MZProduct.TestInfoData[] m_TestInfoData;
        public double m_AirDensity;
        private int m_TestInfoCount;
        public FanTestData[] m_FanTestData_density;
        private Chart FChart = new Chart();

        public Form_Curve(Class_MZProduct.ProductExtendInfo FanInfo, Class_MZProduct.TestInfoData[] TestInfoData, double AirDensity)
        {
            m_FanInfo = FanInfo;
            m_TestInfoData = TestInfoData;
            m_AirDensity = AirDensity;
            m_TestInfoCount = TestInfoData.Length;
            TestDataArrange();
            AcousticDataCompletion(m_TestInfoData);
            TestDataUpdateAsDensity(AirDensity);
        }

        private Chart Chart_AirFlow { get { return FChart; } }

        /// <summary>Orders the test points by flow.</summary>
        private void TestDataArrange()
        {
            m_TestInfoData = m_TestInfoData.Take(m_TestInfoCount).OrderBy(Point => Point.AirFlow).ToArray();
        }

        /// <summary>Fills a missing sound power from the point's flow and pressure.</summary>
        public void AcousticDataCompletion(Class_MZProduct.TestInfoData[] TestInfoData)
        {
            foreach (var Point in TestInfoData.Where(Point => Point.SoundPower <= 0))
                Point.SoundPower = 40 + 10 * Math.Log10(Math.Max(Point.AirFlow, 1) / 3600) + 20 * Math.Log10(Math.Max(Point.StPressure, 1));
        }

        /// <summary>Pressures and powers scale with the density (test points are at 1.2 kg/m³).</summary>
        private void TestDataUpdateAsDensity(double AirDensity)
        {
            double Ratio = (AirDensity > 0 ? AirDensity : 1.2) / 1.2;
            m_FanTestData_density = m_TestInfoData.Select(Point => new FanTestData { AirFlow = Point.AirFlow, StPressure = Point.StPressure * Ratio, PowerInput = Point.PowerInput * Ratio, Speed = Point.Speed, SoundPower = Point.SoundPower, AirDensity = 1.2 * Ratio }).ToArray();
        }

        /// <summary>Draws the density-corrected curve and the duty entered in the main window.</summary>
        private void Form_Curve_Load(object sender, EventArgs e)
        {
            FChart.ChartAreas.Clear();
            FChart.Series.Clear();
            var Area = FChart.ChartAreas.Add("AirFlow");
            Area.AxisX.Title = "Air flow (m³/h)";
            Area.AxisY.Title = "Static pressure (Pa)";
            var Curve = FChart.Series.Add("Curve");
            Curve.ChartType = SeriesChartType.Line;
            Curve.Color = Color.Blue;
            Curve.BorderWidth = 2;
            foreach (var Point in m_FanTestData_density) Curve.Points.AddXY(Point.AirFlow, Point.StPressure);
            double[] Duty = MyGlobal.g_MainWin.Duty;
            var DutyPoint = FChart.Series.Add("Duty");
            DutyPoint.ChartType = SeriesChartType.Point;
            DutyPoint.Color = Color.Red;
            DutyPoint.MarkerSize = 10;
            DutyPoint.MarkerStyle = MarkerStyle.Circle;
            DutyPoint.Points.AddXY(Duty[0], Duty[1]);
        }
    }

    public static class Class_Function
    {
        public struct OctaveBands
        {
            public double F63, F125, F250, F500, F1000, F2000, F4000, F8000;
        }

        public struct Octave_Lw
        {
            public double LA;
            public OctaveBands L_Octave;
        }

        public struct TechParas
        {
            public double AirFlow, StPressure, TotalPressure, Speed, PowerInput, Eff_T, Eff_S;
            public Octave_Lw Octave_Lw_In, Octave_Lw_Out;
        }

        /// <summary>Static pressure of the curve at a flow, interpolated between test points; -1 past the curve.</summary>
        private static double Pressure(IList<double[]> Curve, double Flow)
        {
            for (int I = 1; I < Curve.Count; I++)
                if (Flow <= Curve[I][0])
                    return Curve[I - 1][1] + (Curve[I][1] - Curve[I - 1][1]) * (Flow - Curve[I - 1][0]) / (Curve[I][0] - Curve[I - 1][0]);
            return -1;
        }

        /// <summary>The speed ratio whose fan-law scaled curve passes through the duty (by bisection); infinity when none up to twice the speed.</summary>
        internal static double SpeedRatio(IEnumerable<Class_MZProduct.TestInfoData> Points, double Flow, double StPressure)
        {
            var Curve = Points.Select(Point => new[] { Point.AirFlow, Point.StPressure }).ToList();
            Func<double, double> Miss = Ratio => Pressure(Curve, Flow / Ratio) * Ratio * Ratio - StPressure;
            double Low = 0.05, High = 2;
            if (Miss(High) < 0) return double.PositiveInfinity;
            for (int I = 0; I < 60; I++) { double Middle = (Low + High) / 2; if (Miss(Middle) < 0) Low = Middle; else High = Middle; }
            return High;
        }

        public static int DPCalcByNearCurve(double AirFlow, double StPressure, Form_Curve.FanTestData[] FanTestData, Class_MZProduct.TestInfoData[] TestInfo, ref TechParas Min, ref TechParas Max, ref int Count, string ProductType)
        {
            var Points = FanTestData.Select(Point => new Class_MZProduct.TestInfoData { AirFlow = Point.AirFlow, StPressure = Point.StPressure, PowerInput = Point.PowerInput, Speed = Point.Speed, SoundPower = Point.SoundPower }).ToArray();
            double Ratio = SpeedRatio(Points, AirFlow, StPressure);
            if (AirFlow <= 0 || StPressure <= 0 || Ratio > 1) { Count = 0; return -1; }
            double Flow0 = AirFlow / Ratio;
            int Upper = Array.FindIndex(Points, Point => Point.AirFlow >= Flow0);
            var A = Points[Math.Max(Upper - 1, 0)]; var B = Points[Upper];
            double T = B.AirFlow == A.AirFlow ? 0 : (Flow0 - A.AirFlow) / (B.AirFlow - A.AirFlow);
            double Power = (A.PowerInput + (B.PowerInput - A.PowerInput) * T) * Ratio * Ratio * Ratio, Sound = (A.SoundPower + (B.SoundPower - A.SoundPower) * T) + 50 * Math.Log10(Ratio);
            double Velocity = AirFlow / 3600 / TestInfo[0].OutletArea, Dynamic = FanTestData[0].AirDensity / 2 * Velocity * Velocity;
            var Duty = new TechParas { AirFlow = AirFlow, StPressure = StPressure, TotalPressure = StPressure + Dynamic, Speed = A.Speed * Ratio, PowerInput = Power };
            Duty.Eff_T = AirFlow / 3600 * Duty.TotalPressure / Power * 100;
            Duty.Eff_S = AirFlow / 3600 * StPressure / Power * 100;
            Duty.Octave_Lw_Out = Spectrum(Sound);
            Duty.Octave_Lw_In = Spectrum(Sound - 3);
            Min = Max = Duty;
            Count = 1;
            return 0;
        }

        private static Octave_Lw Spectrum(double Level)
        {
            Func<int, double> Band = I => Level - 4 - 1.5 * Math.Abs(I - 3) - Math.Max(0, I - 3);
            return new Octave_Lw { LA = Level - 3, L_Octave = new OctaveBands { F63 = Band(0), F125 = Band(1), F250 = Band(2), F500 = Band(3), F1000 = Band(4), F2000 = Band(5), F4000 = Band(6), F8000 = Band(7) } };
        }
    }
}
