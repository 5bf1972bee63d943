/*
 * Shows a fan performance chart in a ZedGraph control that fills this control. Prepare asks
 * CSolerPalauLibrary to calculate the fan for the given duty point and picks chart options from
 * the drive type. It then draws the graph into Chart. CreateImage renders the chart's master pane
 * to an image stamped with the software signature.
 */
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using HVACCalculator.Common.Library;
using Paramet.Cheetah2.Tools;
namespace HVACCalculator.Windows.Library
{
    public class CSolerPalauChartControl : Control
    {
        public ZedGraphControl Chart;
        private System.ComponentModel.IContainer components;
        public CSolerPalauChartControl()
        {
            InitializeComponent();
            // Chart is built after InitializeComponent and becomes the only child control.
            Chart = new ZedGraphControl();
            Chart.Dock = DockStyle.Fill;
            Controls.Add(Chart);
        }
        public void Prepare(HVACCalculator.Common.Library.CFanType FanType, string FanName, double AirFlow, double PressureDrop, double AirDensity, double Temperature, double MotorPowerCorrection)
        {
            Paramet.Cheetah2.Fan Fan = CSolerPalauLibrary.CalculateFan(FanType, FanName, AirFlow, PressureDrop, AirDensity, Temperature, MotorPowerCorrection, true, false, false);
            // When the calculation returns null, nothing is drawn and the chart is left untouched.
            if (Fan != null)
            {
                // Direct-drive fans get an SP chart on a fixed scale, and every other drive type
                // gets a TP chart on a flexible scale.
                if (Fan.SelectionInformation.DriveType == Paramet.Cheetah2.Constants.DriveType.Direct)
                {
                    Fan.ChartOptions.ChartType = Paramet.Cheetah2.Constants.ChartType.SP;
                    Fan.ChartOptions.ScaleType = Paramet.Cheetah2.Constants.ScaleType.Fixed;
                }
                else
                {
                    Fan.ChartOptions.ChartType = Paramet.Cheetah2.Constants.ChartType.TP;
                    Fan.ChartOptions.ScaleType = Paramet.Cheetah2.Constants.ScaleType.Flexible;
                }
                Fan.ChartOptions.ColorSelected = Color.DarkRed;
                Charting.CreateGraph(Chart, Fan, null, false);
            }
        }
        public Image CreateImage(int Width = 0, int Height = 0)
        {
            // A zero width or height falls back to the control's current size. For example,
            // CreateImage(800) on a 400x400 control renders 800x400 at 96 dpi.
            if (Width == 0)
                Width = this.Width;
            if (Height == 0)
                Height = this.Height;
            return CHVACCalculatorCommon.DrawSoftwareSignature(Chart.MasterPane.GetImage(Width, Height, 96.0f));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "CSolerPalauChartControl";
            this.Size = new System.Drawing.Size(400, 400);
            this.ResumeLayout(false);
        }
    }
}
