/*
 * Stand-in for the Comefri fan-graph ActiveX control (AxComefriFanGraph.AxfanGraphOCX and its
 * graph object ComefriFanGraph._clsFanGraph) that CComefriChartControl hosts (not the vendor's
 * code). It is a plain Windows Forms control, since Mono hosts no ActiveX. Draw rates the fan
 * through aeobb32.dll (the stand-in libaeobb32.so) and draws its curve at the asked speed, or at
 * the duty speed when none is given, with the duty point; SavePicture writes it as a PNG.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ComefriFanGraph
{
    public interface _clsFanGraph
    {
        void Init();
        bool Draw(string FanName, double AirFlow, double Rpm, double PressureDrop, double Temperature, double AirDensity, double Altitude);
        void SavePicture(string FileName);
    }

    public class clsFanGraph : _clsFanGraph
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
        private struct CalcFanInput
        {
            public double vreq, preq, rotq, ro20;
            public int total, isfreout, diameter, debug_level;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)] public string fancode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)] public string serie;
        }

        [DllImport("aeobb32", EntryPoint = "calc_fan")]
        private static extern int calc_fan(ref CalcFanInput Input);

        [DllImport("aeobb32", EntryPoint = "get_working_data")]
        private static extern int get_working_data(byte[] Output, int Row);

        private const int SpeedOffset = 100, FreeFlowOffset = 104;
        private readonly Control Owner;
        private Bitmap Picture;

        public clsFanGraph(Control Owner) { this.Owner = Owner; }

        public void Init() { Picture = null; }

        public bool Draw(string FanName, double AirFlow, double Rpm, double PressureDrop, double Temperature, double AirDensity, double Altitude)
        {
            var Input = new CalcFanInput { vreq = AirFlow, preq = PressureDrop, rotq = AirDensity, ro20 = AirDensity, isfreout = 1, fancode = FanName, serie = FanName.Length >= 3 ? FanName.Substring(0, 3) : FanName };
            var Row = new byte[2048];
            if (calc_fan(ref Input) <= 0 || get_working_data(Row, 0) != 0) return false;
            double Speed = BitConverter.ToInt32(Row, SpeedOffset), FreeFlow = BitConverter.ToInt32(Row, FreeFlowOffset);
            double Ratio = Rpm > 0 ? Rpm / Speed : 1, ShutOff = PressureDrop / (1 - (AirFlow / FreeFlow) * (AirFlow / FreeFlow));
            Picture = new Bitmap(Math.Max(Owner.Width, 1), Math.Max(Owner.Height, 1));
            using (var Graphics = System.Drawing.Graphics.FromImage(Picture))
            {
                Graphics.Clear(Color.White);
                var Plot = new Rectangle(Picture.Width / 10, Picture.Height / 20, Picture.Width * 17 / 20, Picture.Height * 17 / 20);
                Graphics.DrawRectangle(Pens.Black, Plot);
                double MaximumFlow = FreeFlow * Math.Max(Ratio, 1), MaximumPressure = ShutOff * Math.Max(Ratio * Ratio, 1) * 1.1;
                var Curve = new PointF[40];
                for (int I = 0; I < Curve.Length; I++)
                {
                    double Flow = FreeFlow * Ratio * I / (Curve.Length - 1), Pressure = ShutOff * Ratio * Ratio * (1 - Math.Pow(Flow / (FreeFlow * Ratio), 2));
                    Curve[I] = new PointF(Plot.Left + (float)(Plot.Width * Flow / MaximumFlow), Plot.Bottom - (float)(Plot.Height * Pressure / MaximumPressure));
                }
                using (var Pen = new Pen(Color.DarkGreen, 2)) Graphics.DrawLines(Pen, Curve);
                float X = Plot.Left + (float)(Plot.Width * AirFlow / MaximumFlow), Y = Plot.Bottom - (float)(Plot.Height * PressureDrop / MaximumPressure);
                Graphics.FillEllipse(Brushes.Red, X - 4, Y - 4, 8, 8);
                Graphics.DrawString(FanName, Owner.Font, Brushes.Black, Plot.Left + 4, Plot.Top + 2);
            }
            return true;
        }

        public void SavePicture(string FileName)
        {
            if (Picture != null) Picture.Save(FileName, ImageFormat.Png);
        }
    }
}

namespace AxComefriFanGraph
{
    public class AxfanGraphOCX : Control, ISupportInitialize
    {
        public AxfanGraphOCX() { FanGraphObject = new ComefriFanGraph.clsFanGraph(this); }
        /// <summary>
        /// OcxState only stores the value in this stub, whereas on AxHost, setting it passes the
        /// saved state on to the ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public object FanGraphObject { get; private set; }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas AxHost's EndInit can go on to
        /// create the hosted ActiveX control.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// The scale arguments are left unchanged in this stub, whereas an aximp wrapper passes
        /// this call on to the ActiveX control.
        /// </summary>
        public void Init(ref float ScaleX1, ref float ScaleY1, ref float ScaleX2, ref float ScaleY2) { }
        public void Terminate() { ((ComefriFanGraph._clsFanGraph)FanGraphObject).Init(); }
    }
}
