/*
 * Wraps the hosted chart ActiveX control. The constructor sets the control's password, and Prepare
 * loads one fan's model and duty point into it. CreateImage exports the rendered chart as a bitmap
 * stamped with the software signature.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HVACCalculator.Common.Library;
using AxNicotraChart;
using NicotraChart;
namespace HVACCalculator.Windows.Library
{
    public class CNicotraChartControl : Control
    {
        private System.ComponentModel.IContainer components;
        public AxNicotraChartControl nccChart;
        public CNicotraChartControl()
        {
            InitializeComponent();
            Chart.Password = "NICOTRA_CHART_PASSWORD";
        }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AxNicotraChartControl Chart { get { return nccChart; } }
        public void Prepare(string FanName, double AirFlow, double PressureDrop, double AirDensity, double MotorPowerCorrection)
        {
            // Suspended stays true while all five values are assigned and is set back to false
            // only once they are in place.
            Chart.Suspended = true;
            Chart.Model = FanName;
            Chart.FlowRate = AirFlow;
            Chart.Pressure = PressureDrop;
            Chart.Density = AirDensity;
            // The raw correction argument is converted through GetPowerCorrectionFactor rather
            // than assigned directly.
            Chart.MotorPowerCorrection = CNicotraLibrary.GetPowerCorrectionFactor(MotorPowerCorrection);
            Chart.Suspended = false;
        }
        public Image CreateImage()
        {
            // The chart's image handle is wrapped as a GDI bitmap, and a new Bitmap copy of it is
            // what receives the signature; the wrapper is released after the copy.
            using (Image lImage = Image.FromHbitmap(new IntPtr(Chart.ImageHandle)))
                return CHVACCalculatorCommon.DrawSoftwareSignature(new Bitmap(lImage));
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CNicotraChartControl));
            this.nccChart = new AxNicotraChart.AxNicotraChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.nccChart)).BeginInit();
            this.SuspendLayout();
            this.nccChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nccChart.Enabled = true;
            this.nccChart.Location = new System.Drawing.Point(0, 0);
            this.nccChart.Name = "nccChart";
            this.nccChart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("nccChart.OcxState")));
            this.nccChart.Size = new System.Drawing.Size(231, 235);
            this.nccChart.TabIndex = 0;
            this.Controls.Add(this.nccChart);
            this.Name = "CNicotraChartControl";
            this.Size = new System.Drawing.Size(231, 235);
            ((System.ComponentModel.ISupportInitialize)(this.nccChart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
