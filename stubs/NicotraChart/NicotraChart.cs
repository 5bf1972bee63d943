/*
 * Stand-in for the Nicotra chart ActiveX control (AxNicotraChart.AxNicotraChartControl) that
 * CNicotraChartControl hosts (not the vendor's code). It is a plain Windows Forms control, since
 * Mono hosts no ActiveX. It asks Nicotra.dll for the fan's limits and its speed at the duty point,
 * draws the fan curve at that speed (the parabola through the fan's shut-off pressure and free
 * flow, scaled by the fan laws) with the duty point at the control's size, and hands the picture
 * out as a bitmap handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NicotraChart
{
    /// <summary>The fan data the chart reads from Nicotra.dll.</summary>
    public static class CFanData
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct Standards { public double Result, Unknown01, MaxAirVolume, MaxTotalPressure, MaxFanRPM, MaxShaftPower, MomentOfInertia, NoOfBlades, Weight, Width, Height, Depth, ShaftDiameter, MaxRadialForceAtShaftEnd; }

        [StructLayout(LayoutKind.Sequential)]
        public struct Input { public double OptionFlag, InstallationType, AirDensity, Temperature, Altitude, AirFlow, StaticPressureDrop, TotalPressureDrop, FanRPM, ShaftPower, Efficiency, SoundPowerLevel, PowerCorrectionFactor; }

        [StructLayout(LayoutKind.Sequential)]
        public struct Output { public double ErrorCode, InstallationType, AirDensity, Temperature, Altitude, AirFlow, StaticPressureDrop, TotalPressureDrop, FanRPM; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)] public double[] Rest; }

        [DllImport("Nicotra.dll")]
        public static extern void GET_STANDARDS_FANALONE(string Key, int z1, int z2, out Standards POut);

        [DllImport("Nicotra.dll")]
        public static extern void GET_CALCULATION_FANALONE(int s1, int s2, ref Input PIn, string Key, int z1, int z2, out Output POut);
    }
}

namespace AxNicotraChart
{
    public class AxNicotraChartControl : Control, ISupportInitialize
    {
        public string Password { get; set; }
        public bool Suspended { get; set; }
        public string Model { get; set; }
        public double FlowRate { get; set; }
        public double Pressure { get; set; }
        public double Density { get; set; }
        public double MotorPowerCorrection { get; set; }
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A bitmap handle (full pointer width) of the chart at the control's size.</summary>
        public long ImageHandle
        {
            get
            {
                using (var Image = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
                {
                    DrawChart(Image);
                    return Image.GetHbitmap().ToInt64();
                }
            }
        }

        private void DrawChart(Bitmap Image)
        {
            using (var Graphics = System.Drawing.Graphics.FromImage(Image))
            {
                Graphics.Clear(Color.White);
                NicotraChart.CFanData.Standards Limits;
                NicotraChart.CFanData.GET_STANDARDS_FANALONE(Model, 0, 0, out Limits);
                var Input = new NicotraChart.CFanData.Input { OptionFlag = 1, InstallationType = 2, AirDensity = Density, AirFlow = FlowRate, StaticPressureDrop = Pressure, PowerCorrectionFactor = MotorPowerCorrection };
                NicotraChart.CFanData.Output Duty;
                NicotraChart.CFanData.GET_CALCULATION_FANALONE(0, 0, ref Input, Model, 0, 0, out Duty);
                Rectangle Plot = new Rectangle(Image.Width / 10, Image.Height / 20, Image.Width * 17 / 20, Image.Height * 17 / 20);
                Graphics.DrawLine(Pens.Black, Plot.Left, Plot.Bottom, Plot.Right, Plot.Bottom);
                Graphics.DrawLine(Pens.Black, Plot.Left, Plot.Top, Plot.Left, Plot.Bottom);
                Graphics.DrawString(Model ?? "", Font, Brushes.Black, Plot.Left + 4, Plot.Top);
                if (Limits.Result != 0 || Duty.ErrorCode != 0) return;
                double Ratio = Duty.FanRPM / Limits.MaxFanRPM, FreeFlow = Limits.MaxAirVolume * Ratio;
                double ShutOff = Limits.MaxTotalPressure * Ratio * Ratio * (Density > 0 ? Density : 1.2) / 1.2, Top = ShutOff * 1.1;
                var Curve = new PointF[40];
                for (int I = 0; I < Curve.Length; I++)
                {
                    double Flow = FreeFlow * I / (Curve.Length - 1);
                    Curve[I] = new PointF(Plot.Left + (float)(Plot.Width * Flow / FreeFlow), Plot.Bottom - (float)(Plot.Height * ShutOff * (1 - (Flow / FreeFlow) * (Flow / FreeFlow)) / Top));
                }
                using (var Pen = new Pen(Color.Blue, 2)) Graphics.DrawLines(Pen, Curve);
                float X = Plot.Left + (float)(Plot.Width * FlowRate / FreeFlow), Y = Plot.Bottom - (float)(Plot.Height * Pressure / Top);
                Graphics.FillEllipse(Brushes.Red, X - 4, Y - 4, 8, 8);
            }
        }
    }
}
