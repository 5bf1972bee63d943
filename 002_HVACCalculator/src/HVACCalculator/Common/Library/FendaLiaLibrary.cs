using Paramet.Cheetah2;
using barbor;

namespace HVACCalculator.Common.Library
{
    public class CFendaLiaInput
    {

        #region Public Fileds

        public CFanType FanType;
        public string FanName;
        public double AirFlow;
        public double PressureDrop;
        public double AirDensity;
        public double Altitude;
        public double Temperature;
        public double MotorPowerCorrection;
        public bool FirstTime;
        public bool ShowNotDefinedFans;
        public bool CalculatingNotDefinedFans;
        public string ChartFileName;
        public int ChartWidth;
        public int ChartHeight;


        #endregion


        #region Constructors

        public CFendaLiaInput()
        {
        }

        public CFendaLiaInput(
            CFanType FanType,
            string FanName,
            double AirFlow,
            double PressureDrop,
            double AirDensity,
            double Altitude,
            double Temperature,
            double MotorPowerCorrection,
            bool FirstTime,
            bool ShowNotDefinedFans,
            bool CalculatingNotDefinedFans,
            string ChartFileName,
            int ChartWidth,
            int ChartHeight
            )
            : this()
        {
            this.FanType = FanType;
            this.FanName = FanName;
            this.AirFlow = AirFlow;
            this.PressureDrop = PressureDrop;
            this.AirDensity = AirDensity;
            this.Altitude = Altitude;
            this.Temperature = Temperature;
            this.MotorPowerCorrection = MotorPowerCorrection;
            this.FirstTime = FirstTime;
            this.ShowNotDefinedFans = ShowNotDefinedFans;
            this.CalculatingNotDefinedFans = CalculatingNotDefinedFans;
            this.ChartFileName = ChartFileName;
            this.ChartWidth = ChartWidth;
            this.ChartHeight = ChartHeight;
        }

        #endregion
    }

    public class CFendaLiaOutput
    {

        #region Public Fileds

        public string FanName;
        public double[] Data;
        public double[] StandardsData = new double[51];

        #endregion


        #region Methods

        public void CopyTo(CFendaLiaOutput Value)
        {
            Value.FanName = FanName;
            Value.Data = Data;
            Value.StandardsData = StandardsData;            
        }

        public override string ToString()
        {
            return base.ToString() + "-" + FanName;
        }

        #endregion
    }
}
