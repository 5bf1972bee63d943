/*
 * Hosts the fan-graph ActiveX control so that it fills a Windows Forms control. The static
 * constructor runs CComefriLibrary.Initialize once, before the first instance is built. Each
 * instance then initialises the hosted chart and its graph object, and Terminate shuts the chart
 * down.
 */
using System.Windows.Forms;
using HVACCalculator.Common.Library;
using AxComefriFanGraph;
using ComefriFanGraph;
namespace HVACCalculator.Windows.Library
{
    public class CComefriChartControl : Control
    {
        private System.ComponentModel.IContainer components;
        public AxfanGraphOCX cfgChart;
        static CComefriChartControl()
        {
            HVACCalculator.Common.Library.CComefriLibrary.Initialize();
        }
        public CComefriChartControl()
        {
            InitializeComponent();
            // The same 1.0 scale value is passed by reference for all four scaling arguments of
            // Init.
            float ComponentScale = 1.0f;
            this.Chart.Init(ref ComponentScale, ref ComponentScale, ref ComponentScale, ref ComponentScale);
            ((_clsFanGraph)this.Chart.FanGraphObject).Init();
        }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AxfanGraphOCX Chart { get { return cfgChart; } }
        public void Terminate()
        {
            this.Chart.Terminate();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CComefriChartControl));
            this.cfgChart = new AxComefriFanGraph.AxfanGraphOCX();
            ((System.ComponentModel.ISupportInitialize)(this.cfgChart)).BeginInit();
            this.SuspendLayout();
            this.cfgChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cfgChart.Enabled = true;
            this.cfgChart.Location = new System.Drawing.Point(0, 0);
            this.cfgChart.Name = "cfgChart";
            this.cfgChart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cfgChart.OcxState")));
            this.cfgChart.Size = new System.Drawing.Size(231, 235);
            this.cfgChart.TabIndex = 0;
            this.Controls.Add(this.cfgChart);
            this.Name = "CComefriChartControl";
            this.Size = new System.Drawing.Size(231, 235);
            ((System.ComponentModel.ISupportInitialize)(this.cfgChart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
